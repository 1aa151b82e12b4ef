/*
 * Lists achievement missions: Initialize adds a row for each LocalDB achievement mission whose
 * GetMissionItem returns an item, passing this component and both records to the list, and Reload
 * clears and rebuilds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionAchive : MonoBehaviour
{
    public MissionAchiveList _MISSIONLIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._MISSION_ACHIVEMENT.Length; i++)
        {
            LDBMission ldbMission = LocalDB.Instance._MISSION_ACHIVEMENT[i];
            LDBMissionItem ldbMissionItem = ldbMission.GetMissionItem();

            // Missions without a current item are left out of the list.
            if (ldbMissionItem != null)
            {
                _MISSIONLIST.Populate(this, ldbMission, ldbMissionItem);
            }
        }
    }

    public void Release()
    {
        _MISSIONLIST.Clear();
    }

    /// <summary>
    /// Clears before rebuilding so the list reflects the current mission items.
    /// </summary>
    public void Reload()
    {
        _MISSIONLIST.Clear();
        Initialize();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
