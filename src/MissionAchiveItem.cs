/*
 * Shows one achievement step and claims its reward. Initialize copies the goal and rewards from
 * the LDBMissionItem and keeps the LDBMission as the progress source. Update re-reads progress
 * every half second. Once progress reaches the goal, Claim advances the mission's step, posts a
 * REWARDMISSION request and asks the parent MissionAchive to reload.
 */
using UnityEngine;
using UnityEngine.UI;
public class MissionAchiveItem : MonoBehaviour
{
	MissionAchive	_parent;

	public Text _TXT_NAME;
	public Text _TXT_GOAL;
	public Text _TXT_EXP;
	public Text _TXT_REWARD_MINERAL;
	public Text _TXT_REWARD_GAS;
	public Text _TXT_REWARD_MAGAZINE;
	public Slider EXPBAR;
	public Image _BTN_FILTER;
	private LDBMission _ldbMission;
	private long	_EXP = 0;
	private long	_MAX_EXP = 0;
	private int _REWARD_MINERAL;
	private int _REWARD_GAS;
	private int _REWARD_MAGAZINE;
	/// <summary>
	/// Earliest time Update may refresh again; it starts at 0, so the first Update refreshes at
	/// once.
	/// </summary>
	float _TIME = 0.0f;
	private float _DELAY = 0.5f;
	private bool _possible = false;

    void Start()
    {

    }

    void Update()
    {
		Color alpha = _BTN_FILTER.color;
		float delayTime = Time.time - _TIME;
		if(delayTime < 0.0f)
		{
			return ;
		}
		// Throttles refreshes to one per _DELAY: at a Time.time of 3.2 this stores 3.7, and
		// earlier frames return early.
		_TIME = Time.time + _DELAY;
		setExp();
		// With a goal of 10, progress of 7 keeps the filter at half alpha and blocks Claim, while
		// 10 or more clears the filter. A goal of 0 counts as reached at once.
		if(_EXP >= _MAX_EXP)
		{
			_possible = true;
			alpha.a = 0.0f;
		}
		else
		{
			_possible = false;
			alpha.a = 0.5f;
		}
		_BTN_FILTER.color = alpha;
	}
	public void Initialize(MissionAchive parent, LDBMission ldbMission, LDBMissionItem ldbMissionItem)
	{
		_parent = parent;
		_ldbMission = ldbMission;
		_MAX_EXP = ldbMissionItem._MAX_EXP;
		_REWARD_MINERAL = ldbMissionItem._REWARD_MINERAL;
		_REWARD_GAS = ldbMissionItem._REWARD_GAS;
		_REWARD_MAGAZINE = ldbMissionItem._REWARD_MAGAZINE;

		string name = Lean.Localization.LeanLocalization.GetTranslationText(ldbMission._NAME);
		string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText(ldbMission._NAME + "-Desc") ,ldbMissionItem._MAX_EXP);
		_TXT_NAME.text = name;
		_TXT_GOAL.text = desc;
		_TXT_REWARD_MINERAL.text = _REWARD_MINERAL > 0 ? string.Format("{0}", _REWARD_MINERAL) : "-";
		_TXT_REWARD_GAS.text = _REWARD_GAS > 0 ? string.Format("{0}", _REWARD_GAS) : "-";
		_TXT_REWARD_MAGAZINE.text = _REWARD_MAGAZINE > 0 ? string.Format("{0}", _REWARD_MAGAZINE) : "-";
		setExp();
	}
	private void setExp()
	{
		_EXP = _ldbMission.GetAchiveExp();
		_TXT_EXP.text = string.Format("<color=\"#FFD700\">{0}</color>/{1}", _EXP, _MAX_EXP);
		EXPBAR.maxValue = _MAX_EXP;
		EXPBAR.value = _EXP;
	}
	public void Claim()
	{
		// If the goal is not reached, GlobalVariables.ShowMeTheMoney is called instead and no
		// request is sent.
		if(_possible == false)
		{
			GlobalVariables.ShowMeTheMoney();
			return ;
		}

		_possible = false;
		_ldbMission._STEP ++;
		REWARDMISSION req = new REWARDMISSION();
		req.type = "achive";
		req.no = (int)_ldbMission._MISSION_ACHIVE_TYPE;
		req.mineral = _REWARD_MINERAL;
		req.gas = _REWARD_GAS;
		req.magazine = _REWARD_MAGAZINE;
		HttpProcess.Get().Request(req, "https://api.game.example:843/api", true);
		_parent.Reload();
	}
}
