/*
 * Asset for one store package entry: its package type, name, goods image and integer cash price,
 * set in the Inspector.
 */
using UnityEngine;
using DB;
using System;

[CreateAssetMenu(fileName = "LDBStorePackage", menuName = "Local DB/StorePackage", order = 9)]
public class LDBStorePackage : ScriptableObject
{
    [Header("-- Package Type --")]
    public PackageType _PACKAGETYPE;
    
    [Header("-- Name --")]
    public string _NAME;
    [Header("-- Image of Goods --")]
    public Sprite _IMAGE;


    [Header("-- Price --")]
    public int _PRICE_CASH;

    [Header("-- Store Type --")]
    public StoreType _STORETYPE = StoreType.Package;
}
