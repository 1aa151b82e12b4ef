using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbTargetItem : MonoBehaviour
{
    public Text _TXT_NAME;
    public Text _TXT_DESC;
    public Text _TXT_MINERAL;
    /// <summary>
    /// A plain GameObject that serves as the container for the Target preview created in
    /// Initialize.
    /// </summary>
    public GameObject _CUSTOM;
    public Text _BTN_LABEL;
    public Image _BTN_FILTER;

    float _TIME = 0;
    float _DELAY = 0.5f;

    bool _possible = false;
    int _mineral_cost = 0;
    int _gas_cost = 0;
    bool _show = false;
    bool _lessthan = true;
    int _require_level = 0;

    PBTarget _parent = null;

    public void Initialize()
    {
        _show = false;
        _mineral_cost = 0;
        _gas_cost = 0;
        // Hides the whole preview container, so a placeholder row shows no target.
        _CUSTOM.SetActive(false);
        _TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
        _TXT_DESC.text = Lean.Localization.LeanLocalization.GetTranslationText("Comingsoon-item");
        _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
        _TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
    }
    public void Initialize(PBTarget parent, LDBCustomTarget ldbCustomTarget, bool show)
    {
        _parent = parent;
        _require_level =ldbCustomTarget._REQUIRE_LEVEL;
        _mineral_cost = ldbCustomTarget._PRICE_MINERAL;
        _gas_cost = ldbCustomTarget._PRICE_GAS;
        _show = show;

        RectTransform targetrecttransform = _CUSTOM.GetComponent<RectTransform>();
        // Creates a Target instance from the record's prefab as a child of the container's
        // RectTransform, and each call to this Initialize adds one instance.
        Target target = Instantiate(ldbCustomTarget._TARGET, targetrecttransform);
        RectTransform recttransform = target.GetComponent<RectTransform>();
        // Zeroing the local position centres the new Target on its container, whatever offset the
        // prefab has.
        recttransform.localPosition = new Vector3(0, 0, 0);
        target.Initialize(true);

        string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomTarget._NAME);
        // Six stats go into the localized format in a fixed order: HP, the mineral reward range,
        // the gas chance and the gas reward range.
        string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Target-Desc-Format"), ldbCustomTarget.MAX_HP, ldbCustomTarget.MIN_REWARD_MINERAL, ldbCustomTarget.MAX_REWARD_MINERAL, ldbCustomTarget.PERCENTAGE_GAS, ldbCustomTarget.MIN_REWARD_GAS, ldbCustomTarget.MAX_REWARD_GAS);

        if (!_show)
        {
            // A locked row still creates its preview, but SetShadow is called on it.
            target.SetShadow();
            _TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
            _TXT_DESC.text = string.Empty;
            _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
        }
        else
        {
            _TXT_NAME.text = name;
            _TXT_DESC.text = desc;
            // The gate is one level lower than the record's value: with a required level of 5,
            // Marine level 4 already unlocks the row, and Marine level 3 sees the message with 4.
            if ((_require_level - 1) <= LocalDB.Instance._MARINE_LEVEL)
            {
                _lessthan = false;
                _BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Buy");
            }
            else
            {
                _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-MarineLevel"), (_require_level-1));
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
            // The label repeats the same minus-one adjustment, so Initialize and Update show the
            // same number.
            _BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-MarineLevel"), (_require_level - 1));
            return;
        }

        Color imgcolor = _BTN_FILTER.color;

        float delta = Time.time - _TIME;
        // A check at 4.0 sets _TIME to 4.5, so the frame at 4.2 returns here.
        if (delta < 0.0f) return;
        _TIME = Time.time + _DELAY;


        // Only minerals are checked, which matches the gas value of 0 that BuyCustom sends.
        if (GameManager.Instance.PayableForMineral(_mineral_cost))
        {
            _possible = true;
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
            if (GameManager.Instance.PayForMineral(_mineral_cost))
            {
                // Cleared once paid, so a repeated click returns early; a failed payment
                // leaves the row buyable.
                _show = false;
                LocalDB.Instance._TARGET._NO_CUSTOM++;
                BUYCUSTOM buytarget = new BUYCUSTOM();
                buytarget.custom_type = (int)CustomType.Target;
                // The count is raised before it is sent, so a count of 3 is sent as 4.
                buytarget.no_custom = LocalDB.Instance._TARGET._NO_CUSTOM;
                buytarget.mineral = _mineral_cost;
                buytarget.gas = 0;
                HttpProcess.Get().Request(buytarget, "https://game-server.example:843/api", true);
                _parent.Reload();
            }
        }
    }
}
