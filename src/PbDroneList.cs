/*
 * Keeps the drone rows of a scroll list. Populate and PopulateEmpty each instantiate the prefab as
 * a child of this object and record it in ListItems, and Clear destroys every recorded row and
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PbDroneList : MonoBehaviour
{
    public PbDroneItem prefab;
    public ScrollRect myScrollRect;
    [HideInInspector]
    public List<PbDroneItem> ListItems = new List<PbDroneItem>();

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
            PbDroneItem item = ListItems[i];
            // Rows already destroyed compare equal to null in Unity and are skipped; Destroy takes
            // effect at the end of the frame.
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBDrone parent, LDBCustomDrone ldbCustomDrone, bool show)
    {
        PbDroneItem listItem = Instantiate(prefab, transform);
        listItem.Initialize(parent, ldbCustomDrone, show);
        ListItems.Add(listItem);
    }
    public void PopulateEmpty()
    {
        PbDroneItem listItem = Instantiate(prefab, transform);
        listItem.Initialize();
        ListItems.Add(listItem);
    }
}
