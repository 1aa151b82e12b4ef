/*
 * Keeps the cannonball rows of a scroll list. Populate and PopulateEmpty each instantiate the
 * prefab under this object and record it in ListItems, and Clear destroys every recorded row and
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PbCannonBallList : MonoBehaviour
{
    public PbCannonBallItem prefab;
    public ScrollRect myScrollRect;
    [HideInInspector]
    public List<PbCannonBallItem> ListItems = new List<PbCannonBallItem>();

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
            PbCannonBallItem item = ListItems[i];
            // Entries already destroyed compare equal to null in Unity and are skipped; Destroy
            // itself takes effect at the end of the frame.
            if (item != null)
            {
                Destroy(item.gameObject);
            }
        }
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(PBCannonBall parent, LDBCustomCannonBall ldbCustomCannonBall, bool show)
    {
        PbCannonBallItem listItem = Instantiate(prefab, transform);
        listItem.Initialize(parent, ldbCustomCannonBall, show);
        ListItems.Add(listItem);
    }
    public void PopulateEmpty()
    {
        PbCannonBallItem listItem = Instantiate(prefab, transform);
        listItem.Initialize();
        ListItems.Add(listItem);
    }
}
