/*
 * Level-up cost tables for units, ammo, guard stats and skills, built by the private constructor
 * from one growth formula. In the formula, the level j is the array index plus 2. Every array is
 * filled, but the scalar gas fields at the top are left at their serialized values. Several tables
 * share identical numbers because they copy an earlier result.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBLevelupCost", menuName = "Local DB/LevelupCost", order = 7)]
public class LDBLevelupCost : ScriptableObject
{
    // 강화 재료비
    public int _BULLET_GAS;
    /// <summary>
    /// Single per-type gas costs with no level table, and the constructor never writes them.
    /// </summary>
    public int _GRENADE_GAS;
    public int _CANNONBALL_GAS;
    public int _TARGET_HP_GAS; // 수호진이 가지는 능력치는 별개 입니다.
    public int _TARGET_MINERAL_GAS; // 수호진이 가지는 능력치는 별개 입니다.

    // 해병
    public int[] _MARINE_MINERAL = new int[100];
    /// <summary>
    /// Entry i holds the cost of reaching level i + 2, matching j in the constructor, and the loop
    /// fills all 100 slots.
    /// </summary>
    public int[] _MARINE_GAS = new int[100];

    // 해병 진
    public int[] _MARINE2_MINERAL = new int[100];
    public int[] _MARINE2_GAS = new int[100];

    // 탱크
    public int[] _TANK_MINERAL = new int[100];
    public int[] _TANK_GAS = new int[100];

    // 드론
    public int[] _DRONE_MINERAL = new int[100];
    public int[] _DRONE_GAS = new int[100];

    // 구호진1
    public int[] _FLAG1_MINERAL = new int[100];
    public int[] _FLAG1_GAS = new int[100];

    // 구호진2
    public int[] _FLAG2_MINERAL = new int[100];
    public int[] _FLAG2_GAS = new int[100];

    // 총알
    public int[] _BULLET_MINERAL = new int[100];

    // 수류탄
    public int[] _GRENADE_MINERAL = new int[100];

    // 장갑탄
    public int[] _CANNONBALL_MINERAL = new int[100];

    // 수호진 생명력
    public int[] _TARGET_HP_MINERAL = new int[100];

    // 수호진 광물
    public int[] _TARGET_MINERAL_MINERAL = new int[100];

    // 증기팩
    public int[] _SKILL_STEAMPACK_MINERAL = new int[30];
    /// <summary>
    /// Skill tables have 30 entries, filled by the second loop.
    /// </summary>
    public int[] _SKILL_STEAMPACK_GAS = new int[30];

    // 드랍쉽
    public int[] _SKILL_DROPSHIP_MINERAL = new int[30];
    public int[] _SKILL_DROPSHIP_GAS = new int[30];

    // 삼연발
    public int[] _SKILL_THREESHOT_MINERAL = new int[30];
    public int[] _SKILL_THREESHOT_GAS = new int[30];

    // 감염
    public int[] _SKILL_INFECTION_MINERAL = new int[30];
    public int[] _SKILL_INFECTION_GAS = new int[30];

    // 착굴
    public int[] _SKILL_DRILLING_MINERAL = new int[30];
    public int[] _SKILL_DRILLING_GAS = new int[30];

    /// <summary>
    /// Runs whenever Unity creates an instance and overwrites the tables. Float results are
    /// truncated toward zero by the int cast.
    /// </summary>
    private LDBLevelupCost()
    {
        // 레벨업 동 가스 계산
        for (int i = 0; i < 100; ++i)
        {
            float coin = 0f;
            float pivot = 0f;
            float ratio = 0f;
            float mineral = 0f;
            float gas = 0f;

            // j / pivot divides an int by a float, so it is float division, for example 2 / 5f =
            // 0.4 rather than 0.
            int j = i + 2; // 레벨

            // 마린
            coin = 10000f; // 기본 지출 코인
            pivot = 5f; // 레벨 추가 지출 계산 변수
            ratio = 0f; // 광물 가스 비율
            // For i = 0, j = 2: 1 * 10000 + 2 * 10000 * 0.4 = 18000. At i = 99, j = 101 this grows
            // to 21,402,000, well inside int range.
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            // Ratio 0 multiplies, so marine gas is always 0.
            gas = mineral * ratio;

            _MARINE_MINERAL[i] = (int)mineral;
            _MARINE_GAS[i] = (int)gas;

            // 마린 진
            coin = 12000f;
            pivot = 5f;
            ratio = 1000f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            // Here ratio is a divisor, for example 21600 / 1000 = 21.6, stored as 21.
            gas = mineral / ratio;

            _MARINE2_MINERAL[i] = (int)mineral;
            _MARINE2_GAS[i] = (int)gas;

            // 탱크
            coin = 15000f;
            pivot = 5f;
            ratio = 1000f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            _TANK_MINERAL[i] = (int)mineral;
            _TANK_GAS[i] = (int)gas;

            // 드론
            coin = 11000f;
            pivot = 5f;
            ratio = 1000f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            _DRONE_MINERAL[i] = (int)mineral;
            _DRONE_GAS[i] = (int)gas;

            // 수호진1
            coin = 10000f;
            pivot = 5f;
            ratio = 1000f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            _FLAG1_MINERAL[i] = (int)mineral;
            _FLAG1_GAS[i] = (int)gas;

            // 수호진2
            _FLAG2_MINERAL[i] = (int)mineral;
            _FLAG2_GAS[i] = (int)gas;

            // 수호진 생명력
            _TARGET_HP_MINERAL[i] = (int)mineral;

            // 수호진 광물
            _TARGET_MINERAL_MINERAL[i] = (int)mineral;

            // 총알
            coin = 8000f;
            pivot = 5f;
            ratio = 0f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            // Only mineral is stored for the ammo types, and the gas value computed above is
            // discarded.
            _BULLET_MINERAL[i] = (int)mineral;

            // 수류탄
            coin = 15000f;
            pivot = 5f;
            ratio = 0f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            _GRENADE_MINERAL[i] = (int)mineral;

            // 장갑탄
            coin = 20000f;
            pivot = 5f;
            ratio = 0f;
            mineral = (j - 1) * coin + j * coin * (j / pivot);
            gas = mineral / ratio;

            _CANNONBALL_MINERAL[i] = (int)mineral;
        }

        // Skills use a heavier formula with an extra factor of 2 on the level term.
        for(int i = 0; i < 30; ++i)
        {
            float coin = 0f;
            float pivot = 0f;
            float ratio = 0f;
            float mineral = 0f;
            float gas = 0f;

            int j = i + 2; // 레벨

            // 스킬
            coin = 100000f; // 기본 코인
            pivot = 5f; // 레벨 추가 지출 계산 변수
            ratio = 10000f; // 광물 가스 비율
            // For i = 0, j = 2: 100000 + 2 * 2 * 100000 * 0.4 = 260000, so gas is 26. At i = 29
            // mineral reaches 41,440,000.
            mineral = (j - 1) * coin + j * 2 * coin * (j / pivot);
            gas = mineral / ratio;

            // All five skills share these numbers, so changing one skill's curve needs its own
            // computation.
            _SKILL_STEAMPACK_MINERAL[i] = (int)mineral;
            _SKILL_STEAMPACK_GAS[i] = (int)gas;

            _SKILL_DROPSHIP_MINERAL[i] = (int)mineral;
            _SKILL_DROPSHIP_GAS[i] = (int)gas;

            _SKILL_THREESHOT_MINERAL[i] = (int)mineral;
            _SKILL_THREESHOT_GAS[i] = (int)gas;

            _SKILL_INFECTION_MINERAL[i] = (int)mineral;
            _SKILL_INFECTION_GAS[i] = (int)gas;

            _SKILL_DRILLING_MINERAL[i] = (int)mineral;
            _SKILL_DRILLING_GAS[i] = (int)gas;
        }
    }
}
