/*
 * Runs a damageable target that respawns in place. Initialize sets its label, maximum HP and
 * reward ranges, and the starting HP is reduced by the target HP effect. GetDamage computes the
 * hit through GlobalVariables, shows floating texts, subtracts HP and may grant Drilling minerals.
 * When HP reaches zero, Die resets HP and rolls mineral and gas chests. Update redraws the bar and
 * label whenever HP changes, and it sets a penalty from the level gap that halves minerals and
 * cancels gas.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class Target : MonoBehaviour
{
    public Text _NAME;
    private bool _SHADOW;
    #region Hidden parts
    [SerializeField]
    private Image hidden_body = null;
    [SerializeField]
    private Image hidden_arm = null;
    [SerializeField]
    private Image hidden_armor = null;
    [SerializeField]
    private Image hidden_head = null;
    [SerializeField]
    private Image hidden_face = null;
    [SerializeField]
    private Image hidden_hair = null;
    [SerializeField]
    private GameObject hidden_hp = null;
    #endregion
    
    [Space(10)]
    [SerializeField]
    private float MAX_HP = 100f;

    private float START_HP;
    [SerializeField]
    private float HP;
    [SerializeField]
    private float OLD_HP;

    private int REQUIRE_LEVEL;
    private string NAME;
    private bool PENALTY;
    private int PERCENTAGE_MINERAL;
    private int MIN_REWARD_MINERAL;
    private int MAX_REWARD_MINERAL;
    private float PERCENTAGE_GAS;
    private int MIN_REWARD_GAS;
    private int MAX_REWARD_GAS;

    public Slider HPBAR;
    public DamageText DamageText;

    public AnimationParams AnimationParams;

    /// <summary>
    /// The shadow overload only stores the flag and hides the HP display; it sets no HP or reward
    /// values.
    /// </summary>
    public virtual void Initialize(bool shadow)
    {
        _SHADOW = shadow;

        hidden_hp.SetActive(false);
    }

    public void Initialize(string name, int require_level, int max_hp, 
        int percentage_mineral, int min_reward_mineral, int max_reward_mineral,
        float percentage_gas, int min_reward_gas, int max_reward_gas)
    {
        REQUIRE_LEVEL = require_level;
        NAME = name;
        _NAME.text = string.Format("Lv.{0} {1}", REQUIRE_LEVEL, NAME);

        MAX_HP = max_hp;
        HPBAR.maxValue = MAX_HP;

        // The starting HP is MAX_HP reduced by the effect percentage. For example, 1000 with an
        // effect of 20 starts at 800.
        START_HP = MAX_HP * (100f - LocalDB.Instance._TARGET._HP_EFFECT) / 100f;
        HPBAR.value = HP = START_HP;

        PERCENTAGE_MINERAL = percentage_mineral;
        MIN_REWARD_MINERAL = min_reward_mineral;
        MAX_REWARD_MINERAL = max_reward_mineral;

        PERCENTAGE_GAS = percentage_gas;
        MIN_REWARD_GAS = min_reward_gas;
        MAX_REWARD_GAS = max_reward_gas;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_SHADOW) return;

        // The work runs only on frames where HP changed since the last update, including after a
        // hit or a respawn.
        if (HP != OLD_HP)
        {
            OLD_HP = HP;
            RefreshHpBar();

            // The gap is the marine level minus the target level. Marine 10 against target 5 gives
            // 5, which sets the penalty; a gap of exactly 4 gets the second color; anything below
            // gets the third.
            int level_gap = LocalDB.Instance._MARINE_LEVEL - REQUIRE_LEVEL;
            // The penalty is recomputed from scratch on each HP change, so it follows the marine's
            // current level.
            PENALTY = false;
            _NAME.text = string.Format("Lv.{0} {1}", REQUIRE_LEVEL, NAME);
            Color temp_color;
            if (level_gap > 4)
            {
                PENALTY = true;
                _NAME.text = string.Format("Lv.{0} {1}\n{2}", REQUIRE_LEVEL, NAME, LeanLocalization.GetTranslationText("Panalty"));
                ColorUtility.TryParseHtmlString("#AEFF76FF", out temp_color);
                _NAME.color = temp_color;
            }
            else if (level_gap > 3)
            {
                ColorUtility.TryParseHtmlString("#FFE3B0FF", out temp_color);
                _NAME.color = temp_color;
            }
            else
            {
                ColorUtility.TryParseHtmlString("#FFA500FF", out temp_color);
                _NAME.color = temp_color;
            }
        }
    }

    public float GetHp()
    {
        return HP;
    }

    public void GetDamage(StatValue statvalue)
    {
        int damage = 0;
        int damage_smash = 0;
        bool is_critical = false;
        GlobalVariables.ComputeDamageForTarget(statvalue, out damage, out damage_smash, out is_critical);

        Animator animator = GetComponent<Animator>();
        animator.Play(AnimationParams.Hit);

        // A critical hit spawns two texts in style 2, a "Critical" label and the number. A normal
        // hit uses style 0, and any smash bonus adds a style 1 text.
        if (is_critical)
        {
            DamageText critical = Instantiate(DamageText, transform.parent);
            critical.Initialize(2, "Critical");

            DamageText dmgText = Instantiate(DamageText, transform.parent);
            dmgText.Initialize(2, string.Format("{0}", damage));
        }
        else
        {
            DamageText dmgText = Instantiate(DamageText, transform.parent);
            dmgText.Initialize(0, string.Format("{0}", damage));
        }

        if (damage_smash > 0)
        {
            DamageText dmgText_smash = Instantiate(DamageText, transform.parent);
            dmgText_smash.Initialize(1, string.Format("+{0}", damage_smash));
        }
        
        // The smash damage adds to the hit. For example, 120 plus 30 removes 150 HP.
        HP -= (damage + damage_smash);

        if (GameManager.Instance._SKILLS[(int)SkillType.DropShip]._DOING)
        {
            LocalDB.Instance._SKILL_ENERGY_RATE_INSTANCE = true;
        }

        if (GameManager.Instance._SKILLS[(int)SkillType.Drilling]._DOING)
        {
            // While Drilling is active, each hit spawns a mineral visual at the target's position
            // and adds a random mineral amount.
            int mineral = Random.Range(MIN_REWARD_MINERAL, MAX_REWARD_MINERAL);
            RectTransform target_rtf = GetComponent<RectTransform>();
            GameObject go = Resources.Load("Prefabs/Chest/Mineral") as GameObject;
            Treasure treasure = Instantiate(go.GetComponent<Treasure>(), GameManager.Instance.RectTransform);
            RectTransform mineral_rtf = treasure.GetComponent<RectTransform>();
            mineral_rtf.localPosition = target_rtf.localPosition;
            treasure.Initialize((int)Item.Mineral);
            GameManager.Instance.IncreaseMineral(mineral);
        }

        if (HP <= 0)
        {
            Die();
        }
    }

    private void Die()
    {
        // HP is restored at once, so the target comes back in place instead of being removed.
        START_HP = MAX_HP * (100f - LocalDB.Instance._TARGET._HP_EFFECT) / 100f;
        HP = START_HP;

        // A kill still resets HP but grants nothing while five or more Chest-tagged objects exist.
        GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
        if(chests.Length >= 5)
            return;

        int mineral = 0;
        float mineral_bonus = 0f;
        int gas = 0;
        float gas_bonus = 0f;
        // The roll is 0 to 99, and the check passes for values 0 through PERCENTAGE_MINERAL
        // inclusive; with 30, rolls 0 to 30 succeed.
        int random = Random.Range(0, 100);
        if (random <= PERCENTAGE_MINERAL)
        {
            // The integer Range excludes its upper bound, so the +1 makes MAX_REWARD_MINERAL
            // reachable.
            mineral = Random.Range(MIN_REWARD_MINERAL, MAX_REWARD_MINERAL + 1);
            // The bonus is the base amount times the marine's mineral stat plus the target effect.
            // For example, 50 minerals with _AM 10, _C_AM 10 and effect 20 give 10 plus 10, a
            // bonus of 20.
            mineral_bonus = mineral * ((LocalDB.Instance._MARINE._STATVALUE._AM + LocalDB.Instance._MARINE._STATVALUE._C_AM) / 100f);
            float per_mineral = mineral * (LocalDB.Instance._TARGET._MINERAL_EFFECT / 100f);
            mineral_bonus += per_mineral;
        }

        // Gas uses a float roll because its percentage is a float, so fractional chances work.
        float random2 = Random.Range(0f, 100f);
        if (random2 <= PERCENTAGE_GAS)
        {
            gas = Random.Range(MIN_REWARD_GAS, MAX_REWARD_GAS + 1);
            gas_bonus = gas * ((LocalDB.Instance._MARINE._STATVALUE._AG + LocalDB.Instance._MARINE._STATVALUE._C_AG) / 100f);
        }

        if (mineral > 0)
        {
            // The penalty halves minerals with truncation, so 7 becomes 3, and it removes the
            // bonus.
            if (PENALTY)
            {
                mineral = (int)(mineral * 0.5);
                mineral_bonus = 0;
            }

            GameObject go = Resources.Load("Prefabs/Chest/MinChest") as GameObject;
            Chest chest = Instantiate(go.GetComponent<Chest>(), GameManager.Instance.RectTransform);
            chest.Initialize(mineral, (int)mineral_bonus);
        }

        if (gas > 0)
        {
            // Under the penalty, no gas chest is spawned at all.
            if (PENALTY)
            {
                gas = 0;
                gas_bonus = 0;
            }
            else
            {
                GameObject go = Resources.Load("Prefabs/Chest/GasChest") as GameObject;
                Chest chest = Instantiate(go.GetComponent<Chest>(), GameManager.Instance.RectTransform);
                chest.Initialize(gas, (int)gas_bonus);
            }
        }
    }

    private void RefreshHpBar()
    {
        if (HPBAR != null)
        {
            // Clamping keeps negative HP from pushing the slider outside its range.
            HPBAR.value = Mathf.Clamp(HP, HPBAR.minValue, HPBAR.maxValue);
        }
    }

    /// <summary>
    /// Each part is optional in the inspector, so each is checked for null before it is tinted.
    /// </summary>
    public void SetShadow()
    {
        if (hidden_body != null)
        {
            hidden_body.color = Color.black;
        }
        if (hidden_arm != null)
        {
            hidden_arm.color = Color.black;
        }
        if (hidden_armor != null)
        {
            hidden_armor.color = Color.black;
        }
        if (hidden_head != null)
        {
            hidden_head.color = Color.black;
        }
        if (hidden_face != null)
        {
            hidden_face.color = Color.black;
        }
        if (hidden_hair != null)
        {
            hidden_hair.color = Color.black;
        }
    }

    /// <summary>
    /// Gives a 5 percent gas chance, from rolls 95 to 99, with no bonus. The penalty cancels the
    /// gas chest here too.
    /// </summary>
    public void RewardInfectionSkill()
    {
        int gas = 0;
        float gas_bonus = 0f;

        int random = Random.Range(0, 100);
        if (random >= 95)
        {
            gas = Random.Range(MIN_REWARD_GAS, MAX_REWARD_GAS + 1);
        }

        if (gas > 0)
        {
            if (PENALTY)
            {
                gas = 0;
                gas_bonus = 0;
            }
            else
            {
                GameObject go = Resources.Load("Prefabs/Chest/GasChest") as GameObject;
                Chest chest = Instantiate(go.GetComponent<Chest>(), GameManager.Instance.RectTransform);
                chest.Initialize(gas, (int)gas_bonus);
            }
        }
    }
}
