/*
 * Manages the PbBulletItem rows under this transform. Populate clones the prefab as the last child
 * for one bullet entry. PopulateEmpty adds a coming-soon placeholder. Clear destroys every
 * recorded row and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PbBulletList : MonoBehaviour
{
	public PbBulletItem	prefab;
	public ScrollRect       myScrollRect;
	[HideInInspector]
	public List<PbBulletItem> ListItems = new List<PbBulletItem>();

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
			PbBulletItem item = ListItems[i];
			// A row whose object is already destroyed compares equal to null in Unity and is
			// skipped.
			if(item != null)
			{
				Destroy(item.gameObject);
			}
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(PBBullet parent, LDBCustomBullet ldbCustomBullet, bool show)
	{
        PbBulletItem item = Instantiate<PbBulletItem>(prefab, this.transform);
		item.Initialize(parent, ldbCustomBullet, show);
		ListItems.Add(item);
	}
	public void PopulateEmpty()
	{
		PbBulletItem item = Instantiate<PbBulletItem>(prefab, this.transform);
		item.Initialize();
		ListItems.Add(item);
	}
}
