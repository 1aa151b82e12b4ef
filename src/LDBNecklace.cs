/*
 * Necklace data: a name and sprite, a required rank, a price in mineral and gas, and the
 * AddedValue and AddedPercent bonuses it carries.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBNecklace", menuName = "Local DB/Necklace", order = 3)]
public class LDBNecklace : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;

    [Header("-- Image --")]
    public Sprite _IMAGE;

    [Header("-- Require --")]
    public int _REQUIRE_RANK;

    [Header("-- Price --")]
    public int _PRICE_MINERAL;
    public int _PRICE_GAS;

    [Header("-- Added Value--")]
    public AddedValue _ADDEDVALUE;

    [Header("-- Added Percent--")]
    public AddedPercent _ADDEDPERCENT;
}
