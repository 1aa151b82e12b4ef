/*
 * Manages the MissionDailyItem rows under this transform. Populate clones the prefab as the last
 * child and initializes it with one daily mission. Clear destroys every recorded row and empties
 * the list, so rebuilding is Clear followed by Populate per mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MissionDailyList : MonoBehaviour
{
	public MissionDailyItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<MissionDailyItem> ListItems = new List<MissionDailyItem>();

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
			MissionDailyItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(MissionDaily parent, LDBMission ldbMission, LDBMissionItem ldbMissionItem)
	{
        MissionDailyItem item = Instantiate<MissionDailyItem>(prefab, this.transform);
		item.Initialize(parent, ldbMission, ldbMissionItem);
		ListItems.Add(item);
	}
}
