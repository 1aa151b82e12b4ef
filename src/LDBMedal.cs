/*
 * Medal asset holding display data, price, unlock level and the stat bonuses it grants, plus owned
 * counts for the player and another holder. Each setter or incrementer caps its count at the
 * caller-supplied maximum. Only the incrementer reports whether the cap was hit.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "LDBMedal", menuName = "Local DB/Medal", order = 5)]
public class LDBMedal : ScriptableObject
{
    [Header("-- Name --")]
    public string _NAME;

    [Header("-- Image --")]
    public Sprite _IMAGE;

    [Header("-- Acqu Value --")]
    public float _ACQ_VALUE;

    [Header("-- Count --")]
    public int _HAVE_COUNT;

    [Header("-- Other Count --")]
    public int _OTHER_HAVE_COUNT;

    [Header("-- Require --")]
    public int _REQUIRE_LEVEL;

    [Header("-- Price --")]
    public int _PRICE_MINERAL;
    public int _PRICE_GAS;

    [Header("-- Added Value--")]
    public AddedValue _ADDEDVALUE;

    [Header("-- Added Percent--")]
    public AddedPercent _ADDEDPERCENT;

    public void setHaveCount(int count, int max_count)
    {
        // Only the upper bound is enforced, so a negative count is stored as given.
        _HAVE_COUNT = count;
        if (_HAVE_COUNT > max_count)
        {
            _HAVE_COUNT = max_count;
        }
    }

    public bool incHaveCount(int count, int max_count)
    {
        // Returns true only when the sum exceeds the cap: with 7 owned, adding 3 with a max of 10
        // gives 10 and false, while 8 plus 3 is clamped to 10 and returns true.
        _HAVE_COUNT += count;
        if (_HAVE_COUNT > max_count)
        {
            _HAVE_COUNT = max_count;
            return true; // 인덱스 갱신 요청
        }

        return false;
    }

    public void setOtherHaveCount(int count, int max_count)
    {
        // Same cap rule as setHaveCount, applied to the other holder's count.
        _OTHER_HAVE_COUNT = count;
        if (_OTHER_HAVE_COUNT > max_count)
        {
            _OTHER_HAVE_COUNT = max_count;
        }
    }
}
