/*
 * Store entry for a consumable: its ConsumeType, name and goods image, the quantity granted and a
 * price in gas, tagged with a StoreType.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "LDBStoreConsume", menuName = "Local DB/StoreConsume", order = 9)]
public class LDBStoreConsume : ScriptableObject
{
    [Header("-- Consume Type --")]
    public ConsumeType _CONSUMETYPE;

    [Header("-- Name --")]
    public string _NAME;

    [Header("-- Image of Goods --")]
    public Sprite _IMAGE;

    [Header("-- Quantity --")]
    public int _QUANTITY;

    [Header("-- Price --")]
    public int _PRICE_GAS;

    /// <summary>
    /// New assets default to StoreType.Consume.
    /// </summary>
    [Header("-- Store Type --")]
    public StoreType _STORETYPE = StoreType.Consume;
}
