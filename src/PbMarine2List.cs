/*
 * Keeps the shop rows of one list screen for Marine2 customs. Populate adds a row from the prefab
 * under this object and initialises it with its owner, data and show flag; PopulateEmpty adds a
 * row with no data. Clear destroys every row and then empties ListItems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbMarine2List : MonoBehaviour
{
    public PbMarine2Item prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<PbMarine2Item> ListItems = new List<PbMarine2Item>();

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
            PbMarine2Item item = ListItems[i];
            // Unity's null check also skips rows whose objects were already destroyed.
            if (item != null)
            {
                GameObject.Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBMarine2 parent, LDBCustomMarine2 ldbCustomMarine2, bool show)
    {
        PbMarine2Item item = Instantiate(prefab, this.transform);
        item.Initialize(parent, ldbCustomMarine2, show);
        ListItems.Add(item);
    }

    public void PopulateEmpty()
    {
        PbMarine2Item item = Instantiate(prefab, this.transform);
        item.Initialize();
        ListItems.Add(item);
    }
}
