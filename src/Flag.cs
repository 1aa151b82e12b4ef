/*
 * Shows one of two flags and keeps its stats in LocalDB current. _FLAGNO chooses between the
 * _FLAG1 and _FLAG2 records and tables for both the sprites and the stat recompute. Initialize
 * must set _FLAGNO before ChangeCustom or ComputeStat are used.
 */
using UnityEngine;
using UnityEngine.UI;

public class Flag : MonoBehaviour
{
    public Image _BODY;
    public Image _FLAG;

    /// <summary>
    /// Stays 0 until Initialize runs, and 0 selects the second flag.
    /// </summary>
    private int _FLAGNO;

    public void Initialize(bool shadow, bool has_flag, int flagno)
    {
        _FLAGNO = flagno;
        if (shadow == false)
        {
            ChangeCustom();
            ComputeStat();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCustom()
    {
        int no_custom = 0;
        LDBCustomFlag ldbCustomFlag = null;

        // Only 1 selects the first flag; 0, 2 or any other value selects the second.
        if (_FLAGNO == 1)
        {
            no_custom = LocalDB.Instance._FLAG1._NO_CUSTOM;
            ldbCustomFlag = LocalDB.Instance._FLAG1CUSTOMS[no_custom];
        }
        else
        {
            no_custom = LocalDB.Instance._FLAG2._NO_CUSTOM;
            ldbCustomFlag = LocalDB.Instance._FLAG2CUSTOMS[no_custom];
        }

        _BODY.sprite = ldbCustomFlag._BODY;
        _FLAG.sprite = ldbCustomFlag._FLAG;
    }

    /// <summary>
    /// Sends the recompute to the same slot that ChangeCustom used, following the same rule on
    /// _FLAGNO.
    /// </summary>
    public void ComputeStat()
    {
        if (_FLAGNO == 1)
        {
            ComputeStat_Flag1();
        }
        else
        {
            ComputeStat_Flag2();
        }
    }

    /// <summary>
    /// Reset, accumulate, compute, in that order, as for the drone. Without the reset, bonuses from
    /// the previous custom would remain.
    /// </summary>
    private void ComputeStat_Flag1()
    {
        LocalDB.Instance._FLAG1.ResetAddedValue();

        LDBCustomFlag customFlag = LocalDB.Instance._FLAG1CUSTOMS[LocalDB.Instance._FLAG1._NO_CUSTOM];
        LocalDB.Instance._FLAG1.Accumulation(customFlag._ADDEDVALUE, customFlag._ADDEDPERCENT);
        LocalDB.Instance._FLAG1.ComputeAddedValue();
    }

    /// <summary>
    /// Same steps as ComputeStat_Flag1, using _FLAG2 and _FLAG2CUSTOMS. A _NO_CUSTOM outside the
    /// table throws.
    /// </summary>
    private void ComputeStat_Flag2()
    {
        LocalDB.Instance._FLAG2.ResetAddedValue();

        LDBCustomFlag customFlag = LocalDB.Instance._FLAG2CUSTOMS[LocalDB.Instance._FLAG2._NO_CUSTOM];
        LocalDB.Instance._FLAG2.Accumulation(customFlag._ADDEDVALUE, customFlag._ADDEDPERCENT);
        LocalDB.Instance._FLAG2.ComputeAddedValue();
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
