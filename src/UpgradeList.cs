/*
 * Builds the upgrade list by instantiating one UpgradeItem per Populate call as a child of this
 * object and tracking it in ListItems. Clear destroys every tracked item and empties the list, so
 * it should run before repopulating.
 */
using UnityEngine;
using System.Collections.Generic;
using DoozyUI;
using UnityEngine.UI;

public class UpgradeList : MonoBehaviour {

    public UpgradeItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<UpgradeItem> ListItems = new List<UpgradeItem>();

    void Start () {
        
    }
	
	void Update () {
    }

    public void Clear()
    {
        for(int i = 0;i<ListItems.Count;i++)
        {
            UpgradeItem item = ListItems[i];
            Destroy(item.gameObject);
        }

        // Unity's Destroy takes effect at frame end, so the list is emptied here rather than
        // waiting for the objects to go.
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(UpgradeType type, bool have, int index, string name, int level, string effect, int mineral_cost, int gas_cost)
    {
        UpgradeItem uitem = Instantiate (prefab, transform);
        uitem.Initialize(type, have, index, name, level, effect, mineral_cost, gas_cost);
        ListItems.Add(uitem);
    }
}
