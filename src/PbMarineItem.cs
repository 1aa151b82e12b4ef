using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbMarineItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    public MarineCustom _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// Marks the earliest Time.time for the next affordability check, which lets the check run at
    /// most once per _DELAY.
    /// </summary>
    float _TIME = 0;
    float _DELAY = 0.5f;

    /// <summary>
    /// Set only by the timed check in Update, so before that check has run, a click does nothing.
    /// </summary>
    bool _possible = false;
    int _mineral_cost = 0;
    int _gas_cost = 0;
    bool _show = false;
    /// <summary>
    /// Only the level check in Initialize clears this flag, and it then holds for the row's
    /// lifetime.
    /// </summary>
    bool _lessthan = true;
    int _require_level = 0;

    PBMarine _parent = null;

    /// <summary>
    /// Placeholder state: _show is false, so Update keeps writing the unopened label and BuyCustom
    /// returns at once, and the displayed price is 0.
    /// </summary>
    public void Initialize()
    {
        _show = false;
        _mineral_cost = 0;
        _gas_cost = 0;
        _CUSTOM.gameObject.SetActive(false);
        _TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
        _TXT_DESC.text = Lean.Localization.LeanLocalization.GetTranslationText("Comingsoon-item");
        _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }
    public void Initialize(PBMarine parent, LDBCustomMarine ldbCustomMarine, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomMarine._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomMarine._PRICE_MINERAL;
        _gas_cost = ldbCustomMarine._PRICE_GAS;
        _show = show;
        _CUSTOM.Initialize(ldbCustomMarine, _show);
        string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomMarine._NAME);
        // The format receives the four percentage bonuses of the record in a fixed order, which
        // the localized string's {0} to {3} placeholders must match.
        string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Marine-Desc-Format"), ldbCustomMarine._ADDEDPERCENT._AP_HP, ldbCustomMarine._ADDEDPERCENT._AP_DP, ldbCustomMarine._ADDEDPERCENT._AP_SP, ldbCustomMarine._ADDEDPERCENT._AP_AV);

        if (!_show)
        {
            _TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
            _TXT_DESC.text = string.Empty;
            _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else
        {
            _TXT_NAME.text = name;
            _TXT_DESC.text = desc;
            // A required level of 4 is buyable from Marine level 4 upward, and at level 3 the
            // button shows the level message with 4.
            if (_require_level <= LocalDB.Instance._MARINE_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-MarineLevel"), _require_level);
            }
        }
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }

    void Start()
    {

    }

    void Update()
    {
        if (!_show)
        {
            _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
            return;
        }
        if (_lessthan)
        {
            _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-MarineLevel"), _require_level);
            return;
        }

        Color imgcolor = _BTN_FILTER.color;

        float delta = Time.time - _TIME;
        // With _DELAY at 0.5, a check at 7.0 sets _TIME to 7.5, so frames before 7.5 return here
        // without polling GameManager.
        if (delta < 0.0f) return;
        _TIME = Time.time + _DELAY;

        if (GameManager.Instance.PayableForGasAndMineral(_mineral_cost, _gas_cost))
        {
            _possible = true;
            imgcolor.a = 0.0f;
        }
        else
        {
            _possible = false;
            // A filter alpha of 0.5 lays a half-transparent overlay over the button, and alpha 0
            // makes the overlay invisible.
            imgcolor.a = 0.5f;
        }
        _BTN_FILTER.color = imgcolor;
    }

    public void BuyCustom()
    {
        if (!_show) return;
        if (_possible)
        {
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                LocalDB.Instance._MARINE._NO_CUSTOM++;
                BUYCUSTOM buycustom = new BUYCUSTOM();
                buycustom.custom_type = (int)CustomType.Marine;
                // The request carries the count after the increment, so a count of 0 sends 1.
                buycustom.no_custom = LocalDB.Instance._MARINE._NO_CUSTOM;
                buycustom.mineral = _mineral_cost;
                buycustom.gas = _gas_cost;
                HttpProcess.Get().Request(buycustom, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
