/*
 * Keeps the second flag's rows in a scroll list. Populate and PopulateEmpty each instantiate the
 * prefab under this object and record it in ListItems, and Clear destroys every recorded row and
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PbFlag2List : MonoBehaviour
{
    public PbFlag2Item prefab;
    public ScrollRect myScrollRect;
    [HideInInspector]
    public List<PbFlag2Item> ListItems = new List<PbFlag2Item>();

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clear()
    {
        for (int i = 0; i < ListItems.Count; i++)
        {
            PbFlag2Item item = ListItems[i];
            // Destroyed rows compare equal to null in Unity and are skipped; Destroy completes at
            // the end of the frame.
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBFlag2 parent, LDBCustomFlag ldbCustomFlag, bool show)
    {
        PbFlag2Item listItem = Instantiate(prefab, transform);
        listItem.Initialize(parent, ldbCustomFlag, show);
        ListItems.Add(listItem);
    }
    public void PopulateEmpty()
    {
        PbFlag2Item listItem = Instantiate(prefab, transform);
        listItem.Initialize();
        ListItems.Add(listItem);
    }
}
