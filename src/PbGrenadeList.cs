/*
 * Keeps the grenade rows of a scroll list. Populate and PopulateEmpty each instantiate the prefab
 * under this object and record it in ListItems, and Clear destroys every recorded row and empties
 * the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PbGrenadeList : MonoBehaviour
{
    public PbGrenadeItem prefab;
    public ScrollRect myScrollRect;
    [HideInInspector]
    public List<PbGrenadeItem> ListItems = new List<PbGrenadeItem>();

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
            PbGrenadeItem item = ListItems[i];
            // Rows already destroyed compare equal to null in Unity and are skipped; Destroy
            // itself takes effect at the end of the frame.
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBGrenade parent, LDBCustomGrenade ldbCustomGrenade, bool show)
    {
        PbGrenadeItem listItem = Instantiate(prefab, transform);
        listItem.Initialize(parent, ldbCustomGrenade, show);
        ListItems.Add(listItem);
    }
    public void PopulateEmpty()
    {
        PbGrenadeItem listItem = Instantiate(prefab, transform);
        listItem.Initialize();
        ListItems.Add(listItem);
    }
}
