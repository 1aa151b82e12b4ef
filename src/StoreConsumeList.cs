/*
 * Keeps the consumable store rows. Populate clones the StoreConsumeItem prefab under this object,
 * passes the item data to Initialize and records it, and Clear destroys each recorded row.
 */
using DoozyUI;
using Lean.Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoreConsumeList : MonoBehaviour
{
    public StoreConsumeItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<StoreConsumeItem> ListItems = new List<StoreConsumeItem>();

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clear()
    {
        for (int i = 0; i < ListItems.Count; ++i)
        {
            var item = ListItems[i];
            Destroy(item.gameObject);
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(ConsumeType consumetype, Sprite sprite, string name, string desc, int quantity, int price)
    {
        // Once it exists, each row runs its own throttled affordability check in Update, so no
        // refresh call is made here.
        var item = Instantiate(prefab, transform);
        item.Initialize(consumetype, sprite, name, desc, quantity, price);
        ListItems.Add(item);
    }
}
