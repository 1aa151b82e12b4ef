/*
 * Holds the player's per-day activity counters and skill energy, mirroring each in PlayerPrefs so
 * they survive restarts. Initialize zeroes the fields, then either starts a new day or reloads
 * each stored counter. A new day writes today's UTC date and zeroed counters; the same date
 * triggers the reload. Each Increase* method and PlayTime adds to one field, writes it back under
 * its key and calls PlayerPrefs.Save. Initialize should run before any of them, since each writes
 * the in-memory total over the stored one. Skill energy stays outside the daily reset and is
 * loaded, capped and spent by its own three methods.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBRuntime", menuName = "Local DB/Runtime", order = 7)]
public class LDBRuntime : ScriptableObject
{
    /// <summary>
    /// Seconds accumulate as a float and are the stored form; PlayTime derives _PLAYTIME_MIN from
    /// them, and it has no PlayerPrefs key of its own.
    /// </summary>
    public float _PLAYTIME_SEC;
    public long _PLAYTIME_MIN;

	/// <summary>
	/// Saved with SetInt under _KEY_SKILL_ENERGY. Initialize zeroes the field but neither restores
	/// nor resets the stored value, so GetSkillEnergy is what loads it.
	/// </summary>
	public int _SKILL_ENERGY;

    /// <summary>
    /// These long counters are stored as decimal strings and parsed back with Convert.ToInt64,
    /// since PlayerPrefs only holds int, float and string values.
    /// </summary>
    public long _DAMAGE;
    public long _TOUCH;
    public long _TOUCH_RELOAD;
    public long _MINERAL_EARN;
    public long _GAS_EARN;
    public long _MAGAZINE_EARN;
    public long _MINERAL_SPEND;
    public long _GAS_SPEND;
    public long _MAGAZINE_SPEND;
    public long _DO_SKILL0;
    public long _DO_SKILL1;
    public long _DO_SKILL2;
    public long _DO_SKILL3;
    public long _DO_SKILL4;
    public long _DO_SKILL5;
    public long _NORMAL_DRAWING;
    public long _ADVANCED_DRAWING;

    /// <summary>
    /// Each key string equals its field name and is the PlayerPrefs key of saved data, so changing
    /// one leaves the value saved under the old key unread.
    /// </summary>
    private string _KEY_TODAY = "_KEY_TODAY";
    private string _KEY_PLAYTIME_SEC = "_KEY_PLAYTIME_SEC";
	private string _KEY_SKILL_ENERGY = "_KEY_SKILL_ENERGY";
    private string _KEY_DAMAGE = "_KEY_DAMAGE";
    private string _KEY_TOUCH = "_KEY_TOUCH";
    private string _KEY_TOUCH_RELOAD = "_KEY_TOUCH_RELOAD";
    private string _KEY_MINERAL_EARN = "_KEY_MINERAL_EARN";
    private string _KEY_GAS_EARN = "_KEY_GAS_EARN";
    private string _KEY_MAGAZINE_EARN = "_KEY_MAGAZINE_EARN";
    private string _KEY_MINERAL_SPEND = "_KEY_MINERAL_SPEND";
    private string _KEY_GAS_SPEND = "_KEY_GAS_SPEND";
    private string _KEY_MAGAZINE_SPEND = "_KEY_MAGAZINE_SPEND";
    private string _KEY_DO_SKILL0 = "_KEY_DO_SKILL0";
    private string _KEY_DO_SKILL1 = "_KEY_DO_SKILL1";
    private string _KEY_DO_SKILL2 = "_KEY_DO_SKILL2";
    private string _KEY_DO_SKILL3 = "_KEY_DO_SKILL3";
    private string _KEY_DO_SKILL4 = "_KEY_DO_SKILL4";
    private string _KEY_DO_SKILL5 = "_KEY_DO_SKILL5";
    private string _KEY_NORMAL_DRAWING = "_KEY_NORMAL_DRAWING";
    private string _KEY_ADVANCED_DRAWING = "_KEY_ADVANCED_DRAWING";

	/// <summary>
	/// Resets the in-memory counters, then uses the stored date to decide whether the saved
	/// counters belong to today.
	/// </summary>
	public void Initialize()
	{
		_PLAYTIME_SEC = 0;
		_PLAYTIME_MIN = 0;

		_SKILL_ENERGY = 0;

		_DAMAGE = 0;
		_TOUCH = 0;
		_TOUCH_RELOAD = 0;
		_MINERAL_EARN = 0;
		_GAS_EARN = 0;
		_MAGAZINE_EARN = 0;
		_MINERAL_SPEND = 0;
		_GAS_SPEND = 0;
		_MAGAZINE_SPEND = 0;
		_DO_SKILL0 = 0;
		_DO_SKILL1 = 0;
		_DO_SKILL2 = 0;
		_DO_SKILL3 = 0;
		_DO_SKILL4 = 0;
		_DO_SKILL5 = 0;
		_NORMAL_DRAWING = 0;
		_ADVANCED_DRAWING = 0;

		bool isDiffDay = false;

		// The date is taken in UTC as an eight-digit yyyyMMdd string. The day therefore rolls over
		// at UTC midnight, not local midnight, and the check is a plain string equality.
		string today = System.DateTime.UtcNow.ToString("yyyyMMdd");

		if (PlayerPrefs.HasKey(_KEY_TODAY))
		{
			string saved_day = PlayerPrefs.GetString(_KEY_TODAY);

			if (!(saved_day.Equals(today)))
			{
				isDiffDay = true;
			}
		}
		else
		{
			// A missing stored date, as on a first run, counts as a new day.
			isDiffDay = true;
		}

		if (isDiffDay)
		{
			// On a new day, this stores today's date and overwrites every stored counter with the
			// zeros set above, discarding the previous day's totals. The skill energy key is left
			// as it is.
			PlayerPrefs.SetString(_KEY_TODAY, today);

			PlayerPrefs.SetFloat(_KEY_PLAYTIME_SEC, _PLAYTIME_SEC);

			PlayerPrefs.SetString(_KEY_DAMAGE, string.Format("{0}", _DAMAGE));
			PlayerPrefs.SetString(_KEY_TOUCH, string.Format("{0}", _TOUCH));
			PlayerPrefs.SetString(_KEY_TOUCH_RELOAD, string.Format("{0}", _TOUCH_RELOAD));
			PlayerPrefs.SetString(_KEY_MINERAL_EARN, string.Format("{0}", _MINERAL_EARN));
			PlayerPrefs.SetString(_KEY_GAS_EARN, string.Format("{0}", _GAS_EARN));
			PlayerPrefs.SetString(_KEY_MAGAZINE_EARN, string.Format("{0}", _MAGAZINE_EARN));
			PlayerPrefs.SetString(_KEY_MINERAL_SPEND, string.Format("{0}", _MINERAL_SPEND));
			PlayerPrefs.SetString(_KEY_GAS_SPEND, string.Format("{0}", _GAS_SPEND));
			PlayerPrefs.SetString(_KEY_MAGAZINE_SPEND, string.Format("{0}", _MAGAZINE_SPEND));
			PlayerPrefs.SetString(_KEY_DO_SKILL0, string.Format("{0}", _DO_SKILL0));
			PlayerPrefs.SetString(_KEY_DO_SKILL1, string.Format("{0}", _DO_SKILL1));
			PlayerPrefs.SetString(_KEY_DO_SKILL2, string.Format("{0}", _DO_SKILL2));
			PlayerPrefs.SetString(_KEY_DO_SKILL3, string.Format("{0}", _DO_SKILL3));
			PlayerPrefs.SetString(_KEY_DO_SKILL4, string.Format("{0}", _DO_SKILL4));
			PlayerPrefs.SetString(_KEY_DO_SKILL5, string.Format("{0}", _DO_SKILL5));
			PlayerPrefs.SetString(_KEY_NORMAL_DRAWING, string.Format("{0}", _NORMAL_DRAWING));
			PlayerPrefs.SetString(_KEY_ADVANCED_DRAWING, string.Format("{0}", _ADVANCED_DRAWING));

			// Save writes the preferences to disk now rather than waiting for the application to
			// quit.
			PlayerPrefs.Save();
		}
		else
		{
			// On the same day, each counter is restored only if its key exists; otherwise it keeps
			// the zero set above. A stored string that is not a valid number makes Convert.ToInt64
			// throw, which stops the remaining restores.
			if (PlayerPrefs.HasKey(_KEY_PLAYTIME_SEC))
			{
				_PLAYTIME_SEC = PlayerPrefs.GetFloat(_KEY_PLAYTIME_SEC);
			}

			if (PlayerPrefs.HasKey(_KEY_DAMAGE))
			{
				_DAMAGE = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DAMAGE));
			}

			if (PlayerPrefs.HasKey(_KEY_TOUCH))
			{
				_TOUCH = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_TOUCH));
			}

			if (PlayerPrefs.HasKey(_KEY_TOUCH_RELOAD))
			{
				_TOUCH_RELOAD = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_TOUCH_RELOAD));
			}

			if (PlayerPrefs.HasKey(_KEY_MINERAL_EARN))
			{
				_MINERAL_EARN = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_MINERAL_EARN));
			}

			if (PlayerPrefs.HasKey(_KEY_GAS_EARN))
			{
				_GAS_EARN = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_GAS_EARN));
			}

			if (PlayerPrefs.HasKey(_KEY_MAGAZINE_EARN))
			{
				_MAGAZINE_EARN = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_MAGAZINE_EARN));
			}

			if (PlayerPrefs.HasKey(_KEY_MINERAL_SPEND))
			{
				_MINERAL_SPEND = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_MINERAL_SPEND));
			}

			if (PlayerPrefs.HasKey(_KEY_GAS_SPEND))
			{
				_GAS_SPEND = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_GAS_SPEND));
			}

			if (PlayerPrefs.HasKey(_KEY_MAGAZINE_SPEND))
			{
				_MAGAZINE_SPEND = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_MAGAZINE_SPEND));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL0))
			{
				_DO_SKILL0 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL0));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL1))
			{
				_DO_SKILL1 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL1));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL2))
			{
				_DO_SKILL2 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL2));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL3))
			{
				_DO_SKILL3 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL3));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL4))
			{
				_DO_SKILL4 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL4));
			}

			if (PlayerPrefs.HasKey(_KEY_DO_SKILL5))
			{
				_DO_SKILL5 = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_DO_SKILL5));
			}

			if (PlayerPrefs.HasKey(_KEY_NORMAL_DRAWING))
			{
				_NORMAL_DRAWING = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_NORMAL_DRAWING));
			}

			if (PlayerPrefs.HasKey(_KEY_ADVANCED_DRAWING))
			{
				_ADVANCED_DRAWING = System.Convert.ToInt64(PlayerPrefs.GetString(_KEY_ADVANCED_DRAWING));
			}
		}
	}

	/// <summary>
	/// Adds a frame's time and recomputes whole minutes by truncation: 119.9 s gives 1 and 120.0 s
	/// gives 2. The seconds are saved and flushed on every call.
	/// </summary>
	public void PlayTime(float deltaTime)
	{
		_PLAYTIME_SEC += deltaTime;

		_PLAYTIME_MIN = (long)(_PLAYTIME_SEC / 60);

		PlayerPrefs.SetFloat(_KEY_PLAYTIME_SEC, _PLAYTIME_SEC);

		PlayerPrefs.Save();
	}

    /// <summary>
    /// Every Increase* method follows this pattern: add to the field, store the new total as a
    /// string under its key, then save. The int argument widens to long, so the total itself can
    /// exceed the int range.
    /// </summary>
    public void IncreaseDamage(int value)
    {
		_DAMAGE += value;

		PlayerPrefs.SetString(_KEY_DAMAGE, string.Format("{0}", _DAMAGE));
        
		PlayerPrefs.Save();
    }

    public void IncreaseTouch(int value)
    {
		_TOUCH += value;

		PlayerPrefs.SetString(_KEY_TOUCH, string.Format("{0}", _TOUCH));
        
		PlayerPrefs.Save();
    }

    public void IncreaseTouchReload(int value)
    {
		_TOUCH_RELOAD += value;

		PlayerPrefs.SetString(_KEY_TOUCH_RELOAD, string.Format("{0}", _TOUCH_RELOAD));
        
		PlayerPrefs.Save();
    }

    /// <summary>
    /// The earn methods take long amounts, while the spend, skill and drawing methods take int.
    /// </summary>
    public void IncreaseMineralEarn(long value)
    {
		_MINERAL_EARN += value;

		PlayerPrefs.SetString(_KEY_MINERAL_EARN, string.Format("{0}", _MINERAL_EARN));
        
		PlayerPrefs.Save();
    }

    public void IncreaseGasEarn(long value)
    {
		_GAS_EARN += value;

		PlayerPrefs.SetString(_KEY_GAS_EARN, string.Format("{0}", _GAS_EARN));
        
		PlayerPrefs.Save();
    }

    public void IncreaseMagazineEarn(long value)
    {
		_MAGAZINE_EARN += value;

		PlayerPrefs.SetString(_KEY_MAGAZINE_EARN, string.Format("{0}", _MAGAZINE_EARN));
        
		PlayerPrefs.Save();
    }

    public void IncreaseMineralSpend(int value)
    {
		_MINERAL_SPEND += value;

		PlayerPrefs.SetString(_KEY_MINERAL_SPEND, string.Format("{0}", _MINERAL_SPEND));
        
		PlayerPrefs.Save();
    }

    public void IncreaseGasSpend(int value)
    {
		_GAS_SPEND += value;

		PlayerPrefs.SetString(_KEY_GAS_SPEND, string.Format("{0}", _GAS_SPEND));
        
		PlayerPrefs.Save();
    }

    public void IncreaseMagazineSpend(int value)
    {
		_MAGAZINE_SPEND += value;

		PlayerPrefs.SetString(_KEY_MAGAZINE_SPEND, string.Format("{0}", _MAGAZINE_SPEND));
        
		PlayerPrefs.Save();
    }

    public void IncreaseDoSkill0(int value)
    {
		_DO_SKILL0 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL0, string.Format("{0}", _DO_SKILL0));
        
		PlayerPrefs.Save();     
    }

    public void IncreaseDoSkill1(int value)
    {
		_DO_SKILL1 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL1, string.Format("{0}", _DO_SKILL1));
        
		PlayerPrefs.Save();      
    }

    public void IncreaseDoSkill2(int value)
    {
		_DO_SKILL2 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL2, string.Format("{0}", _DO_SKILL2));
        
		PlayerPrefs.Save();
    }

    public void IncreaseDoSkill3(int value)
    {
		_DO_SKILL3 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL3, string.Format("{0}", _DO_SKILL3));
        
		PlayerPrefs.Save();
    }

    public void IncreaseDoSkill4(int value)
    {
		_DO_SKILL4 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL4, string.Format("{0}", _DO_SKILL4));
        
		PlayerPrefs.Save();     
    }

    public void IncreaseDoSkill5(int value)
    {
		_DO_SKILL5 += value;

		PlayerPrefs.SetString(_KEY_DO_SKILL5, string.Format("{0}", _DO_SKILL5));
        
		PlayerPrefs.Save();      
    }

    public void IncreaseNormalDrawing(int value)
    {
		_NORMAL_DRAWING += value;

		PlayerPrefs.SetString(_KEY_NORMAL_DRAWING, string.Format("{0}", _NORMAL_DRAWING));
        
		PlayerPrefs.Save();
    }

    public void IncreaseAdvancedDrawing(int value)
    {
		_ADVANCED_DRAWING += value;

		PlayerPrefs.SetString(_KEY_ADVANCED_DRAWING, string.Format("{0}", _ADVANCED_DRAWING));
        
		PlayerPrefs.Save();
    }

	/// <summary>
	/// Adds one only while the result stays within LocalDB.Instance._SKILL_ENERGY_MAX. With a
	/// maximum of 5, energy 4 becomes 5, and energy 5 stays 5 with nothing written.
	/// </summary>
	public void IncreaseSkillEnergy()
	{
		if (_SKILL_ENERGY + 1 <= LocalDB.Instance._SKILL_ENERGY_MAX)
		{
			_SKILL_ENERGY++;

			PlayerPrefs.SetInt(_KEY_SKILL_ENERGY, _SKILL_ENERGY);

			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Whenever the key exists, the stored value replaces the field, which is how energy is loaded
	/// after Initialize has zeroed it. Without a key, the field is returned unchanged.
	/// </summary>
	public int GetSkillEnergy()
	{
		if (PlayerPrefs.HasKey(_KEY_SKILL_ENERGY))
		{
			_SKILL_ENERGY = PlayerPrefs.GetInt(_KEY_SKILL_ENERGY);
		}

		return _SKILL_ENERGY;
	}

	/// <summary>
	/// Subtracts and saves with no bound, unlike IncreaseSkillEnergy: energy 2 minus 3 is stored as
	/// -1.
	/// </summary>
	public void UseSkillEnergy(int energy)
	{
		_SKILL_ENERGY -= energy;

		PlayerPrefs.SetInt(_KEY_SKILL_ENERGY, _SKILL_ENERGY);

		PlayerPrefs.Save();
	}
}
