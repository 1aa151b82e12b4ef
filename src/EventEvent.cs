/*
 * Special purchase offer: BuySpecial shows a confirmation box whose text includes LocalDB's gas
 * reward amount. Yes starts product 0 through InAppPurchaser, and No runs an empty callback.
 */
using UnityEngine;
using UnityEngine.Events;
using DoozyUI;
using Lean.Localization;

public class EventEvent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BuySpecial()
    {
        // The name, label and callback arrays line up by index: "YES Button" is labelled "Yes" and
        // runs BuyOk, and "NO Button" is labelled "No" and runs BuyNo.
        UIManager.ShowNotification("ConfirmBox"
                                     , -1f
                                     , false
                                     , LeanLocalization.GetTranslationText("System-Notice")
                                     , string.Format(LeanLocalization.GetTranslationText("StorePackage-Guide"),LocalDB.Instance._REWARDIAP_GAS_HERO)
                                     , null
                                     , new string[2] { "YES Button","NO Button" }
                                     , new string[2] { "Yes","No" }
                                     , new UnityAction[2] { BuyOk, BuyNo }
                                     , null);
    }

    public void BuyOk()
    {
        InAppPurchaser.Instance.BuyProductSpecial(0);
    }

    /// <summary>
    /// Empty, so choosing No triggers no purchase.
    /// </summary>
    public void BuyNo()
    {
        
    }
}
