/*
 * Offers one consumable for gas. Initialize stores the type, quantity and price and fills the
 * texts. Update re-checks affordability every half second and dims the button filter, and
 * BuyConsume uses the flag left in _possible either to prompt for more currency or to pay and send
 * a BUYCONSUME request.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoreConsumeItem : MonoBehaviour
{
    public Image _Image;
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_QUANTITY;
    public Text _TXT_PRICE;
    public Image _BTN_FILTER;

    ConsumeType _consumetype;
    int _price;
    int _quantity;
    float _TIME;
    /// <summary>
    /// Seconds between affordability checks in Update.
    /// </summary>
    float _DELAY = 0.5f;
    bool _possible;

    public void Initialize(ConsumeType consumetype, Sprite sprite, string name, string desc, int quantity, int price)
    {
        _consumetype = consumetype;

        _quantity = quantity;
        _price = price;

        _Image.sprite = sprite;

        _TXT_NAME.text  = name;
        _TXT_DESC.text = desc;
        _TXT_QUANTITY.text = string.Format("{0}", quantity);
        _TXT_PRICE.text = string.Format("{0:#,##0}", price);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Color filterColor = _BTN_FILTER.color;

        // _TIME holds the time the next check is due. It starts at 0, so the first frame checks at
        // once; a check at 10.0s then sets the next one for 10.5s.
        var dt = Time.time - _TIME;
        if (dt < 0.0f)
        {
            return;
        }
        _TIME = Time.time + _DELAY;

        if (GameManager.Instance.PayableForGas(_price))
        {
            _possible = true;
            filterColor.a = 0.0f;
        }
        else
        {
            _possible = false;
            filterColor.a = 0.5f;
        }

        _BTN_FILTER.color = filterColor;
    }

    public void BuyConsume()
    {
        if (_possible == false)
        {
            GlobalVariables.ShowMeTheMoney();
            return;
        }

        // 방어코드.
        _possible = false;

        // Because _possible was cleared above, a second tap before the next check shows the
        // currency prompt instead of paying again. The request is sent only if PayForGas succeeds.
        if (GameManager.Instance.PayForGas(_price))
        {
            BUYCONSUME send = new BUYCONSUME();
            send.consume_type = (int)_consumetype;
            send.gas = _price;
            // Only Mineral and Magazine set an amount field; PotionHP and other types send just
            // the type and the gas price.
            switch (_consumetype)
            {
                case ConsumeType.Mineral:    send.mineral    = _quantity; break;
                case ConsumeType.Magazine:   send.magazine   = _quantity; break;
                case ConsumeType.PotionHP:   break;
            }

            HttpProcess.Get().Request(send, "https://game-server.example:843/api", true);
        }
    }
}
