using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbWeaponItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    public WeaponCustom _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    /// <summary>
    /// _TIME is the earliest Time.time for the next affordability poll, and _DELAY is the
    /// half-second gap between polls.
    /// </summary>
    float _TIME = 0;
    float _DELAY = 0.5f;

    /// <summary>
    /// Update's last affordability result, which stays false until the first poll has run.
    /// </summary>
    bool _possible = false;
    int _mineral_cost = 0;
    int _gas_cost = 0;
    bool _show = false;
    /// <summary>
    /// Cleared only in Initialize once the Marine level reaches _require_level, and after that
    /// Update skips the level message.
    /// </summary>
    bool _lessthan = true;
    int _require_level = 0;

    PBWeapon _parent = null;

    /// <summary>
    /// Locked placeholder with a price of 0, hidden preview and _show false, so BuyCustom ignores
    /// clicks.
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
    public void Initialize(PBWeapon parent, LDBCustomWeapon ldbCustomWeapon, bool show)
    {
        _parent = parent;
        _require_level = ldbCustomWeapon._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomWeapon._PRICE_MINERAL;
        _gas_cost = ldbCustomWeapon._PRICE_GAS;
        _show = show;
        _CUSTOM.Initialize(ldbCustomWeapon, _show);
        string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomWeapon._NAME);
        // Magazine size, reload time and the speed percentage fill placeholders {0} to {2} of the
        // localized format.
        string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Weapon-Desc-Format"), ldbCustomWeapon._MAGZINE_SIZE, ldbCustomWeapon._RELOAD_TIME, ldbCustomWeapon._ADDEDPERCENT._AP_SP);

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
            // Weapons are gated by Marine level: with a required level of 6, Marine level 6
            // unlocks the buy label and level 5 shows the message with 6.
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
        // After a poll at 8.0, _TIME becomes 8.5, so frames until 8.5 return here and the filter
        // keeps its last alpha.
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
            // At 0.5 the filter dims the button, and at 0 it is hidden.
            imgcolor.a = 0.5f;
        }
        _BTN_FILTER.color = imgcolor;
    }

    public void BuyCustom()
    {
        if (!_show) return;
        if (_possible)
        {
            // A stale _possible cannot complete a purchase, because the payment call itself must
            // also succeed.
            if (GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                // Weapon purchases raise _NO_WEAPON on the Marine record, not _NO_CUSTOM, and the
                // raised value is what the request sends, so 1 is sent as 2.
                LocalDB.Instance._MARINE._NO_WEAPON++;
                BUYCUSTOM buyweapon = new BUYCUSTOM();
                buyweapon.custom_type = (int)CustomType.Weapon;
                buyweapon.no_custom = LocalDB.Instance._MARINE._NO_WEAPON;
                buyweapon.mineral = _mineral_cost;
                buyweapon.gas = _gas_cost;
                HttpProcess.Get().Request(buyweapon, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
