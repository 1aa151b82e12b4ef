using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbTankItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    public TankCustom _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// Both values are in seconds of Time.time: _TIME holds the next allowed check, and _DELAY is
    /// the gap between checks.
    /// </summary>
    float _TIME = 0;
    float _DELAY = 0.5f;

    /// <summary>
    /// Affordability as last seen by Update, which BuyCustom reads instead of querying again.
    /// </summary>
    bool _possible = false;
    int _mineral_cost = 0;
    int _gas_cost = 0;
    bool _show = false;
    /// <summary>
    /// This flag is true until Initialize sees the player's Tank level reach _require_level, and
    /// only then is it cleared.
    /// </summary>
    bool _lessthan = true;
    int _require_level = 0;

    PBTank _parent = null;

    /// <summary>
    /// Resets costs to 0 and hides the preview object, and leaves _show false so the row stays
    /// non-purchasable.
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
    public void Initialize(PBTank parent, LDBCustomTank ldbCustomTank, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomTank._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomTank._PRICE_MINERAL;
        _gas_cost = ldbCustomTank._PRICE_GAS;
        _show = show;
        // The preview is initialized with the same show flag as the texts, so both reflect the
        // row's locked or unlocked state.
        _CUSTOM.Initialize(ldbCustomTank, _show);
        string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomTank._NAME);
        string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Tank-Desc-Format"), ldbCustomTank._ADDEDPERCENT._AP_CR, ldbCustomTank._ADDEDVALUE._AV_CD, ldbCustomTank._ADDEDVALUE._AV_CDI, ldbCustomTank._ADDEDVALUE._AV_DI);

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
            // For a required level of 5, Tank level 5 or more gets the buy label, and Tank level 4
            // gets the level message filled with 5.
            if (_require_level <= LocalDB.Instance._TANK_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-TankLevel"), _require_level);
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
            _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-TankLevel"), _require_level);
            return;
        }

        Color imgcolor = _BTN_FILTER.color;

        float delta = Time.time - _TIME;
        // Throttle: a check at 2.0 sets _TIME to 2.5, so the frame at 2.3 returns here and the
        // next check waits for 2.5.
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
            // At 0.5 the dimming filter is shown half-transparent, and at 0 it is hidden, which
            // tells the player whether the purchase is affordable.
            imgcolor.a = 0.5f;
        }
        _BTN_FILTER.color = imgcolor;
    }

    public void BuyCustom()
    {
        if (!_show) return;
        if (_possible)
        {
            // Payment is attempted again even when _possible is set, so the stored flag alone
            // never causes a purchase.
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                LocalDB.Instance._TANK._NO_CUSTOM++;
                BUYCUSTOM buycustom = new BUYCUSTOM();
                buycustom.custom_type = (int)CustomType.Tank;
                // The count is raised first, so the server gets the new total (for example 1
                // becomes 2 and 2 is sent).
                buycustom.no_custom = LocalDB.Instance._TANK._NO_CUSTOM;
                buycustom.mineral = _mineral_cost;
                buycustom.gas = _gas_cost;
                HttpProcess.Get().Request(buycustom, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
