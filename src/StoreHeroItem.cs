/*
 * Sells one hero or flag for gas. Initialize reads the ownership flag for its type from LocalDB.
 * Update keeps an owned item dimmed and otherwise re-checks every half second whether the price is
 * payable, storing the result in _possible. BuyHero relies on that flag either to prompt for more
 * currency or to pay and post a BUYHERO request.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoreHeroItem : MonoBehaviour
{
    public Image _Image;
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_PRICE;
    public Image _BTN_FILTER;

    StoreHeroType _storeherotype;
    int _price;
    bool _have;
    float _TIME;
    float _DELAY = 0.5f;
    bool _possible;

    public void Initialize(StoreHeroType storeherotype, Sprite sprite, string name, string desc, int price)
    {
        _storeherotype = storeherotype;
        _Image.sprite = sprite;
        _price = price;

        _TXT_NAME.text  = name;
        _TXT_DESC.text = desc;
        _TXT_PRICE.text = string.Format("{0:#,##0}", _price);

        // Types without a case here leave _have false, so they are treated as not owned.
        switch (_storeherotype)
        {
            case StoreHeroType.Marine2:  _have = LocalDB.Instance._HAS_MARINE2 == 1; break;
            case StoreHeroType.Tank:     _have = LocalDB.Instance._HAS_TANK    == 1;  break;
            case StoreHeroType.Drone:    _have = LocalDB.Instance._HAS_DRONE   == 1;  break;
            case StoreHeroType.Flag1:    _have = LocalDB.Instance._HAS_FLAG1   == 1;  break;
            case StoreHeroType.Flag2:    _have = LocalDB.Instance._HAS_FLAG2   == 1;  break;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Color filterColor = _BTN_FILTER.color;

        // An owned item is dimmed every frame and skips the payability check, leaving _possible
        // unchanged.
        if (_have == true)
        {
            filterColor.a = 0.5f;
            _BTN_FILTER.color = filterColor;
            return;
        }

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

    public void BuyHero()
    {
        if (_possible == false)
        {
            GlobalVariables.ShowMeTheMoney();
            return;
        }

        // Marking the item owned and clearing _possible before paying makes a repeated tap show
        // the currency prompt instead of buying twice. _have is set whether or not PayForGas then
        // succeeds.
        _have = true;
        // 방어코드.
        _possible = false;

        if (GameManager.Instance.PayForGas(_price))
        {
            BUYHERO send = new BUYHERO();
            send.storeherotype = (int)_storeherotype;
            send.gas = _price;

            HttpProcess.Get().Request(send, "https://game-server.example:843/api", true);
        }
    }
}
