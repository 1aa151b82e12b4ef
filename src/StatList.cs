/*
 * Shows label/value pairs as StatItem rows cloned from the prefab under this object; ListItems
 * tracks them so Clear can destroy every row before a new set is populated.
 */
using DoozyUI;
using Lean.Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StatList : MonoBehaviour
{
    public StatItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<StatItem> ListItems = new List<StatItem>();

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
        // Destroy takes effect at the end of the frame, but the list is emptied at once, so rows
        // added later this frame are the only ones tracked.
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(string label, string value)
    {
        var item = Instantiate(prefab, transform);
        item.Initialize(label, value);
        ListItems.Add(item);
    }
}
