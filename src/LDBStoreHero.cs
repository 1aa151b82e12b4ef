/*
 * Asset for one hero store entry: its store hero type, name, goods image and integer gas price,
 * all set in the Inspector.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBStoreHero", menuName = "Local DB/StoreHero", order = 9)]
public class LDBStoreHero : ScriptableObject
{
    [Header("-- Store Type --")]
    public StoreHeroType _STOREHEROTYPE;

    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Image of Goods --")]
    public Sprite _IMAGE;

    [Header("-- Price --")]
    public int _PRICE_GAS;

    
}
