/*
 * Fills an info panel for the AutoFire skill. For the current level it shows duration,
 * deceleration and auto-picking from GetSkillItem, plus the experience text and bar. It shows the
 * same three values for the next level from GetNextSkillItem. When there is no next item, every
 * next-level label shows a dash. ShowRewardedAd only forwards to the UnityAds singleton.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class Skill5 : MonoBehaviour {
    public Text _CURLEVEL;
    public Text _CURLEVEL_LATESEC;
    public Text _CURLEVEL_DECELERATION;
    public Text _CURLEVEL_AUTOPICKING;
    public Text _NEXTLEVEL;
    public Text _NEXTLEVEL_LATESEC;
    public Text _NEXTLEVEL_DECELERATION;
    public Text _NEXTLEVEL_AUTOPICKING;
    public Text _EXP;
    public Slider EXPBAR;

    public void Initialize() {

        LDBSkill skill = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire];

        // The localized Msg-Level text serves as the format string, so the level number appears
        // only where that text has a {0} placeholder.
        _CURLEVEL.text = string.Format( LeanLocalization.GetTranslationText("Msg-Level"), skill._LEVEL );

        LDBSkillItem skillitem = skill.GetSkillItem();

        // If no current item is found, the current-level detail labels and the experience bar keep
        // whatever they showed before.
        if(skillitem != null) {
            _CURLEVEL_LATESEC.text = string.Format( LeanLocalization.GetTranslationText("Msg-Autofire"), skillitem._DURATION );
            _CURLEVEL_DECELERATION.text = string.Format( LeanLocalization.GetTranslationText( "Msg-Deceleration" ), skillitem._DECELERATION );
            _CURLEVEL_AUTOPICKING.text = string.Format( "{0}", skillitem._AUTOPICKING ? LeanLocalization.GetTranslationText( "Msg-AutoPicking" ) : "-" );

            _EXP.text = string.Format( "{0}/{1}", skillitem._EXP, skillitem._MAX_EXP );
            // maxValue is set before value so the slider does not clamp the experience to an
            // older, smaller maximum.
            EXPBAR.maxValue = skillitem._MAX_EXP;
            EXPBAR.value = skillitem._EXP;
        }

        LDBSkillItem skillitem_next = skill.GetNextSkillItem();
        if(skillitem_next != null) {
            // The next level is shown as the current level plus one, not read from the next item.
            _NEXTLEVEL.text = string.Format( LeanLocalization.GetTranslationText( "Msg-Level" ), skill._LEVEL + 1 );
            _NEXTLEVEL_LATESEC.text = string.Format( LeanLocalization.GetTranslationText( "Msg-Autofire" ), skillitem_next._DURATION );
            _NEXTLEVEL_DECELERATION.text = string.Format( LeanLocalization.GetTranslationText( "Msg-Deceleration" ), skillitem_next._DECELERATION );
            _NEXTLEVEL_AUTOPICKING.text = string.Format( "{0}", skillitem_next._AUTOPICKING ? LeanLocalization.GetTranslationText( "Msg-AutoPicking" ) : "-" );
        } else {
            _NEXTLEVEL.text = string.Format( "-" );
            _NEXTLEVEL_LATESEC.text = string.Format( "-" );
            _NEXTLEVEL_DECELERATION.text = string.Format( "-" );
            _NEXTLEVEL_AUTOPICKING.text = string.Format( "-" );
        }
    }

    void Start() {
        
    }

    void Update() {
        
    }

    public void ShowRewardedAd() {
        UnityAds.Instance.ShowRewardedAd();
    }
}
