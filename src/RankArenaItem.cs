/*
 * Fills one arena leaderboard row from plain values. The grade label is looked up from the score
 * through GlobalVariables.GetBorGrade and a localization key, and the win/loss line carries a
 * computed win rate.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankArenaItem : MonoBehaviour
{
    public Text _TXT_RANK;
    public Text _TXT_NAME;
    public Text _TXT_LEVEL;
    public Text _TXT_BOR;
    public Text _TXT_WIN;
    public Text _TXT_SCORE;

    public Image _BOARD;

    public void Initialize(string rank, string name, int level, int arena_win, int arena_lose, int score, bool self = false)
    {
        _TXT_RANK.text = string.Format("{0}", rank);

        _TXT_NAME.text = name;
        _TXT_LEVEL.text = string.Format("Lv {0}", level);

        var grade = GlobalVariables.GetBorGrade(score);
        _TXT_BOR.text = LeanLocalization.GetTranslationText("Msg-Rank" + grade);

        // The guard keeps a player with no wins at 0.0% and avoids dividing by zero when both
        // counts are 0. For 3 wins and 1 loss the text reads "W.3 L.1" then "(75.0%)".
        float percentage = 0.0f;
        if (arena_win > 0)
        {
            percentage = arena_win / (float)(arena_win + arena_lose) * 100.0f;
        }
        _TXT_WIN.text = string.Format("W.{0} L.{1}\n({2:#0.0}%)", arena_win, arena_lose, percentage);

        // The thousands format turns 1234567 into "1,234,567".
        _TXT_SCORE.text = string.Format("{0:#,##0}", score);

        if (self == true)
        {
            _BOARD.color = new Color(0, 1, 0);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
