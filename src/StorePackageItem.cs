/*
 * Shows one purchasable package with a localized name and price. Tapping it opens a DoozyUI
 * confirmation box, and only the Yes answer passes the stored package type to InAppPurchaser.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StorePackageItem : MonoBehaviour
{
    public Image _Image;
    public Text _TXT_NAME;
    public Text _TXT_PRICE;

    int _storetype;
    int _packagetype;

    public void Initialize(int storetype, int packagetype, string name, Sprite sprite, int price)
    {
        _storetype = storetype;
        _packagetype = packagetype;
        _Image.sprite = sprite;
        // The name argument is a localization key, not display text.
        _TXT_NAME.text = LeanLocalization.GetTranslationText(name);

        // Korean shows the price as given. Other languages divide it by 1100 with integer
        // division, so 3300 shows "$3".
        switch (LeanLocalization.CurrentLanguage)
        {
            case "Korean":
                {
                    _TXT_PRICE.text = string.Format("{0:#,##0}원", price);
                }
                break;
            default:
                {
                    _TXT_PRICE.text = string.Format("${0:#,##0}", price / 1100);
                }
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BuyPackage()
    {
        // The guide text is formatted with LocalDB's _REWARDIAP_GAS_HERO. The arrays pair button
        // names, labels and callbacks by index, so Yes calls BuyOk and No calls BuyNo.
        UIManager.ShowNotification("ConfirmBox", -1f, false,
            LeanLocalization.GetTranslationText("System-Notice"),
            string.Format(LeanLocalization.GetTranslationText("StorePackage-Guide"), LocalDB.Instance._REWARDIAP_GAS_HERO), null,
            new string[2] { "YES Button", "NO Button" },
            new string[2] { "Yes", "No" },
            new UnityAction[2] { new UnityAction(BuyOk), new UnityAction(BuyNo) },
            null);
    }

    public void BuyOk()
    {
        InAppPurchaser.Instance.BuyProductPack(_packagetype);
    }

    public void BuyNo()
    {
    }
}
