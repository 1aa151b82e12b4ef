/*
 * Drives one row in the first flag's purchase list. The three-argument Initialize takes the level
 * requirement, prices and reveal flag from a flag catalog entry, passes the entry to the
 * FlagCustom preview and fills in the texts. The no-argument overload makes a hidden placeholder.
 * Update keeps the label current and re-checks affordability at most every half second, dimming
 * the button when the price cannot be paid. BuyCustom pays, raises the local first-flag counter,
 * sends a BUYCUSTOM request and asks the parent panel to reload.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PbFlag1Item : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    public FlagCustom _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// Earliest Time.time for the next affordability check; zero at start lets the first eligible
    /// frame check at once.
    /// </summary>
    private float _TIME;
    private float _DELAY = 0.5f;

    private bool _possible;
    /// <summary>
    /// Cleared only by the three-argument Initialize when _FLAG1_LEVEL meets the requirement, so
    /// placeholder rows stay locked.
    /// </summary>
    private bool _lessthan = true;
    private int _mineral_cost;
    private int _gas_cost;

    private bool _show;

    private int _require_level;

    private PBFlag1 _parent;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Hidden or level-locked rows rewrite their label each frame and never reach the price
        // check.
        if (!_show)
        {
            _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else if (_lessthan)
        {
            _BTN_LABEL.text = string.Format(LeanLocalization.GetTranslationText("Msg-Lessthan-FlagLevel"), _require_level);
        }
        else
        {
            Color btnFilterColor = _BTN_FILTER.color;
            // After a check at Time.time 1.0, _TIME is 1.5, and frames before 1.5 return here,
            // keeping the previous _possible and filter alpha.
            float t = Time.time - _TIME;
            if (t < 0)
            {
                return;
            }
            _TIME = Time.time + _DELAY;

            // The overlay is transparent when both costs can be paid and half opaque otherwise;
            // _possible stores the answer for BuyCustom.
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
    /// Placeholder row from PopulateEmpty with zero costs and a hidden preview; _parent is left
    /// unset, but BuyCustom stops early because _show is false.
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

    public void Initialize(PBFlag1 parent, LDBCustomFlag ldbCustomFlag, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomFlag._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomFlag._PRICE_MINERAL;
        _gas_cost = ldbCustomFlag._PRICE_GAS;
        _show = show;

        _CUSTOM.Initialize(ldbCustomFlag, _show);

        string name = LeanLocalization.GetTranslationText(ldbCustomFlag._NAME);
        // The description format takes the entry's _AP_CDI and _AP_DI percentages in that order.
        string desc = string.Format(LeanLocalization.GetTranslationText("Flag1-Desc-Format")
            , ldbCustomFlag._ADDEDPERCENT._AP_CDI, ldbCustomFlag._ADDEDPERCENT._AP_DI);

        if (!_show)
        {
            _TXT_NAME.text = LeanLocalization.GetTranslationText("Unopened-item");
            _TXT_DESC.text = string.Empty;
            _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else
        {
            _TXT_NAME.text = name;
            _TXT_DESC.text = desc;
            // A requirement of 4 shows the buy label at first-flag level 4 or above, and the
            // locked message with 4 at level 3.
            if (_require_level <= LocalDB.Instance._FLAG1_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(LeanLocalization.GetTranslationText("Msg-Lessthan-FlagLevel"), _require_level);
            }
        }

        // Only the mineral price is printed, grouped by thousands, so 30000 appears as 30,000.
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }

    public void BuyCustom()
    {
        if (!_show)
        {
            return;
        }
        // _possible reflects the last throttled check, up to half a second old;
        // PayForGasAndMineral still decides whether the charge succeeds.
        if (_possible)
        {
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                // Raising the counter before building the request makes no_custom carry the new
                // count.
                LocalDB.Instance._FLAG1._NO_CUSTOM++;
                BUYCUSTOM buyCustom = new BUYCUSTOM();
                buyCustom.custom_type = (int)CustomType.Flag1;
                buyCustom.no_custom = LocalDB.Instance._FLAG1._NO_CUSTOM;
                buyCustom.mineral = _mineral_cost;
                buyCustom.gas = _gas_cost;
                HttpProcess.Get().Request(buyCustom, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
