/*
 * Builds the attendance list: the streak label is filled on Start, and Initialize adds one row per
 * non-null LocalDB entry with its day number and state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lean.Localization;

public class EventAttend : MonoBehaviour
{
    public EventAttendList _EVENTATTENDLIST;
    public Text _TXT_INAROW;

    // Start is called before the first frame update
    void Start()
    {
        // The translated "Inarow" text must contain a {0} placeholder, which receives the streak
        // count.
        _TXT_INAROW.text = string.Format( LeanLocalization.GetTranslationText("Inarow") , LocalDB.Instance._EVENT_ATTEND_INAROW);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Row i is day i+1. With _EVENT_ATTEND_TIMES 3 and _EVENT_ATTEND_RECEIVE 0: days 1–2 are
    /// complete, day 3 is not complete but is marked last, and days 4 and later are neither. With
    /// RECEIVE 1, day 3 is complete and not last.
    /// </summary>
    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._EVENT_ATTENDS.Length; i++)
        {
            LDBEventAttend item = LocalDB.Instance._EVENT_ATTENDS[i];

            // A null entry is skipped, but later rows keep their own i+1 day numbers.
            if (item != null)
            {
                bool comp = true;
                bool last = false;
                if (LocalDB.Instance._EVENT_ATTEND_TIMES < i + 1)
                {
                    comp = false;
                }
                else
                {
                    if (LocalDB.Instance._EVENT_ATTEND_TIMES == i + 1)
                    {
                        comp = LocalDB.Instance._EVENT_ATTEND_RECEIVE == 1;
                        last = !comp;
                    }
                    else
                    {
                        comp = true;
                    }
                }

                _EVENTATTENDLIST.Populate(i + 1, item, comp, last);
            }
        }
    }

    /// <summary>
    /// Clears the rows added by Initialize.
    /// </summary>
    public void Release()
    {
        _EVENTATTENDLIST.Clear();
    }
}
