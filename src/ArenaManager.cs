/*
 * Runs a one-on-one arena match against a server-chosen opponent. On wake it hooks the arena
 * request and result callbacks and, if the player holds at least one magazine, asks the server for
 * an opponent. The request reply loads both players' scores, grades and marines, and a coroutine
 * then counts down and starts the battle. Update polls the status field and ends the match when a
 * marine dies or both magazines run out. It then posts rank-weighted points, and the result reply
 * pays gas and one magazine before offering another match, which auto battle chains without
 * asking.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using Lean.Localization;
using DoozyUI;
using System.Collections;
using DG.Tweening;
using static DG.Tweening.Ease;
using Google2u;
using System;

public class ArenaManager : MonoBehaviour
{
    /// <summary>
    /// Both are copied from the request reply in OnREQARENA and echoed back in the RESARENA result
    /// that BattleOver sends.
    /// </summary>
    private string _arenaid = string.Empty;
    private string _other_uid = string.Empty;

    [Header("-- Resource --")]
    public Text _GAS;
    public Text _MAGAZINE; 

	/// <summary>
	/// Pole1 and Pole2 only supply the x position for the local and opposing marine; RectTransform
	/// is the parent both marines are instantiated under.
	/// </summary>
	public RectTransform Pole1;
    public RectTransform Pole2;
    public RectTransform RectTransform;
    public RectTransform MagazineRectTransform;
    public RectTransform OtherMagazineRectTransform;
	public CountDownText CountDownText;

	[HideInInspector]
	public Marine _MARINE;
	[Space(10)]
	public Bor _MYBOR;
	public Text _MYNAME;
	public Text _MYSCORE;
	public Slider _MYHPBAR;
	public Text _MYHP;

	[HideInInspector]
	public Marine _OTHER_MARINE;
	[Space(10)]
	public Bor _OTHERBOR;
	public Text _OTHERNAME;
	public Text _OTHERSCORE;
	public Slider _OTHERHPBAR;
	public Text _OTHERHP;

    /// <summary>
    /// Rank comes from GlobalVariables.GetBorGrade of the score and weights points in BattleOver.
    /// Life is 1 while alive and 0 once dead, and it is reset only in BattleStart.
    /// </summary>
    private int         _my_rank;
    private int         _my_score;
    private int         _my_life;
    private bool        _my_magazine_empty;

    private int         _other_rank;
    private int         _other_score;
    private int         _other_life;
    private bool        _other_magazine_empty;
    // status
    //  0 : NONE
    //  1 : ARENA
    //  2 : RESULT
    private int         BATTLE_STATUS;
    /// <summary>
    /// Chooses, in BattleResult, between a toast that queues the next match at once and a confirm
    /// box that waits for the player.
    /// </summary>
    private bool        AUTO_BATTLE = false;

	/// <summary>
	/// Handlers are attached before BattleReady sends the first request. RefreshAsset(0, 0) adds no
	/// gas and pays nothing, because cost 0 returns early, so it only fires the asset refresh
	/// event.
	/// </summary>
	private void Awake() 
	{
		Instance        = this;
        Delegation.Get().OnREQARENA += OnREQARENA;
        Delegation.Get().OnRESARENA += OnRESARENA;

        RefreshAsset(0, 0);
        BattleReady();
	}

    private void Start()
	{
		
	}

	void Update()
	{
        // Status stays 0 until BattleStart sets 1. BattleOver is called in the same step that sets
        // 2, so it runs once per match, and case 2 drops back to 0 on the next frame.
        switch(BATTLE_STATUS)
        {
            case 0: // NONE
                break;

            case 1: // ARENA
                // If both lives reach 0 in the same frame, _my_life is 0, so BattleOver scores the
                // match as a loss.
                if(_my_life == 0 || _other_life == 0)
                {
                    BATTLE_STATUS = 2;
                    BattleOver();
                }
                else
                {
                    // Raw slider values are compared, so equal HP, such as 40 against 40, sets
                    // _my_life to 0 and counts as a loss.
                    if(_my_magazine_empty && _other_magazine_empty)
                    {
                        if(_MYHPBAR.value > _OTHERHPBAR.value)
                        {
                            _other_life = 0;
                        }
                        else
                        {
                            _my_life = 0;
                        }
                        BATTLE_STATUS = 2;
                        BattleOver();
                    }
                }
                break;

            case 2: // RESULT
                BATTLE_STATUS = 0;
                break;
        }
    }

	private void OnDestroy()
	{
        // Assigning null clears every handler on these delegates, so no callback reaches this
        // manager after it is destroyed.
        Delegation.Get().OnREQARENA = null;
		Delegation.Get().OnRESARENA = null;
	}

    void BattleReady()
    {
        RequestArena();
    }

    /// <summary>
    /// Die and MagazineEmpty only set flags; Update acts on them while status is 1, and BattleStart
    /// overwrites them for the next match.
    /// </summary>
    public void Die(bool isMe)
    {
        if(isMe)
        {
            _my_life = 0;
        }
        else
        {
            _other_life = 0;
        }
    }

    public void MagazineEmpty(bool isMe)
    {
        if(isMe)
        {
            _my_magazine_empty = true;
        }
        else
        {
            _other_magazine_empty = true;
        }
    }

    void BattleCountdown()
	{
		// Stopping by name first means a repeated request reply restarts the countdown instead of
		// running two side by side.
		StopCoroutine("BattleCountdownCoroutine");
		StartCoroutine("BattleCountdownCoroutine");
	}

    /// <summary>
    /// Flags are reset before the marines start, so values left from the last match cannot end this
    /// one on the next Update.
    /// </summary>
    void BattleStart()
    {
        BATTLE_STATUS = 1;
        _my_life = 1;
        _other_life = 1;
        _my_magazine_empty = false;
        _other_magazine_empty = false;
        _MARINE.StartArenaBattle();
        _OTHER_MARINE.StartArenaBattle();
    }

    void BattleOver()
    {
        _MARINE.StopArenaBattle();
        _OTHER_MARINE.StopArenaBattle();

        // Equal ranks give 3 both ways. With my rank 2 and theirs 4, a win earns 3+2=5 and a loss
        // costs 3-2=1. With my rank 5 and theirs 2, a win earns 3-3=0, raised to 1, and a loss
        // costs 3+3=6.
        int default_point = 3;
        int my_win_point = 0;
        int my_lost_point = 0;

        if(_my_rank == _other_rank)
        {
            my_win_point = my_lost_point = default_point;
        }
        else if(_my_rank < _other_rank)
        {
            my_win_point = default_point + (_other_rank - _my_rank);
            my_lost_point = default_point - (_other_rank - _my_rank);

            if(my_lost_point <= 0) my_lost_point = 1;
        }
        else
        {
            my_win_point = default_point - (_my_rank - _other_rank);
            if(my_win_point <= 0) my_win_point = 1;

            my_lost_point = default_point + (_my_rank - _other_rank);
        }

        // Both starting values are always overwritten: a win gives me +win and the opponent -win,
        // and a loss gives me -lost and the opponent +lost.
        int my_point = 3;
        int other_point = -3;

        if(_my_life == 1) // WIN
        {
            my_point = my_win_point;
            other_point = -my_win_point;
        }
        else
        {
            my_point = -my_lost_point;
            other_point = my_lost_point;
        }

        RESARENA tr = new RESARENA();
        tr.arenaid      = _arenaid;
        tr.mypoint      = my_point;
        tr.otheruid     = _other_uid;
        tr.otherpoint   = other_point;
        
        HttpProcess.Get().Request(tr, "https://game-server.example:843/api", true);
    }

    /// <summary>
    /// Gas and point come from the server's result reply. Both branches pay one magazine, the one
    /// RequestArena checked before entering.
    /// </summary>
    void BattleResult(int gas, int point)
    {
        string title = string.Empty;
        string description = string.Empty;
        string retrydesc = string.Empty;

        if(_my_life == 1) // WIN
        {
            RefreshAsset(gas, 1);

            title = LeanLocalization.GetTranslationText("WinnerArena");
            description = string.Format(LeanLocalization.GetTranslationText("RetryWinner"), gas, point);
            retrydesc = string.Format(LeanLocalization.GetTranslationText("RetryWinnerAuto"), gas, point);
        }
        else
        {
            RefreshAsset(0, 1);

            title = LeanLocalization.GetTranslationText("DefeatArena");
            description = string.Format(LeanLocalization.GetTranslationText("RetryLose"), point);
            retrydesc = string.Format(LeanLocalization.GetTranslationText("RetryLoseAuto"), point);
        }

        // In auto mode the toast's callback calls BattleReady. In manual mode Yes calls
        // BattleReady and No sends the event that loads the Main scene.
        if(AUTO_BATTLE)
        {
            UIManager.ShowNotification(     
                                            "Toast", 
                                            1.0f,
                                            false, 
                                            string.Empty, 
                                            retrydesc, 
                                            new UnityAction(()=>
                                            {
                                                BattleReady();
                                            })
                                        );
        }
        else
        {
            UIManager.ShowNotification(     "ConfirmBox", 
                                            -1, 
                                            false, 
                                            title, 
                                            description, 
                                            null, 
                                            new string[]{"YES Button", "NO Button"}, 
                                            new string[]{"Yes", "No"}, 
                                            new UnityAction[]
                                            {
                                                new UnityAction(()=>BattleReady()),
                                                new UnityAction(() =>
                                                {
                                                    UIManager.SendGameEvent("LoadSceneAsync_Name_Main");
                                                })
                                            },
                                            null 
                                        );        
        }
    }



    /// <summary>
    /// Each tick waits one second first, so 3, 2, 1 and then Go! are shown, and BattleStart runs
    /// about four seconds after the request reply.
    /// </summary>
    IEnumerator BattleCountdownCoroutine()
    {
        int CountDown = 3;

        while(true)
        {
            yield return new WaitForSeconds(1f);

            if(CountDown == 0)
            {
                CountDownText.Go("Go!");
            }
            else
            {
                CountDownText.Count(string.Format("{0}", CountDown));
            }

            CountDown--;

            if(CountDown < 0)
            {
                break;
            }
        }

        BattleStart();
    }

    /// <summary>
    /// With 1 magazine, a cost of 1 gives 0 &gt;= 0 and passes, while a cost of 2 fails.
    /// </summary>
    bool PayableForMagazine(int cost)
    {
        if(LocalDB.Instance._MAGAZINE - cost >= 0) return true;

        return false;
    }

    /// <summary>
    /// Gas is added both to the instance total and to the runtime counter used for daily ranking.
    /// </summary>
    public void IncreaseGas(long gas)
    {
        LocalDB.Instance._GAS_INST += gas;
        // UPTIME for DailyRanking
        LocalDB.Instance._RUNTIME.IncreaseGasEarn(gas);
    }

    /// <summary>
    /// A cost of 0 returns true without touching LocalDB. When the cost can't be paid, nothing is
    /// recorded and false is returned. A payment is recorded by adding to _MAGAZINE_PAY, not by
    /// changing _MAGAZINE.
    /// </summary>
    public bool PayForMagazine(int cost)
    {
        if(cost == 0) return true;

        if(PayableForMagazine(cost))
        {
            LocalDB.Instance._MAGAZINE_PAY += cost;
            // UPTIME for DailyRanking
            LocalDB.Instance._RUNTIME.IncreaseMagazineSpend(cost);

            return true;
        }

        return false;
    }

    /// <summary>
    /// The return value of PayForMagazine is ignored, so the refresh event fires whether or not the
    /// magazine was paid.
    /// </summary>
    void RefreshAsset(int gas, int magazine)
    {
        IncreaseGas(gas);
        PayForMagazine(magazine);
        
        UIManager.SendGameEvent("RefreshAssetArena");
    }

    /// <summary>
    /// Entry needs one magazine. Without it, a message box is shown whose OK sends the player back
    /// to the Main scene.
    /// </summary>
    void RequestArena()
    {
        if(PayableForMagazine(1))
        {
            REQARENA  tr = new REQARENA();
            HttpProcess.Get().Request(tr, "https://game-server.example:843/api", true);
        }
        else
        {
            UIManager.ShowNotification(     "MessageBox", 
                                            -1, 
                                            false, 
                                            LeanLocalization.GetTranslationText("System-Notice"), 
                                            LeanLocalization.GetTranslationText("MagazineNotEnough"), 
                                            null, 
                                            new string[]{"OK Button"}, 
                                            new string[]{"OK"}, 
                                            new UnityAction[]
                                            {
                                                new UnityAction(() =>
                                                {
                                                    UIManager.SendGameEvent("LoadSceneAsync_Name_Main");
                                                })
                                            },
                                            null 
                                        );
        }
    }

    /// <summary>
    /// LocalDB is updated first and the ids are kept for the result. The countdown comes last, so
    /// both marines exist before BattleStart calls them.
    /// </summary>
    void OnREQARENA(REQARENA tr)
    {
        REQARENAtoLocalDB(tr);

        _arenaid            = tr.arenaid;
        _other_uid          = tr.other_uid;

        LoadPlayer(tr);
        LoadOtherPlayer(tr);

        BattleCountdown();
    }

    void REQARENAtoLocalDB(REQARENA tr)
    {
        LocalDB.Instance.REQARENAtoLocalDB(tr);
    }

    void OnRESARENA(RESARENA tr)
    {
        BattleResult(tr.gas, tr.mypoint);
    }

    /// <summary>
    /// Any marine left from the previous match is destroyed before the new one loads. My name comes
    /// from LocalDB, while the opponent's comes from the reply.
    /// </summary>
    void LoadPlayer(REQARENA tr)
    {
        _my_score = tr.my_score;
        _my_rank = GlobalVariables.GetBorGrade(_my_score);
        _MYBOR.Initialize(_my_rank);

        _MYNAME.text        = LocalDB.Instance._UNAME;
        _MYSCORE.text       = string.Format("{0}", _my_score);

        if(_MARINE != null)
        {
            _MARINE.Destroy();
        }

        LoadMyMarine();
    }

	void LoadOtherPlayer(REQARENA tr)
	{
		_other_score            = tr.other_score;
        _other_rank             = GlobalVariables.GetBorGrade(_other_score);
        _OTHERBOR.Initialize(_other_rank);

		_OTHERNAME.text         = tr.other_uname;
		_OTHERSCORE.text        = string.Format("{0}", _other_score);

		if(_OTHER_MARINE != null)
		{
			_OTHER_MARINE.Destroy();
		}

		LoadOtherMarine();
	}

    void LoadMyMarine()
	{
		GameObject marine_object                = null;
        // Both marines come from the same prefab. Their side differs only by the pole x and the
        // InitializeArena flag, and the prefab's y and z are kept.
        marine_object                           = Resources.Load("Prefabs/Marine/Marine") as GameObject;        

        _MARINE = Instantiate(marine_object.GetComponent<Marine>(), RectTransform);

		RectTransform _rt = _MARINE.GetComponent<RectTransform>();
 		var pos = _rt.localPosition;
 		pos.Set(Pole1.localPosition.x, pos.y, pos.z);
		_rt.localPosition = pos;

		_MARINE.InitializeArena(true);
	}

    void LoadOtherMarine()
	{
		GameObject marine_object                = null;
        marine_object                           = Resources.Load("Prefabs/Marine/Marine") as GameObject;        

        _OTHER_MARINE = Instantiate(marine_object.GetComponent<Marine>(), RectTransform);

		RectTransform _rt = _OTHER_MARINE.GetComponent<RectTransform>();
		var  pos = _rt.localPosition;
 		pos.Set(Pole2.localPosition.x, pos.y, pos.z);
		_rt.localPosition = pos;

		_OTHER_MARINE.InitializeArena(false);
	}

    /// <summary>
    /// Setting the max also fills the bar and text to that value. The text uses "{0:0}", so 12.6
    /// shows as "13".
    /// </summary>
    public void SetMyHpbarMaxValue(float value)
    {
        _MYHPBAR.maxValue = value;
        SetMyHpbarValue(value);
    }

    public void SetMyHpbarValue(float value)
    {
        _MYHPBAR.value = value;
        SetMyHpText(value);
    }

    public void SetMyHpText(float value)
    {
        _MYHP.text = string.Format("{0:0}", value);
    }

    public void SetOtherHpbarMaxValue(float value)
    {
        _OTHERHPBAR.maxValue = value;
        SetOtherHpbarValue(value);
    }

    public void SetOtherHpbarValue(float value)
    {
        _OTHERHPBAR.value = value;
        SetOtherHpText(value);
    }

    public void SetOtherHpText(float value)
    {
        _OTHERHP.text = string.Format("{0:0}", value);
    }

    public void AutoBattleStart()
    {
        // Auto battle needs the AutoFire skill at level 5 or higher. Below that, a toast names the
        // localized skill and AUTO_BATTLE is left unchanged.
        LDBSkill skill_cache = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire];
        if(skill_cache._LEVEL < 5)
        {
            GlobalVariables.ShowToastMessage(string.Format(LeanLocalization.GetTranslationText("DenyAutoArena"), LeanLocalization.GetTranslationText(skill_cache._NAME)), 1f);
            return;
        }
        
        // Swaps the AutoOn and AutoOff elements in the Arena view so that only the opposite toggle
        // is shown.
        UIManager.HideUiElement("AutoOn", "Arena");
        AUTO_BATTLE = true;
        UIManager.ShowUiElement("AutoOff", "Arena");
    }

    public void AutoBattleStop()
    {
        UIManager.HideUiElement("AutoOff", "Arena");
        AUTO_BATTLE = false;
        UIManager.ShowUiElement("AutoOn", "Arena");        
    }


	/// <summary>
	/// Awake assigns this, so it holds the most recently awakened manager.
	/// </summary>
	public static ArenaManager 	Instance;
	private static UnityAction 	tw, tx;
    
}
