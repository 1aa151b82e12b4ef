/*
 * Fills one player leaderboard row. The grade label comes from the score via
 * GlobalVariables.GetBorGrade, while the number in the score text is the power value, so the score
 * itself is never displayed.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankPlayerItem : MonoBehaviour
{
    public Text _TXT_RANK;
    public Text _TXT_NAME;
    public Text _TXT_LEVEL;
    public Text _TXT_BOR;
    public Text _TXT_SCORE;
    public Image _BOARD;

    public void Initialize(string rank, string name, int level, int score, int power, bool self = false)
    {
        _TXT_RANK.text = string.Format("{0}", rank);

        _TXT_NAME.text  = name;
        _TXT_LEVEL.text = string.Format("Lv {0}", level);
        var grade = GlobalVariables.GetBorGrade(score);
        _TXT_BOR.text = LeanLocalization.GetTranslationText("Msg-Rank" + grade);
        _TXT_SCORE.text = string.Format("{0:#,##0}", power);

        // Only the player's own row is tinted green; other rows keep whatever color the board
        // already has.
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
