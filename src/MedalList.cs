/*
 * Keeps the MedalItem rows under this transform. Populate clones the prefab as a new last child,
 * hands it the display strings and sprite, and records it. Clear destroys every recorded row and
 * empties the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MedalList : MonoBehaviour
{
	public MedalItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<MedalItem> ListItems = new List<MedalItem>();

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
			MedalItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(string name, string attr, string value, string count, Sprite sprite)
	{
        MedalItem item = Instantiate<MedalItem>(prefab, this.transform);
		item.Initialize(name, attr, value, count, sprite);
		ListItems.Add(item);
	}
}
