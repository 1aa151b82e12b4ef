/*
 * Runs one row of the Marine2 customization shop. Initialize fills it from an LDBCustomMarine2
 * record, or the parameterless version shows a locked placeholder. Update then keeps the button
 * label current and, at most every half second, asks GameManager whether both costs can be paid,
 * dimming the button when they cannot. BuyCustom uses that cached answer to pay, raise the local
 * Marine2 count, send a BUYCUSTOM request and reload the owning PBMarine2, whose reference is set
 * only by the full Initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbMarine2Item : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    public Marine2Custom _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// Game time after which the next affordability check may run; starting at 0 makes the first
    /// check run on the first eligible frame.
    /// </summary>
    float _TIME = 0;
    float _DELAY = 0.5f;

    /// <summary>
    /// Only the throttled check in Update sets this, so it is false until that check has run and
    /// can trail the real balance by up to _DELAY seconds.
    /// </summary>
    bool _possible = false;
    int _mineral_cost = 0;
    int _gas_cost = 0;
    bool _show = false;
    /// <summary>
    /// Starts true and is cleared only when Initialize finds the level requirement met; nothing
    /// here sets it back to true.
    /// </summary>
    bool _lessthan = true;
    int _require_level = 0;

    PBMarine2 _parent = null;

    public void Initialize()
    {
        _show = false;
        _mineral_cost = 0;
        _gas_cost = 0;
        _CUSTOM.gameObject.SetActive(false);
        _TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
        _TXT_DESC.text = Lean.Localization.LeanLocalization.GetTranslationText("Comingsoon-item");
        _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
        // The "#,##0" format groups thousands and drops decimals, so 12500 shows as 12,500 under
        // an English culture.
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }

    public void Initialize(PBMarine2 parent, LDBCustomMarine2 ldbCustomMarine2, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomMarine2._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomMarine2._PRICE_MINERAL;
        _gas_cost = ldbCustomMarine2._PRICE_GAS;
        _show = show;
        _CUSTOM.Initialize(ldbCustomMarine2, _show);
        string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomMarine2._NAME);
        string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Marine2-Desc-Format"), ldbCustomMarine2._ADDEDPERCENT._AP_CR, ldbCustomMarine2._ADDEDVALUE._AV_CD, ldbCustomMarine2._ADDEDVALUE._AV_CDI, ldbCustomMarine2._ADDEDVALUE._AV_DI);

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
            // With a required level of 3, a Marine2 level of 3 or more gets the buy label, and
            // level 2 gets the formatted level message.
            if (_require_level <= LocalDB.Instance._MARINE2_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-Marine2Level"), _require_level);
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
            _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-Marine2Level"), _require_level);
            return;
        }

        Color imgcolor = _BTN_FILTER.color;

        float delta = Time.time - _TIME;
        // After a check at time 10.0, _TIME becomes 10.5, so a frame at 10.2 returns here and the
        // next check waits for 10.5.
        if (delta < 0.0f) return;
        _TIME = Time.time + _DELAY;

        if (GameManager.Instance.PayableForGasAndMineral(_mineral_cost, _gas_cost))
        {
            _possible = true;
            // At alpha 0 the filter image is invisible, and at 0.5 it covers the button with a
            // half-transparent overlay.
            imgcolor.a = 0.0f;
        }
        else
        {
            _possible = false;
            imgcolor.a = 0.5f;
        }
        _BTN_FILTER.color = imgcolor;
    }

    public void BuyCustom()
    {
        if (!_show) return;
        if (_possible)
        {
            // Because _possible can be up to half a second old, the result of this payment decides
            // whether the purchase goes ahead.
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                // The count is raised before it is copied into the request, so a count of 2
                // becomes 3 and the server is sent 3.
                LocalDB.Instance._MARINE2._NO_CUSTOM++;
                BUYCUSTOM buycustom = new BUYCUSTOM();
                buycustom.custom_type = (int)CustomType.Marine2;
                buycustom.no_custom = LocalDB.Instance._MARINE2._NO_CUSTOM;
                buycustom.mineral = _mineral_cost;
                buycustom.gas = _gas_cost;
                HttpProcess.Get().Request(buycustom, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
