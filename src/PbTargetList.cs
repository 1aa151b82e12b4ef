/*
 * Keeps the shop rows of one list screen for target customs. Populate adds a row from the prefab
 * under this object and initialises it with its owner, data and show flag; PopulateEmpty adds a
 * row with no data. Clear destroys every row and then empties ListItems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbTargetList : MonoBehaviour
{
    public PbTargetItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<PbTargetItem> ListItems = new List<PbTargetItem>();

    void Start()
    {
    }

    void Update()
    {
    }

    public void Clear()
    {
        for (int i = 0; i < ListItems.Count; i++)
        {
            PbTargetItem item = ListItems[i];
            // Unity's null check also skips rows whose objects were already destroyed.
            if (item != null)
            {
                GameObject.Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBTarget parent, LDBCustomTarget ldbCustomTarget, bool show)
    {
        PbTargetItem item = Instantiate(prefab, this.transform);
        item.Initialize(parent, ldbCustomTarget, show);
        ListItems.Add(item);
    }

    public void PopulateEmpty()
    {
        PbTargetItem item = Instantiate(prefab, this.transform);
        item.Initialize();
        ListItems.Add(item);
    }
}
