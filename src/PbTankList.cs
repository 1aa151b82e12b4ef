/*
 * Keeps the shop rows of one list screen for tank customs. Populate adds a row from the prefab
 * under this object and initialises it with its owner, data and show flag; PopulateEmpty adds a
 * row with no data. Clear destroys every row and then empties ListItems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbTankList : MonoBehaviour
{
    public PbTankItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<PbTankItem> ListItems = new List<PbTankItem>();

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
            PbTankItem item = ListItems[i];
            // Unity's null check also skips rows whose objects were already destroyed.
            if (item != null)
            {
                GameObject.Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBTank parent, LDBCustomTank ldbCustomTank, bool show)
    {
        PbTankItem item = Instantiate(prefab, this.transform);
        item.Initialize(parent, ldbCustomTank, show);
        ListItems.Add(item);
    }

    public void PopulateEmpty()
    {
        PbTankItem item = Instantiate(prefab, this.transform);
        item.Initialize();
        ListItems.Add(item);
    }
}
