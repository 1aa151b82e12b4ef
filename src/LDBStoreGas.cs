/*
 * Store entry selling gas: a StoreType, a quantity with a bonus amount, and a cash price.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBStoreGas", menuName = "Local DB/StoreGas", order = 9)]
public class LDBStoreGas : ScriptableObject
{
    [Header("-- Store Type --")]
    public StoreType _STORETYPE;

    [Header("-- Quantity --")]
    public int _QUANTITY;
    public int _BONUS;

    [Header("-- Price --")]
    public int _PRICE_CASH;
}
