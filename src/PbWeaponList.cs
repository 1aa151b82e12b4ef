/*
 * Keeps the shop rows of one list screen for weapon customs. Populate adds a row from the prefab
 * under this object and initialises it with its owner, data and show flag; PopulateEmpty adds a
 * row with no data. Clear destroys every row and then empties ListItems.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PbWeaponList : MonoBehaviour
{
    public PbWeaponItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<PbWeaponItem> ListItems = new List<PbWeaponItem>();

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
            PbWeaponItem item = ListItems[i];
            // Unity's null check also skips rows whose objects were already destroyed.
            if (item != null)
            {
                GameObject.Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBWeapon parent, LDBCustomWeapon ldbCustomWeapon, bool show)
    {
        PbWeaponItem item = Instantiate(prefab, this.transform);
        item.Initialize(parent, ldbCustomWeapon, show);
        ListItems.Add(item);
    }
    public void PopulateEmpty()
    {
        PbWeaponItem item = Instantiate(prefab, this.transform);
        item.Initialize();
        ListItems.Add(item);
    }
}
