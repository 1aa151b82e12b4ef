/*
 * Keeps the GrenadeItem rows under this transform. Populate clones the prefab as a new last child,
 * initializes it and records it. Clear destroys every recorded row and empties the list, so a
 * refresh is Clear followed by one Populate per entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GrenadeList : MonoBehaviour
{
	public GrenadeItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<GrenadeItem> ListItems = new List<GrenadeItem>();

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
			GrenadeItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(string name, Grenade grenade, bool show)
	{
        GrenadeItem item = Instantiate<GrenadeItem>(prefab, this.transform);
		item.Initialize(name, grenade, show);
		ListItems.Add(item);
	}
}
