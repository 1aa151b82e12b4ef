using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Shows one gas bundle with its amount, bonus and a localized price, and hands the stored amount
/// to InAppPurchaser when BuyGas runs.
/// </summary>
public class StoreGasItem : MonoBehaviour
{
    public Text _TXT_QUANTITY;
    public Text _TXT_PRICE;
    public Text _TXT_BONUS;
    public Image _BTN_FILTER;

    int _storetype;
    int _quanty;
    int _price;

    public void Initialize(int storetype, int quanty, int bonus, int price)
    {
        _storetype = storetype;
        _quanty = quanty;
        _price = price;
        _TXT_QUANTITY.text = string.Format("{0}", quanty);
        _TXT_BONUS.text = string.Format("{0}", bonus);

        // Korean shows the price as given with a Korean currency suffix. Other languages show
        // price / 1100 in dollars using integer division, so 5500 gives "$5" and 1000 gives "$0".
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

    public void BuyGas()
    {
        InAppPurchaser.Instance.BuyProductGas(_quanty);
    }
}
