/*
 * Drives one cannonball row in a purchase list. The three-argument Initialize copies the level
 * requirement, the mineral and gas prices and the reveal flag from a catalog entry and fills in
 * the texts. The no-argument overload builds an empty placeholder row instead. Update keeps the
 * button label in step with those flags and, at most every half second, asks GameManager whether
 * the price can be paid, dimming the button when it cannot. BuyCustom acts on that cached answer:
 * it pays, raises the local cannonball counter, sends a BUYCUSTOM request and asks the parent
 * panel to reload.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PbCannonBallItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;

    public GameObject _CUSTOM;
    public Image _CANNONBALL;

    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// Earliest Time.time at which Update re-checks affordability; starting at zero lets the first
    /// eligible frame check at once.
    /// </summary>
    private float _TIME;
    private float _DELAY = 0.5f;

    private bool _possible;
    /// <summary>
    /// Starts true and is cleared only by the three-argument Initialize when the player's level is
    /// high enough, so placeholder rows stay locked.
    /// </summary>
    private bool _lessthan = true;
    private int _mineral_cost;
    private int _gas_cost;

    private bool _show;

    private int _require_level;

    private PBCannonBall _parent;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Hidden and level-locked rows get their label rewritten every frame, so only the buyable
        // branch reaches the throttled price check.
        if(!_show)
        {
            _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else if(_lessthan)
        {
            _BTN_LABEL.text = string.Format(LeanLocalization.GetTranslationText("Msg-Lessthan-CannonBallLevel"), _require_level);
        }
        else
        {
            Color btnFilterColor = _BTN_FILTER.color;
            // After a check at Time.time 3.2, _TIME becomes 3.7, and frames before 3.7 return
            // here, leaving _possible and the filter unchanged.
            float t = Time.time - _TIME;
            if (t < 0)
            {
                return;
            }
            _TIME = Time.time + _DELAY;

            // The filter overlay is transparent when the price can be paid and half opaque
            // otherwise, and _possible caches the answer that BuyCustom acts on.
            if (GameManager.Instance.PayableForGasAndMineral(_mineral_cost, _gas_cost))
            {
                _possible = true;
                btnFilterColor.a = 0.0f;
            }
            else
            {
                _possible = false;
                btnFilterColor.a = 0.5f;
            }
            _BTN_FILTER.color = btnFilterColor;
        }
    }

    /// <summary>
    /// Placeholder row used by PopulateEmpty: costs are zero, the custom visual is hidden and
    /// _parent stays unset, which BuyCustom never reaches because _show is false.
    /// </summary>
    public void Initialize()
    {
        _show = false;
        _mineral_cost = 0;
        _gas_cost = 0;
        _CUSTOM.gameObject.SetActive(false);
        _TXT_NAME.text = LeanLocalization.GetTranslationText("Unopened-item");
        _TXT_DESC.text = LeanLocalization.GetTranslationText("Comingsoon-item");
        _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Unopened-item");


        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }
    /// <summary>
    /// Row for one catalog entry; with show false, the name and description stay hidden and the
    /// sprite is drawn black.
    /// </summary>
    public void Initialize(PBCannonBall parent, LDBCustomCannonBall ldbCustomCannonBall, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomCannonBall._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomCannonBall._PRICE_MINERAL;
        _gas_cost = ldbCustomCannonBall._PRICE_GAS;
        _show = show;
        _CANNONBALL.sprite = ldbCustomCannonBall._CANNONBALL.image.sprite;

        string name = LeanLocalization.GetTranslationText(ldbCustomCannonBall._NAME);
        string desc = string.Format(LeanLocalization.GetTranslationText("CannonBall-Desc-Format")
            , ldbCustomCannonBall._ADDEDPERCENT._AP_SP);

        if (!_show)
        {
            _CANNONBALL.color = Color.black;
            _TXT_NAME.text = LeanLocalization.GetTranslationText("Unopened-item");
            _TXT_DESC.text = string.Empty;
            _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else
        {
            _TXT_NAME.text = name;
            _TXT_DESC.text = desc;
            // A requirement of 5 unlocks the buy label at cannonball level 5 or higher; at level 4
            // the label shows the required 5 instead.
            if (_require_level <= LocalDB.Instance._CANNONBALL_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(LeanLocalization.GetTranslationText("Msg-Lessthan-CannonBallLevel"), _require_level);
            }
        }

        // Only the mineral price is printed, with thousands grouping, so 12500 appears as 12,500.
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }

    public void BuyCustom()
    {
        if(!_show)
        {
            return;
        }
        // _possible reflects Update's last throttled check, which may be up to half a second old;
        // PayForGasAndMineral still decides whether the charge goes through.
        if (_possible)
        {
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                // The counter is raised before the request is built so that no_custom carries the
                // new count.
                LocalDB.Instance._CANNONBALL._NO_CUSTOM++;
                BUYCUSTOM buyCustom = new BUYCUSTOM();
                buyCustom.custom_type = (int)CustomType.CannonBall;
                buyCustom.no_custom = LocalDB.Instance._CANNONBALL._NO_CUSTOM;
                buyCustom.mineral = _mineral_cost;
                buyCustom.gas = _gas_cost;
                HttpProcess.Get().Request(buyCustom, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
