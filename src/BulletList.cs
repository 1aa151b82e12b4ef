/*
 * Keeps a list of BulletItem rows. Populate clones prefab under this object, initializes it and
 * records it in ListItems. Clear destroys every recorded row's GameObject and then empties the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BulletList : MonoBehaviour
{
	public BulletItem prefab;
	public ScrollRect myScrollRect;
	
	[HideInInspector]
	public List<BulletItem> ListItems = new List<BulletItem>();

	void Start ()
	{

	}
	
	void Update ()
	{

	}

	public void Clear()
	{
		for(int i=0;i<ListItems.Count;i++)
		{
			BulletItem item = ListItems[i];
			Destroy(item.gameObject);
		}

		ListItems.RemoveRange(0, ListItems.Count);
	}

	public void Populate(string name, Bullet bullet, bool show)
	{
		BulletItem item = Instantiate(prefab, this.transform);
		item.Initialize(name, bullet, show);

		ListItems.Add(item);
	}
}
