/*
 * Runs the two paid medal draws. Update checks every half second whether the player can pay the
 * mineral or gas price and dims the matching button; NomalDrawing and AdvancedDrawing reset the
 * three MedalBoards, pay and send a request; the Delegation handlers subscribed in Awake take the
 * three drawn medals from the reply, raise their owned counts and hand each to a board with its
 * reward. The normal draw rewards minerals and the advanced draw rewards gas.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalLottery : MonoBehaviour
{
    public Text _TXT_NORMAL_DRAWING_COST, _TXT_ADVANCED_DRAWING_COST;

    public Image _BTN_FILTER1, _BTN_FILTER2;

    public MedalBoard _MEDALBOARD1, _MEDALBOARD2, _MEDALBOARD3;

    /// <summary>
    /// Both prices are overwritten from LocalDB in Awake before any frame runs.
    /// </summary>
    int _MEDAL_NORMAL_DRAWING_COST = 99999999;
    int _MEDAL_ADVANCED_DRAWING_COST = 99999999;

    /// <summary>
    /// Time from which Update may check affordability again; starting at 0 makes the first frame
    /// check at once.
    /// </summary>
    float _TIME;
    float _DELAY = 0.5f;

    /// <summary>
    /// Results of the last affordability check, read by the draw buttons on click.
    /// </summary>
    bool _possible1 = false, _possible2 = false;

    void Awake()
    {
        _MEDAL_NORMAL_DRAWING_COST = LocalDB.Instance._MEDAL_NORMAL_DRAWING_COST;
        _MEDAL_ADVANCED_DRAWING_COST = LocalDB.Instance._MEDAL_ADVANCED_DRAWING_COST;

        // "#,##0" adds group separators, so 12500 shows as "12,500" under a culture that uses
        // commas.
        _TXT_NORMAL_DRAWING_COST.text = string.Format("{0:#,##0}", _MEDAL_NORMAL_DRAWING_COST);
        _TXT_ADVANCED_DRAWING_COST.text = string.Format("{0:#,##0}", _MEDAL_ADVANCED_DRAWING_COST);

        // The handlers are added in Awake and removed in OnDestroy.
        Delegation.Get().OnNORMALDRAWING += OnNORMALDRAWING;
        Delegation.Get().OnADVANCEDDRAWING += OnADVANCEDDRAWING;
    }

    void OnDestroy()
    {
        Delegation.Get().OnNORMALDRAWING -= OnNORMALDRAWING;
        Delegation.Get().OnADVANCEDDRAWING -= OnADVANCEDDRAWING;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // deltaTime stays negative until _TIME is reached, so the check runs at most once per
        // _DELAY; a check at 3.2 s sets _TIME to 3.7 s and frames before that return here.
        float deltaTime = Time.time - _TIME;

        if (deltaTime < 0)
            return; // _DELAY sec

        Color color1 = _BTN_FILTER1.color;
        Color color2 = _BTN_FILTER2.color;

        _TIME = Time.time + _DELAY;

        if (GameManager.Instance.PayableForMineral(_MEDAL_NORMAL_DRAWING_COST))
        {
            _possible1 = true;
            // Alpha 0 hides the filter over an affordable button; 0.5 leaves it half covering a
            // button that is not.
            color1.a = 0;
        }
        else
        {
            _possible1 = false;
            color1.a = 0.5f;
        }

        _BTN_FILTER1.color = color1;

        if (GameManager.Instance.PayableForGas(_MEDAL_ADVANCED_DRAWING_COST))
        {
            _possible2 = true;
            color2.a = 0;
        }
        else
        {
            _possible2 = false;
            color2.a = 0.5f;
        }

        _BTN_FILTER2.color = color2;
    }

    /// <summary>
    /// Clicking while unaffordable opens the shop prompt and leaves the boards as they are.
    /// </summary>
    public void NomalDrawing()
    {
        // The flag can be up to half a second old; PayForMineral below still decides whether the
        // draw happens.
        if (!_possible1)
        {
            GlobalVariables.ShowMeTheMoney();
            return;
        }

        // Boards go back to Idle before paying, so they are cleared even if the payment then
        // fails.
        _MEDALBOARD1.Ready();
        _MEDALBOARD2.Ready();
        _MEDALBOARD3.Ready();

        // Only a successful payment counts the draw and sends the request; the three results come
        // back later through OnNORMALDRAWING.
        if (GameManager.Instance.PayForMineral(_MEDAL_NORMAL_DRAWING_COST))
        {
            // Counted when the payment succeeds, before any reply arrives.
            LocalDB.Instance._ANALYSIS._NORMAL_DRAWING++;
            NORMALDRAWING req = new NORMALDRAWING();
            // The request carries the price just paid, in minerals only.
            req.mineral = _MEDAL_NORMAL_DRAWING_COST;
            req.gas = 0;

            HttpProcess.Get().Request(req, "https://game-server.example:843/api", true); // http 패킷 발송
        }
    }

    /// <summary>
    /// Gas-priced counterpart of NomalDrawing with the same steps: shop prompt when unaffordable,
    /// reset all three boards, pay in gas, count the draw and send an ADVANCEDDRAWING request whose
    /// gas field holds the price.
    /// </summary>
    public void AdvancedDrawing()
    {
        if (!_possible2)
        {
            GlobalVariables.ShowMeTheMoney();
            return;
        }

        _MEDALBOARD1.Ready();
        _MEDALBOARD2.Ready();
        _MEDALBOARD3.Ready();

        if (GameManager.Instance.PayForGas(_MEDAL_ADVANCED_DRAWING_COST))
        {
            LocalDB.Instance._ANALYSIS._ADVANCED_DRAWING++;
            ADVANCEDDRAWING req = new ADVANCEDDRAWING();
            req.mineral = 0;
            req.gas = _MEDAL_ADVANCED_DRAWING_COST;

            HttpProcess.Get().Request(req, "https://game-server.example:843/api", true); // http 패킷 발송
        }
    }

    /// <summary>
    /// Handles the normal draw reply; on an error reply nothing changes and the boards stay Idle.
    /// Each of the three results is a grade string and a medal number; incHaveCount adds one up to
    /// that grade's cap, and only a true return gives 1000, 5000 or 10000 minerals, otherwise the
    /// board shows the medal with 0 and pays nothing.
    /// </summary>
    void OnNORMALDRAWING(NORMALDRAWING tr)
    {
        if (tr.noError)
        {
            string grade;
            int no;
            int reward = 0;
            LDBMedal ldbMedal = null;

            grade = tr.grade1;
            no = tr.no1;
            if (grade.Equals("bronze"))
            {
                // no - 1 turns the reply's 1-based number into an array index: "silver" with no 3
                // would pick _MEDAL_SILVER[2].
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 1000;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 5000;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 10000;
            }

            // Boards are found by tag on each reply, not through the _MEDALBOARD fields.
            MedalBoard medalBoard = GameObject.FindGameObjectWithTag("MedalBoard1").GetComponent<MedalBoard>();
            // The board credits the reward after its one-second wait, so GameManager is not
            // updated in this handler.
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Mineral, reward); // 0 mineral, 1 gas

            grade = tr.grade2;
            no = tr.no2;
            // reward is reset for each board; otherwise a medal that was already at maximum would
            // inherit the previous board's reward.
            reward = 0;
            if (grade.Equals("bronze"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 1000;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 5000;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 10000;
            }

            medalBoard = GameObject.FindGameObjectWithTag("MedalBoard2").GetComponent<MedalBoard>();
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Mineral, reward); // 0 mineral, 1 gas

            // Third result, same steps, shown on the board tagged MedalBoard3.
            grade = tr.grade3;
            no = tr.no3;
            reward = 0;
            if (grade.Equals("bronze"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 1000;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 5000;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 10000;
            }

            medalBoard = GameObject.FindGameObjectWithTag("MedalBoard3").GetComponent<MedalBoard>();
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Mineral, reward); // 0 mineral, 1 gas

            // The runtime counter rises once per successful reply, not once per medal.
            LocalDB.Instance._RUNTIME.IncreaseNormalDrawing(1);
        }
    }

    /// <summary>
    /// Reply handler for the gas draw, with the same flow as OnNORMALDRAWING except that rewards
    /// are 10, 50 or 100 gas for bronze, silver or gold; a medal already at its cap shows with 0.
    /// </summary>
    void OnADVANCEDDRAWING(ADVANCEDDRAWING tr)
    {
        if (tr.noError)
        {
            string grade;
            int no;
            int reward = 0;
            LDBMedal ldbMedal = null;

            grade = tr.grade1;
            no = tr.no1;
            if (grade.Equals("bronze"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 10;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 50;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 100;
            }

            MedalBoard medalBoard = GameObject.FindGameObjectWithTag("MedalBoard1").GetComponent<MedalBoard>();
            // Item.Gas makes the board spawn gas chests and call IncreaseGas after its wait.
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Gas, reward); // 0 mineral, 1 gas

            grade = tr.grade2;
            no = tr.no2;
            // Reset for each board, as in the normal draw, so a capped medal shows 0.
            reward = 0;
            if (grade.Equals("bronze"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 10;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 50;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 100;
            }

            medalBoard = GameObject.FindGameObjectWithTag("MedalBoard2").GetComponent<MedalBoard>();
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Gas, reward); // 0 mineral, 1 gas

            grade = tr.grade3;
            no = tr.no3;
            reward = 0;
            if (grade.Equals("bronze"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_BRONZE[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_BRONZE_MAXCOUNT))
                    reward = 10;
            }
            else if (grade.Equals("silver"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_SILVER[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_SILVER_MAXCOUNT))
                    reward = 50;
            }
            else if (grade.Equals("gold"))
            {
                ldbMedal = LocalDB.Instance._MEDAL_GOLD[no - 1];
                if (ldbMedal.incHaveCount(1, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT))
                    reward = 100;
            }

            medalBoard = GameObject.FindGameObjectWithTag("MedalBoard3").GetComponent<MedalBoard>();
            medalBoard.ChangeBoard(ldbMedal._NAME, ldbMedal._IMAGE, (int)Item.Gas, reward); // 0 mineral, 1 gas

            // Counted once per successful reply.
            LocalDB.Instance._RUNTIME.IncreaseAdvancedDrawing(1);
        }
    }
}
