/*
 * Manages the MissionAchiveItem rows under this transform. Populate clones the prefab as the last
 * child and initializes it with one mission step. Clear destroys every recorded row and empties
 * the list, so rebuilding is Clear followed by Populate per step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MissionAchiveList : MonoBehaviour
{
	public MissionAchiveItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<MissionAchiveItem> ListItems = new List<MissionAchiveItem>();

    void Start()
    {

	}

    void Update()
    {
        
	}
	public void Clear()
	{
		for (int i = 0;i < ListItems.Count;i++)
		{
			MissionAchiveItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(MissionAchive parent, LDBMission ldbMission, LDBMissionItem ldbMissionItem)
	{
        MissionAchiveItem item = Instantiate<MissionAchiveItem>(prefab, this.transform);
		item.Initialize(parent, ldbMission, ldbMissionItem);
		ListItems.Add(item);
	}
}
