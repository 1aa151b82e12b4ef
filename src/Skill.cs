/*
 * Drives one skill button. Refresh reads the skill's level, duration and energy cost from LocalDB,
 * and Update covers the button with _BLIND when the skill can't be afforded. The three Do methods
 * start the skill, notify GameManager and the server, and run a cooldown coroutine. _DOING blocks
 * another activation until that coroutine's filter has drained over duration seconds. While a
 * SteamPack skill runs, the coroutine also raises LocalDB's skill energy rate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Skill : MonoBehaviour {
    public SkillType _SKILL_TYPE;

    public Text _LEVEL;
    public Text _USAGECOST;

    public Image _BLIND;

    public bool _DOING;

    [Header( "Filter" )]
    public Text _COUNTER;
    public Image _FILTER;

    int level;
    int duration;
    int usagecost;

    void Start() {
        Refresh();
    }

    public void Refresh() {
        // The enum value doubles as the index into LocalDB's skill array.
        LDBSkill skill = LocalDB.Instance._SKILLS[(int)_SKILL_TYPE];

        level = skill._LEVEL;
        _LEVEL.text = string.Format( "Lv {0}", level );

        LDBSkillItem skillitem = null;
        // AutoFire reads its item through GetSkillItem; every other type, listed or not, falls
        // through to GetSkillFirstItem.
        switch(_SKILL_TYPE) {
            case SkillType.AutoFire: skillitem = skill.GetSkillItem(); break;
            case SkillType.Disturb:
            case SkillType.Infection:
            case SkillType.Jamming:
            case SkillType.Stun:
            default: skillitem = skill.GetSkillFirstItem(); break;
        }

        // With no item found, duration and cost keep their previous values, which are zero before
        // the first successful Refresh.
        if(skillitem != null) {
            duration = skillitem._DURATION;
            usagecost = skillitem._USAGECOST;

            if(_USAGECOST != null) {
                _USAGECOST.text = string.Format( "{0}", skillitem._USAGECOST );
            }
        }
    }

    // Update is called once per frame
    void Update() {

        // AutoFire's blind is always cleared. Other skills stay uncovered while running, or when
        // PayableForEnergy reports enough energy.
        if(_SKILL_TYPE != SkillType.AutoFire) {
            if(_DOING || GameManager.Instance.PayableForEnergy( usagecost )) {
                _BLIND.fillAmount = 0;
            } else {
                _BLIND.fillAmount = 1f;
            }
        } else {
            _BLIND.fillAmount = 0;
        }
    }

    public void DoSkill() {
        if(_DOING == false) {
            // Energy is charged first; if PayForEnergy fails, nothing else happens.
            if(GameManager.Instance.PayForEnergy( usagecost )) {

                _DOING = true;
                GameManager.Instance.DoSkill( (int)_SKILL_TYPE );

                _FILTER.fillAmount = 1f;

                DOSKILL req = new DOSKILL();
                req.skill_type = (int)_SKILL_TYPE;
                req.gas = 0;
                HttpProcess.Get().Request( req, "https://gameserver.example:843/api", true );

                StartCoroutine( "Skill_CoolTime" );
            }
        }
    }

    public void DoSkillForGas() {
        if(_DOING == false) {
            if(GameManager.Instance.PayForGas( usagecost )) {

                _DOING = true;
                GameManager.Instance.DoSkill( (int)_SKILL_TYPE );

                _FILTER.fillAmount = 1f;

                DOSKILL req = new DOSKILL();
                req.skill_type = (int)_SKILL_TYPE;
                // The gas path reports the cost paid in gas to the server, while the energy and
                // reward paths send 0.
                req.gas = usagecost;
                HttpProcess.Get().Request( req, "https://gameserver.example:843/api", true );

                StartCoroutine( "Skill_CoolTime" );
            }
        }
    }

    /// <summary>
    /// Starts the skill with no payment check; only _DOING gates it.
    /// </summary>
    public void DoRewardSkill() {
        if(_DOING == false) {
            {
                _DOING = true;
                GameManager.Instance.DoSkill( (int)_SKILL_TYPE );

                _FILTER.fillAmount = 1f;

                DOSKILL req = new DOSKILL();
                req.skill_type = (int)_SKILL_TYPE;
                req.gas = 0;
                HttpProcess.Get().Request( req, "https://gameserver.example:843/api", true );

                StartCoroutine( "Skill_CoolTime" );
            }
        }
    }

    IEnumerator Skill_CoolTime() {

        if(_SKILL_TYPE == SkillType.SteamPack) {
            LocalDB.Instance._SKILL_ENERGY_RATE = 7f;
        }

        DoozyUI.UIManager.ShowUiElement( "SkillEffect" + (int)_SKILL_TYPE, "Main" );

        while(_FILTER.fillAmount > 0f) {
            // Fill drops by frame time divided by duration, so it empties in about duration
            // seconds. Example: duration 10 at 60 fps removes about 0.0017 per frame.
            _FILTER.fillAmount -= (1f * Time.smoothDeltaTime) / duration;

            // The counter shows the whole seconds left, truncated: duration 10 at fill 0.45 shows
            // 4. In the final second it is blanked.
            int count = (int)(duration * _FILTER.fillAmount);
            if(count > 0) {
                _COUNTER.text = string.Format( "{0:#}", count );
            } else {
                _COUNTER.text = string.Empty;
            }

            yield return null;
        }

        _DOING = false;

        DoozyUI.UIManager.HideUiElement( "SkillEffect" + (int)_SKILL_TYPE, "Main" );

        if(_SKILL_TYPE == SkillType.SteamPack) {
            LocalDB.Instance._SKILL_ENERGY_RATE = 1f;
        }
    }
}
