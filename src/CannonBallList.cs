/*
 * Keeps the CannonBallItem rows under this transform. Populate clones the prefab as a new last
 * child, initializes it and records it. Clear destroys every recorded row and empties the list, so
 * a refresh is Clear followed by one Populate per entry, in display order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CannonBallList : MonoBehaviour
{
	public CannonBallItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<CannonBallItem> ListItems = new List<CannonBallItem>();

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
			CannonBallItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(string name, CannonBall cannonBall, bool show)
	{
        CannonBallItem item = Instantiate<CannonBallItem>(prefab, this.transform);
		item.Initialize(name, cannonBall, show);
		ListItems.Add(item);
	}
}
