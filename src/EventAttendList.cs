/*
 * Manages the EventAttendItem rows under this transform. Populate clones the prefab as the last
 * child, initializes it with the attendance entry and records it. Clear destroys every recorded
 * row and empties the list, so rebuilding is Clear followed by one Populate per day.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EventAttendList : MonoBehaviour
{
	public EventAttendItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<EventAttendItem> ListItems = new List<EventAttendItem>();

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
			EventAttendItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(int times, LDBEventAttend ldbEventAttend, bool claimed, bool showBtn)
	{
        EventAttendItem item = Instantiate<EventAttendItem>(prefab, this.transform);
		item.Initialize(times, ldbEventAttend, claimed, showBtn);
		ListItems.Add(item);
	}
}
