/*
 * Manages the MailMailItem rows under this transform. Populate clones the prefab as the last child
 * and fills it from one mail's fields. PopulateEmpty adds a placeholder row. Clear destroys every
 * recorded row and empties the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MailMailList : MonoBehaviour
{
	public MailMailItem	prefab;
	public ScrollRect       myScrollRect;

	
	[HideInInspector]
	public List<MailMailItem> ListItems = new List<MailMailItem>();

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
			MailMailItem item = ListItems[i];
			Destroy(item.gameObject);
		}
		ListItems.RemoveRange(0 , ListItems.Count);
	}
	public void Populate(MailMail parent, string mail_id, int type, string regdate, string reward_item, int reward_count)
	{
        MailMailItem item = Instantiate<MailMailItem>(prefab, this.transform);
		item.Initialize(parent, mail_id, type, regdate, reward_item, reward_count);
		ListItems.Add(item);
	}
	/// <summary>
	/// Builds the row with the parameterless Initialize, which stores no mail id or parent.
	/// </summary>
	public void PopulateEmpty()
	{
		MailMailItem item = Instantiate<MailMailItem>(prefab, this.transform);
		item.Initialize();
		ListItems.Add(item);
	}

}
