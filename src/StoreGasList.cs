/*
 * Manages the gas bundle rows. Populate clones StoreGasItem under this object and initializes it
 * with type, quantity, bonus and price, and Clear destroys every tracked row and empties
 * ListItems.
 */
using DoozyUI;
using Lean.Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoreGasList : MonoBehaviour
{
    public StoreGasItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<StoreGasItem> ListItems = new List<StoreGasItem>();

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
        // RemoveRange over the whole count leaves the list empty, including when it was already
        // empty.
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(int storetype, int quantity, int bonus, int price)
    {
        var item = Instantiate(prefab, transform);
        item.Initialize(storetype, quantity, bonus, price);
        ListItems.Add(item);
    }
}
