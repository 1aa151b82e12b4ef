using DoozyUI;
using UnityEngine;

/// <summary>
/// A chest dropped by a beaten target, holding an amount and its bonus. Picking it (its button
/// calls Pick) pays both in the currency its prefab names, sends a piece of that currency to the
/// counter and removes the chest. While AutoFire runs at a level with _AUTOPICKING, it picks
/// itself.
/// </summary>
public class Chest : MonoBehaviour
{
    // The currency this chest pays: Mineral for MinChest, Gas for GasChest; the prefab sets it.
    public Item _ITEM = Item.Mineral;

    private int _AMOUNT;
    private int _BONUS;
    private bool _PICKED;

    public void Initialize(int amount, int bonus)
    {
        _AMOUNT = amount;
        _BONUS = bonus;
    }

    void Update()
    {
        if (_PICKED)
            return;

        if (GameManager.Instance._SKILLS[(int)SkillType.AutoFire]._DOING)
        {
            LDBSkillItem item = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire].GetSkillItem();

            if (item != null && item._AUTOPICKING)
            {
                Pick();
            }
        }
    }

    /// <summary>
    /// Pays the amount and bonus once, then the chest goes.
    /// </summary>
    public void Pick()
    {
        if (_PICKED)
            return;

        _PICKED = true;

        // The Increase methods only record the earning; RefreshAsset applies it and updates the
        // counters.
        GameObject gob = null;
        if (_ITEM == Item.Gas)
        {
            GameManager.Instance.IncreaseGas(_AMOUNT + _BONUS);
            gob = Resources.Load("Prefabs/Chest/Gas") as GameObject;
        }
        else
        {
            GameManager.Instance.IncreaseMineral(_AMOUNT + _BONUS);
            gob = Resources.Load("Prefabs/Chest/Mineral") as GameObject;
        }
        UIManager.SendGameEvent("RefreshAsset");

        Treasure treasure = Instantiate(gob.GetComponent<Treasure>(), GameManager.Instance.RectTransform);
        treasure.transform.position = transform.position;
        treasure.Initialize((int)_ITEM);

        Destroy(gameObject);
    }
}
