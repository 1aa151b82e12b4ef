/*
 * Holds one player's state as read from a server reply: currencies, the marine, marine2, tank,
 * drone, flag1 and flag2 groups, target and skill levels, counters under "analysis", medals,
 * missions and arena identities. makeBody supplies the request body, which is always an empty JSON
 * object. parseBody walks the reply group by group and copies each present key into a public
 * field. Whole numbers arrive as JSON ints or as numeric strings, and fractional values arrive as
 * objects carrying a "$numberDecimal" string that is narrowed to float. Nothing is computed here;
 * other code reads the fields after a parse.
 */
using System;
using System.Text;
using LitJson;

/// <summary>
/// All state is public and written in place by parseBody. No field is reset between calls, so if
/// the same instance parses a second reply, every key that reply omits keeps the value from the
/// first reply or from the initializers. The helper objects for bullets, equipment and stats are
/// created once and never replaced, so a reference to one of them stays current across parses.
/// </summary>
public class UINFO : BASE
{
	/// <summary>
	/// Starts as an empty string, not null, and stays that way until a reply carries a top-level
	/// "uid"; uname behaves the same way with "uname".
	/// </summary>
	public string uid = string.Empty;
	public string uname = string.Empty;
	/// <summary>
	/// Held as long because parseBody reads these from strings with Convert.ToInt64. Any value up
	/// to 9,223,372,036,854,775,807 fits, and a larger one throws OverflowException during the
	/// parse.
	/// </summary>
	public long mineral;
	public long gas;
	public long magazine;
	/// <summary>
	/// Written together with other_score from "player"."score". my_score gets its value from
	/// "myinfo"."score" instead, so the two scores can differ after a parse.
	/// </summary>
	public int score;
	public int power;

	//=== my marine ===
	public short has_marine;
	/// <summary>
	/// Rank and level start at 1, not 0, and a reply without these keys leaves them at 1. Only the
	/// marine group has a rank.
	/// </summary>
	public short marine_rank = 1;
	public short marine_level = 1;
	/// <summary>
	/// Built eagerly so parseBody can assign straight into their members without null checks.
	/// </summary>
	public BulletValue _MARINE_BULLET = new BulletValue();
	public CustomValue _MARINE_CUSTOM = new CustomValue();
	public StatValue _MARINE_STAT = new StatValue();

	//=== my marine2 ===
	public short has_marine2;
	/// <summary>
	/// Like the marine level, this starts at 1. The marine2 group has no rank field.
	/// </summary>
	public short marine2_level = 1;
	public BulletValue _MARINE2_BULLET = new BulletValue();
	public CustomValue _MARINE2_CUSTOM = new CustomValue();
	public StatValue _MARINE2_STAT = new StatValue();

	//=== my tank ===
	public short has_tank;
	/// <summary>
	/// Starts at 1. The tank reuses the marine's BulletValue, CustomValue and StatValue shapes.
	/// </summary>
	public short tank_level = 1;
	public BulletValue _TANK_BULLET = new BulletValue();
	public CustomValue _TANK_CUSTOM = new CustomValue();
	public StatValue _TANK_STAT = new StatValue();

	//=== my drone ===
	public short has_drone;
	/// <summary>
	/// Starts at 1. The drone has no bullet object, and its stat object is the separate
	/// StatValueDrone type, which parseBody fills from just two keys.
	/// </summary>
	public short drone_level = 1;
	public CustomValue _DRONE_CUSTOM = new CustomValue();
	public StatValueDrone _DRONE_STAT = new StatValueDrone();

	//=== my flag1 ===
	public short has_flag1;
	/// <summary>
	/// Both flags use StatValueFlag. parseBody fills only _AP_CR for flag1 and only _AP_DP for
	/// flag2, so the other members of each flag's stat object keep their initial values.
	/// </summary>
	public short flag1_level = 1;
	public CustomValue _FLAG1_CUSTOM = new CustomValue();
	public StatValueFlag _FLAG1_STAT = new StatValueFlag();

	//=== my flag2 ===
	public short has_flag2;
	public short flag2_level = 1;
	public CustomValue _FLAG2_CUSTOM = new CustomValue();
	public StatValueFlag _FLAG2_STAT = new StatValueFlag();

	//=== target ===
	public short target_hp_level = 1;
	/// <summary>
	/// Both effects are float, read from the "$numberDecimal" wrapper, and start at 0. The two
	/// target levels start at 1.
	/// </summary>
	public float target_hp_effect;
	public short target_mineral_level = 1;
	public float target_mineral_effect;
	public short target_no_custom;

	//=== my skill ===
	public short skill_0_level = 1;
	/// <summary>
	/// All six skill levels start at 1. skill_5_level_exp starts at 0 and is read from its own key,
	/// "level_5_exp".
	/// </summary>
	public short skill_1_level = 1;
	public short skill_2_level = 1;
	public short skill_3_level = 1;
	public short skill_4_level = 1;
	public short skill_5_level = 1;
	public short skill_5_level_exp;	//삼신기 스킬 경험치 레벨

	//=== analysis ===
	public long an_damage;
	/// <summary>
	/// Every analysis counter starts at 0 and is parsed from text with Convert.ToInt64. A counter
	/// written as "1.0" throws FormatException, and one past the long range throws
	/// OverflowException.
	/// </summary>
	public long an_touch;
	public long an_touch_reload;
	public long an_mineral_earn;
	public long an_gas_earn;
	public long an_magazine_earn;
	public long an_mineral_spend;
	public long an_gas_spend;
	public long an_magazine_spend;
	public long an_skill_0;
	public long an_skill_1;
	public long an_skill_2;
	public long an_skill_3;
	public long an_skill_4;
	public long an_skill_5;
	public long an_normal_drawing;
	public long an_advanced_drawing;

	//=== medal [0]:bronze,[1]:silver,[2]:gold,[*][n] ===
	public int[,] medal = new int[3, 22];

	//=== missions ===
	public int attend_inarow;
	public int attend_times;
	public int attend_receive;
	/// <summary>
	/// Both rows start all zero. A row is refilled only as a whole, reading keys "no1" to "no20"
	/// into columns 0 to 19.
	/// </summary>
	public int[,] mission = new int[2, 20];//[0]:achive,[1]:daily

	//=== arena ===
	public string arenaid = string.Empty;
	/// <summary>
	/// Filled from "myinfo"."score", separate from score and other_score. arenaid comes from the
	/// same "myinfo" group.
	/// </summary>
	public int my_score;
	/// <summary>
	/// other_uid, other_uname and other_score have no keys of their own. They are written in the
	/// same statements as uid, uname and score, so after a parse each pair holds the same value.
	/// </summary>
	public string other_uid = string.Empty;
	public string other_uname = string.Empty;
	public int other_score;

	/// <summary>
	/// The marine2 and tank speeds start at defaults that a reply without their stat block keeps.
	/// </summary>
	public UINFO()
	{
		_MARINE2_STAT._SP = 10;
		_MARINE2_STAT._AS = 2.50f;
		_MARINE2_STAT._AS = 1.00f;
		_TANK_STAT._SP = 25;
		_TANK_STAT._AS = 1.25f;
		_TANK_STAT._AS = 1f;
	}

	/// <summary>
	/// Writes an empty object with JsonWriter and parses the text back, so the result is a JsonData
	/// object with no members, "{}", rather than null.
	/// </summary>
	public override JsonData makeBody()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WriteObjectEnd();
		return JsonMapper.ToObject(sb.ToString());
	}

	public override void parseBody(JsonData body)
	{
		// When Result rejects the body, the method returns without touching a single field.
		if (Result(body))
		{
			if (body.Keys.Contains("myinfo"))
			{
				// Keys is fetched once per group and reused for each Contains test. The values
				// themselves are still read through the full index path from body.
				var myinfoGP = body["myinfo"].Keys;
				if (myinfoGP.Contains("arenaid")) arenaid = body["myinfo"]["arenaid"].GetString();
				if (myinfoGP.Contains("score")) my_score = body["myinfo"]["score"].GetInt();
			}

			// A chained assignment stores the one parsed value in both uid and other_uid. The next
			// line does the same for uname and other_uname.
			if (body.Keys.Contains("uid")) other_uid = uid = body["uid"].GetString();
			if (body.Keys.Contains("uname")) other_uname = uname = body["uname"].GetString();

			//=== player ===
			if (body.Keys.Contains("player"))
			{
				var playerGP = body["player"].Keys;
				// Currencies come as strings. Convert.ToInt64 turns "1500" into 1500, but throws
				// FormatException on "1500.0" or "1.5e3", because it accepts only an optional sign
				// and digits with surrounding whitespace.
				if (playerGP.Contains("mineral")) mineral = Convert.ToInt64(body["player"]["mineral"].GetString());
				if (playerGP.Contains("gas")) gas = Convert.ToInt64(body["player"]["gas"].GetString());
				if (playerGP.Contains("magazine")) magazine = Convert.ToInt64(body["player"]["magazine"].GetString());
				// Sets score and other_score to the same int.
				if (playerGP.Contains("score")) other_score = score = body["player"]["score"].GetInt();
				if (playerGP.Contains("power")) power = body["player"]["power"].GetInt();
			}

			//=== marine ===
			if (body.Keys.Contains("marine"))
			{
				var marineGP = body["marine"].Keys;
				// The (short) casts run unchecked by default, so an int above 32767 wraps rather
				// than failing. For example, 40000 becomes 40000 - 65536 = -25536. The same holds
				// for every level, flag, slot and custom value cast to short below.
				if (marineGP.Contains("has_marine")) has_marine = (short)body["marine"]["has_marine"].GetInt();
				if (marineGP.Contains("marine_rank")) marine_rank = (short)body["marine"]["marine_rank"].GetInt();
				if (marineGP.Contains("marine_level")) marine_level = (short)body["marine"]["marine_level"].GetInt();
				// The three bullet keys are read independently, so a bullet block that has only
				// "bullet_level" updates just _BULLET_LEVEL.
				if (marineGP.Contains("bullet"))
				{
					var bulletGP = body["marine"]["bullet"].Keys;
					if (bulletGP.Contains("bullet_level")) _MARINE_BULLET._BULLET_LEVEL = (short)body["marine"]["bullet"]["bullet_level"].GetInt();
					// The value under "bullet_sp" is an object whose "$numberDecimal" member holds
					// the number as text. The text is parsed to double and then narrowed to float.
					// For example, "0.35" ends up as 0.349999994 in the float.
					if (bulletGP.Contains("bullet_sp")) _MARINE_BULLET._BULLET_SP = (float)Convert.ToDouble(body["marine"]["bullet"]["bullet_sp"]["$numberDecimal"].GetString());
					if (bulletGP.Contains("no_custom")) _MARINE_BULLET._NO_CUSTOM = (short)body["marine"]["bullet"]["no_custom"].GetInt();
				}
				// The same seven equipment keys are read for marine, marine2, tank, drone, flag1
				// and flag2, each into that group's own CustomValue.
				if (marineGP.Contains("equipment"))
				{
					var equipmentGP = body["marine"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _MARINE_CUSTOM._NO_CUSTOM = (short)body["marine"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _MARINE_CUSTOM._NO_NECKLACE = (short)body["marine"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _MARINE_CUSTOM._NO_EARRING1 = (short)body["marine"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _MARINE_CUSTOM._NO_EARRING2 = (short)body["marine"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _MARINE_CUSTOM._NO_RING1 = (short)body["marine"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _MARINE_CUSTOM._NO_RING2 = (short)body["marine"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _MARINE_CUSTOM._NO_WEAPON = (short)body["marine"]["equipment"]["no_weapon"].GetInt();
				}
				// Twenty stat keys are read here, each from its own "$numberDecimal" wrapper. A
				// key that is absent leaves the matching StatValue member untouched, which is the
				// only way a constructor-set value survives a parse.
				if (marineGP.Contains("stat"))
				{
					var statGP = body["marine"]["stat"].Keys;
					// Narrowing to float keeps about seven significant digits. For example,
					// "123456789.5" parses to a double and then becomes 123456792 as a float, the
					// nearest value a float can hold at that size.
					if (statGP.Contains("hp")) _MARINE_STAT._HP = (float)Convert.ToDouble(body["marine"]["stat"]["hp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dp")) _MARINE_STAT._DP = (float)Convert.ToDouble(body["marine"]["stat"]["dp"]["$numberDecimal"].GetString());
					if (statGP.Contains("sp")) _MARINE_STAT._SP = (float)Convert.ToDouble(body["marine"]["stat"]["sp"]["$numberDecimal"].GetString());
					if (statGP.Contains("as")) _MARINE_STAT._AS = (float)Convert.ToDouble(body["marine"]["stat"]["as"]["$numberDecimal"].GetString());
					if (statGP.Contains("as_pvp")) _MARINE_STAT._AS_PVP = (float)Convert.ToDouble(body["marine"]["stat"]["as_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("av")) _MARINE_STAT._AV = (float)Convert.ToDouble(body["marine"]["stat"]["av"]["$numberDecimal"].GetString());
					if (statGP.Contains("cr")) _MARINE_STAT._CR = (float)Convert.ToDouble(body["marine"]["stat"]["cr"]["$numberDecimal"].GetString());
					if (statGP.Contains("cd")) _MARINE_STAT._CD = (float)Convert.ToDouble(body["marine"]["stat"]["cd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi")) _MARINE_STAT._CDI = (float)Convert.ToDouble(body["marine"]["stat"]["cdi"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd")) _MARINE_STAT._CDD = (float)Convert.ToDouble(body["marine"]["stat"]["cdd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_pvp")) _MARINE_STAT._CDI_PVP = (float)Convert.ToDouble(body["marine"]["stat"]["cdi_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_pvp")) _MARINE_STAT._CDD_PVP = (float)Convert.ToDouble(body["marine"]["stat"]["cdd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_boss")) _MARINE_STAT._CDI_BOSS = (float)Convert.ToDouble(body["marine"]["stat"]["cdi_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_boss")) _MARINE_STAT._CDD_BOSS = (float)Convert.ToDouble(body["marine"]["stat"]["cdd_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("di")) _MARINE_STAT._DI = (float)Convert.ToDouble(body["marine"]["stat"]["di"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd")) _MARINE_STAT._DD = (float)Convert.ToDouble(body["marine"]["stat"]["dd"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_pvp")) _MARINE_STAT._DI_PVP = (float)Convert.ToDouble(body["marine"]["stat"]["di_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_pvp")) _MARINE_STAT._DD_PVP = (float)Convert.ToDouble(body["marine"]["stat"]["dd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_boss")) _MARINE_STAT._DI_BOSS = (float)Convert.ToDouble(body["marine"]["stat"]["di_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_boss")) _MARINE_STAT._DD_BOSS = (float)Convert.ToDouble(body["marine"]["stat"]["dd_boss"]["$numberDecimal"].GetString());
				}
			}

			//=== marine2 ===
			// Same layout as the marine group, but without a rank key.
			if (body.Keys.Contains("marine2"))
			{
				var marine2GP = body["marine2"].Keys;
				// The presence and level keys here carry the group's own name ("has_marine2",
				// "marine2_level"). The bullet, equipment and stat sub-keys are the same names the
				// marine group uses.
				if (marine2GP.Contains("has_marine2")) has_marine2 = (short)body["marine2"]["has_marine2"].GetInt();
				if (marine2GP.Contains("marine2_level")) marine2_level = (short)body["marine2"]["marine2_level"].GetInt();
				if (marine2GP.Contains("bullet"))
				{
					var bulletGP = body["marine2"]["bullet"].Keys;
					if (bulletGP.Contains("bullet_level")) _MARINE2_BULLET._BULLET_LEVEL = (short)body["marine2"]["bullet"]["bullet_level"].GetInt();
					if (bulletGP.Contains("bullet_sp")) _MARINE2_BULLET._BULLET_SP = (float)Convert.ToDouble(body["marine2"]["bullet"]["bullet_sp"]["$numberDecimal"].GetString());
					if (bulletGP.Contains("no_custom")) _MARINE2_BULLET._NO_CUSTOM = (short)body["marine2"]["bullet"]["no_custom"].GetInt();
				}
				if (marine2GP.Contains("equipment"))
				{
					var equipmentGP = body["marine2"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _MARINE2_CUSTOM._NO_CUSTOM = (short)body["marine2"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _MARINE2_CUSTOM._NO_NECKLACE = (short)body["marine2"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _MARINE2_CUSTOM._NO_EARRING1 = (short)body["marine2"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _MARINE2_CUSTOM._NO_EARRING2 = (short)body["marine2"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _MARINE2_CUSTOM._NO_RING1 = (short)body["marine2"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _MARINE2_CUSTOM._NO_RING2 = (short)body["marine2"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _MARINE2_CUSTOM._NO_WEAPON = (short)body["marine2"]["equipment"]["no_weapon"].GetInt();
				}
				if (marine2GP.Contains("stat"))
				{
					var statGP = body["marine2"]["stat"].Keys;
					if (statGP.Contains("hp")) _MARINE2_STAT._HP = (float)Convert.ToDouble(body["marine2"]["stat"]["hp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dp")) _MARINE2_STAT._DP = (float)Convert.ToDouble(body["marine2"]["stat"]["dp"]["$numberDecimal"].GetString());
					// Overwrites the _SP value that the constructor gave marine2, but only when
					// the reply includes "sp". Otherwise the constructor's value stays.
					if (statGP.Contains("sp")) _MARINE2_STAT._SP = (float)Convert.ToDouble(body["marine2"]["stat"]["sp"]["$numberDecimal"].GetString());
					// Likewise, the constructor's _AS value for marine2 stays unless "as" is
					// present.
					if (statGP.Contains("as")) _MARINE2_STAT._AS = (float)Convert.ToDouble(body["marine2"]["stat"]["as"]["$numberDecimal"].GetString());
					if (statGP.Contains("as_pvp")) _MARINE2_STAT._AS_PVP = (float)Convert.ToDouble(body["marine2"]["stat"]["as_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("av")) _MARINE2_STAT._AV = (float)Convert.ToDouble(body["marine2"]["stat"]["av"]["$numberDecimal"].GetString());
					if (statGP.Contains("cr")) _MARINE2_STAT._CR = (float)Convert.ToDouble(body["marine2"]["stat"]["cr"]["$numberDecimal"].GetString());
					if (statGP.Contains("cd")) _MARINE2_STAT._CD = (float)Convert.ToDouble(body["marine2"]["stat"]["cd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi")) _MARINE2_STAT._CDI = (float)Convert.ToDouble(body["marine2"]["stat"]["cdi"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd")) _MARINE2_STAT._CDD = (float)Convert.ToDouble(body["marine2"]["stat"]["cdd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_pvp")) _MARINE2_STAT._CDI_PVP = (float)Convert.ToDouble(body["marine2"]["stat"]["cdi_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_pvp")) _MARINE2_STAT._CDD_PVP = (float)Convert.ToDouble(body["marine2"]["stat"]["cdd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_boss")) _MARINE2_STAT._CDI_BOSS = (float)Convert.ToDouble(body["marine2"]["stat"]["cdi_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_boss")) _MARINE2_STAT._CDD_BOSS = (float)Convert.ToDouble(body["marine2"]["stat"]["cdd_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("di")) _MARINE2_STAT._DI = (float)Convert.ToDouble(body["marine2"]["stat"]["di"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd")) _MARINE2_STAT._DD = (float)Convert.ToDouble(body["marine2"]["stat"]["dd"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_pvp")) _MARINE2_STAT._DI_PVP = (float)Convert.ToDouble(body["marine2"]["stat"]["di_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_pvp")) _MARINE2_STAT._DD_PVP = (float)Convert.ToDouble(body["marine2"]["stat"]["dd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_boss")) _MARINE2_STAT._DI_BOSS = (float)Convert.ToDouble(body["marine2"]["stat"]["di_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_boss")) _MARINE2_STAT._DD_BOSS = (float)Convert.ToDouble(body["marine2"]["stat"]["dd_boss"]["$numberDecimal"].GetString());
				}
			}

			//=== tank ===
			if (body.Keys.Contains("tank"))
			{
				// Same layout as marine2: a presence key, a level key, and bullet, equipment and
				// stat sub-groups.
				var tankGP = body["tank"].Keys;

				if (tankGP.Contains("has_tank")) has_tank = (short)body["tank"]["has_tank"].GetInt();
				if (tankGP.Contains("tank_level")) tank_level = (short)body["tank"]["tank_level"].GetInt();
				if (tankGP.Contains("bullet"))
				{
					var bulletGP = body["tank"]["bullet"].Keys;
					if (bulletGP.Contains("bullet_level")) _TANK_BULLET._BULLET_LEVEL = (short)body["tank"]["bullet"]["bullet_level"].GetInt();
					if (bulletGP.Contains("bullet_sp")) _TANK_BULLET._BULLET_SP = (float)Convert.ToDouble(body["tank"]["bullet"]["bullet_sp"]["$numberDecimal"].GetString());
					if (bulletGP.Contains("no_custom")) _TANK_BULLET._NO_CUSTOM = (short)body["tank"]["bullet"]["no_custom"].GetInt();
				}
				if (tankGP.Contains("equipment"))
				{
					var equipmentGP = body["tank"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _TANK_CUSTOM._NO_CUSTOM = (short)body["tank"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _TANK_CUSTOM._NO_NECKLACE = (short)body["tank"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _TANK_CUSTOM._NO_EARRING1 = (short)body["tank"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _TANK_CUSTOM._NO_EARRING2 = (short)body["tank"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _TANK_CUSTOM._NO_RING1 = (short)body["tank"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _TANK_CUSTOM._NO_RING2 = (short)body["tank"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _TANK_CUSTOM._NO_WEAPON = (short)body["tank"]["equipment"]["no_weapon"].GetInt();
				}
				if (tankGP.Contains("stat"))
				{
					var statGP = body["tank"]["stat"].Keys;
					if (statGP.Contains("hp")) _TANK_STAT._HP = (float)Convert.ToDouble(body["tank"]["stat"]["hp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dp")) _TANK_STAT._DP = (float)Convert.ToDouble(body["tank"]["stat"]["dp"]["$numberDecimal"].GetString());
					// Replaces the tank's constructor-set _SP only when "sp" is present in this
					// stat block.
					if (statGP.Contains("sp")) _TANK_STAT._SP = (float)Convert.ToDouble(body["tank"]["stat"]["sp"]["$numberDecimal"].GetString());
					// The tank's constructor-set _AS value likewise survives unless "as" is
					// present.
					if (statGP.Contains("as")) _TANK_STAT._AS = (float)Convert.ToDouble(body["tank"]["stat"]["as"]["$numberDecimal"].GetString());
					if (statGP.Contains("as_pvp")) _TANK_STAT._AS_PVP = (float)Convert.ToDouble(body["tank"]["stat"]["as_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("av")) _TANK_STAT._AV = (float)Convert.ToDouble(body["tank"]["stat"]["av"]["$numberDecimal"].GetString());
					if (statGP.Contains("cr")) _TANK_STAT._CR = (float)Convert.ToDouble(body["tank"]["stat"]["cr"]["$numberDecimal"].GetString());
					if (statGP.Contains("cd")) _TANK_STAT._CD = (float)Convert.ToDouble(body["tank"]["stat"]["cd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi")) _TANK_STAT._CDI = (float)Convert.ToDouble(body["tank"]["stat"]["cdi"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd")) _TANK_STAT._CDD = (float)Convert.ToDouble(body["tank"]["stat"]["cdd"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_pvp")) _TANK_STAT._CDI_PVP = (float)Convert.ToDouble(body["tank"]["stat"]["cdi_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_pvp")) _TANK_STAT._CDD_PVP = (float)Convert.ToDouble(body["tank"]["stat"]["cdd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdi_boss")) _TANK_STAT._CDI_BOSS = (float)Convert.ToDouble(body["tank"]["stat"]["cdi_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("cdd_boss")) _TANK_STAT._CDD_BOSS = (float)Convert.ToDouble(body["tank"]["stat"]["cdd_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("di")) _TANK_STAT._DI = (float)Convert.ToDouble(body["tank"]["stat"]["di"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd")) _TANK_STAT._DD = (float)Convert.ToDouble(body["tank"]["stat"]["dd"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_pvp")) _TANK_STAT._DI_PVP = (float)Convert.ToDouble(body["tank"]["stat"]["di_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_pvp")) _TANK_STAT._DD_PVP = (float)Convert.ToDouble(body["tank"]["stat"]["dd_pvp"]["$numberDecimal"].GetString());
					if (statGP.Contains("di_boss")) _TANK_STAT._DI_BOSS = (float)Convert.ToDouble(body["tank"]["stat"]["di_boss"]["$numberDecimal"].GetString());
					if (statGP.Contains("dd_boss")) _TANK_STAT._DD_BOSS = (float)Convert.ToDouble(body["tank"]["stat"]["dd_boss"]["$numberDecimal"].GetString());
				}
			}

			// The drone block has no bullet reading. Any "bullet" member inside "drone" is
			// ignored.
			if (body.Keys.Contains("drone"))
			{
				var droneGP = body["drone"].Keys;
				if (droneGP.Contains("has_drone")) has_drone = (short)body["drone"]["has_drone"].GetInt();
				if (droneGP.Contains("drone_level")) drone_level = (short)body["drone"]["drone_level"].GetInt();
				if (droneGP.Contains("equipment"))
				{
					var equipmentGP = body["drone"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _DRONE_CUSTOM._NO_CUSTOM = (short)body["drone"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _DRONE_CUSTOM._NO_NECKLACE = (short)body["drone"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _DRONE_CUSTOM._NO_EARRING1 = (short)body["drone"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _DRONE_CUSTOM._NO_EARRING2 = (short)body["drone"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _DRONE_CUSTOM._NO_RING1 = (short)body["drone"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _DRONE_CUSTOM._NO_RING2 = (short)body["drone"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _DRONE_CUSTOM._NO_WEAPON = (short)body["drone"]["equipment"]["no_weapon"].GetInt();
				}
				if (droneGP.Contains("stat"))
				{
					var statGP = body["drone"]["stat"].Keys;
					// Only "ap_am" and "ap_ag" are read under the drone's stat. The twenty unit
					// stat keys are not looked for here.
					if (statGP.Contains("ap_am")) _DRONE_STAT._AP_AM = (float)Convert.ToDouble(body["drone"]["stat"]["ap_am"]["$numberDecimal"].GetString());
					if (statGP.Contains("ap_ag")) _DRONE_STAT._AP_AG = (float)Convert.ToDouble(body["drone"]["stat"]["ap_ag"]["$numberDecimal"].GetString());
				}
			}

			// Read like the drone: presence, level and equipment, plus a single stat key.
			if (body.Keys.Contains("flag1"))
			{
				var flag1GP = body["flag1"].Keys;
				if (flag1GP.Contains("has_flag1")) has_flag1 = (short)body["flag1"]["has_flag1"].GetInt();
				if (flag1GP.Contains("flag1_level")) flag1_level = (short)body["flag1"]["flag1_level"].GetInt();
				if (flag1GP.Contains("equipment"))
				{
					var equipmentGP = body["flag1"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _FLAG1_CUSTOM._NO_CUSTOM = (short)body["flag1"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _FLAG1_CUSTOM._NO_NECKLACE = (short)body["flag1"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _FLAG1_CUSTOM._NO_EARRING1 = (short)body["flag1"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _FLAG1_CUSTOM._NO_EARRING2 = (short)body["flag1"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _FLAG1_CUSTOM._NO_RING1 = (short)body["flag1"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _FLAG1_CUSTOM._NO_RING2 = (short)body["flag1"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _FLAG1_CUSTOM._NO_WEAPON = (short)body["flag1"]["equipment"]["no_weapon"].GetInt();
				}
				if (flag1GP.Contains("stat"))
				{
					var statGP = body["flag1"]["stat"].Keys;
					// The only stat key read for flag1.
					if (statGP.Contains("ap_cr")) _FLAG1_STAT._AP_CR = (float)Convert.ToDouble(body["flag1"]["stat"]["ap_cr"]["$numberDecimal"].GetString());
				}
			}

			// Mirrors flag1, but reads "ap_dp" into _FLAG2_STAT instead of "ap_cr".
			if (body.Keys.Contains("flag2"))
			{
				var flag2GP = body["flag2"].Keys;
				if (flag2GP.Contains("has_flag2")) has_flag2 = (short)body["flag2"]["has_flag2"].GetInt();
				if (flag2GP.Contains("flag2_level")) flag2_level = (short)body["flag2"]["flag2_level"].GetInt();
				if (flag2GP.Contains("equipment"))
				{
					var equipmentGP = body["flag2"]["equipment"].Keys;
					if (equipmentGP.Contains("no_custom")) _FLAG2_CUSTOM._NO_CUSTOM = (short)body["flag2"]["equipment"]["no_custom"].GetInt();
					if (equipmentGP.Contains("no_necklace")) _FLAG2_CUSTOM._NO_NECKLACE = (short)body["flag2"]["equipment"]["no_necklace"].GetInt();
					if (equipmentGP.Contains("no_earring1")) _FLAG2_CUSTOM._NO_EARRING1 = (short)body["flag2"]["equipment"]["no_earring1"].GetInt();
					if (equipmentGP.Contains("no_earring2")) _FLAG2_CUSTOM._NO_EARRING2 = (short)body["flag2"]["equipment"]["no_earring2"].GetInt();
					if (equipmentGP.Contains("no_ring1")) _FLAG2_CUSTOM._NO_RING1 = (short)body["flag2"]["equipment"]["no_ring1"].GetInt();
					if (equipmentGP.Contains("no_ring2")) _FLAG2_CUSTOM._NO_RING2 = (short)body["flag2"]["equipment"]["no_ring2"].GetInt();
					if (equipmentGP.Contains("no_weapon")) _FLAG2_CUSTOM._NO_WEAPON = (short)body["flag2"]["equipment"]["no_weapon"].GetInt();
				}
				if (flag2GP.Contains("stat"))
				{
					var statGP = body["flag2"]["stat"].Keys;
					// The only stat key read for flag2.
					if (statGP.Contains("ap_dp")) _FLAG2_STAT._AP_DP = (float)Convert.ToDouble(body["flag2"]["stat"]["ap_dp"]["$numberDecimal"].GetString());
				}
			}

			// The target keys drop the "target_" prefix that the fields carry. Its "no_custom"
			// sits directly in "target", not in an "equipment" object.
			if (body.Keys.Contains("target"))
			{
				var targetGP = body["target"].Keys;
				if (targetGP.Contains("hp_level")) target_hp_level = (short)body["target"]["hp_level"].GetInt();
				// Uses the same decimal wrapper as the stats, so "hp_effect" must be an object
				// with a "$numberDecimal" string, not a bare number.
				if (targetGP.Contains("hp_effect")) target_hp_effect = (float)Convert.ToDouble(body["target"]["hp_effect"]["$numberDecimal"].GetString());
				if (targetGP.Contains("mineral_level")) target_mineral_level = (short)body["target"]["mineral_level"].GetInt();
				if (targetGP.Contains("mineral_effect")) target_mineral_effect = (float)Convert.ToDouble(body["target"]["mineral_effect"]["$numberDecimal"].GetString());
				if (targetGP.Contains("no_custom")) target_no_custom = (short)body["target"]["no_custom"].GetInt();
			}

			// Keys "level_0" to "level_5" map to skill_0_level to skill_5_level. Any key that is
			// missing leaves that level at its previous value, initially 1.
			if (body.Keys.Contains("skill"))
			{
				var skillGP = body["skill"].Keys;
				if (skillGP.Contains("level_0")) skill_0_level = (short)body["skill"]["level_0"].GetInt();
				if (skillGP.Contains("level_1")) skill_1_level = (short)body["skill"]["level_1"].GetInt();
				if (skillGP.Contains("level_2")) skill_2_level = (short)body["skill"]["level_2"].GetInt();
				if (skillGP.Contains("level_3")) skill_3_level = (short)body["skill"]["level_3"].GetInt();
				if (skillGP.Contains("level_4")) skill_4_level = (short)body["skill"]["level_4"].GetInt();
				if (skillGP.Contains("level_5")) skill_5_level = (short)body["skill"]["level_5"].GetInt();
				// The experience value is cast to short like the levels, so anything above 32767
				// wraps to a negative number.
				if (skillGP.Contains("level_5_exp")) skill_5_level_exp = (short)body["skill"]["level_5_exp"].GetInt();
			}

			// Every counter is independent. A reply can update damage alone and leave the other
			// sixteen counters as they were.
			if (body.Keys.Contains("analysis"))
			{
				var analysisGP = body["analysis"].Keys;
				// Each counter is parsed from its string, so "-3" reads as -3, since
				// Convert.ToInt64 accepts a leading sign.
				if (analysisGP.Contains("damage")) an_damage = Convert.ToInt64(body["analysis"]["damage"].GetString());
				if (analysisGP.Contains("touch")) an_touch = Convert.ToInt64(body["analysis"]["touch"].GetString());
				if (analysisGP.Contains("touch_reload")) an_touch_reload = Convert.ToInt64(body["analysis"]["touch_reload"].GetString());
				if (analysisGP.Contains("mineral_earn")) an_mineral_earn = Convert.ToInt64(body["analysis"]["mineral_earn"].GetString());
				if (analysisGP.Contains("gas_earn")) an_gas_earn = Convert.ToInt64(body["analysis"]["gas_earn"].GetString());
				if (analysisGP.Contains("magazine_earn")) an_magazine_earn = Convert.ToInt64(body["analysis"]["magazine_earn"].GetString());
				if (analysisGP.Contains("mineral_spend")) an_mineral_spend = Convert.ToInt64(body["analysis"]["mineral_spend"].GetString());
				if (analysisGP.Contains("gas_spend")) an_gas_spend = Convert.ToInt64(body["analysis"]["gas_spend"].GetString());
				if (analysisGP.Contains("magazine_spend")) an_magazine_spend = Convert.ToInt64(body["analysis"]["magazine_spend"].GetString());
				if (analysisGP.Contains("skill_0")) an_skill_0 = Convert.ToInt64(body["analysis"]["skill_0"].GetString());
				if (analysisGP.Contains("skill_1")) an_skill_1 = Convert.ToInt64(body["analysis"]["skill_1"].GetString());
				if (analysisGP.Contains("skill_2")) an_skill_2 = Convert.ToInt64(body["analysis"]["skill_2"].GetString());
				if (analysisGP.Contains("skill_3")) an_skill_3 = Convert.ToInt64(body["analysis"]["skill_3"].GetString());
				if (analysisGP.Contains("skill_4")) an_skill_4 = Convert.ToInt64(body["analysis"]["skill_4"].GetString());
				if (analysisGP.Contains("skill_5")) an_skill_5 = Convert.ToInt64(body["analysis"]["skill_5"].GetString());
				if (analysisGP.Contains("normal_drawing")) an_normal_drawing = Convert.ToInt64(body["analysis"]["normal_drawing"].GetString());
				if (analysisGP.Contains("advanced_drawing")) an_advanced_drawing = Convert.ToInt64(body["analysis"]["advanced_drawing"].GetString());
			}

			//=== medal[0]:bronze,[1]:silver,[2]:gold,[*][n] ===
			if (body.Keys.Contains("medal"))
			{
				// The medal rows are 0 for bronze, 1 for silver and 2 for gold. Each colour is
				// handled on its own, so a reply with only "gold" leaves the bronze and silver
				// rows unchanged.
				var medalGP = body["medal"].Keys;
				if (medalGP.Contains("bronze"))
				{
					// The local holds the row index, not a count, so key "noN" lands at medal[0,
					// N-1]. For example, bronze "no22" lands at medal[0, 21].
					var bronze = 0;
					var bronzeGP = body["medal"]["bronze"].Keys;
					// Only "no1" is checked. Once it is present, keys "no2" to "no22" are read
					// without checks, so the block expects all 22 keys to be there.
					if (bronzeGP.Contains("no1"))
					{
						medal[bronze, 0] = body["medal"]["bronze"]["no1"].GetInt();
						medal[bronze, 1] = body["medal"]["bronze"]["no2"].GetInt();
						medal[bronze, 2] = body["medal"]["bronze"]["no3"].GetInt();
						medal[bronze, 3] = body["medal"]["bronze"]["no4"].GetInt();
						medal[bronze, 4] = body["medal"]["bronze"]["no5"].GetInt();
						medal[bronze, 5] = body["medal"]["bronze"]["no6"].GetInt();
						medal[bronze, 6] = body["medal"]["bronze"]["no7"].GetInt();
						medal[bronze, 7] = body["medal"]["bronze"]["no8"].GetInt();
						medal[bronze, 8] = body["medal"]["bronze"]["no9"].GetInt();
						medal[bronze, 9] = body["medal"]["bronze"]["no10"].GetInt();
						medal[bronze, 10] = body["medal"]["bronze"]["no11"].GetInt();
						medal[bronze, 11] = body["medal"]["bronze"]["no12"].GetInt();
						medal[bronze, 12] = body["medal"]["bronze"]["no13"].GetInt();
						medal[bronze, 13] = body["medal"]["bronze"]["no14"].GetInt();
						medal[bronze, 14] = body["medal"]["bronze"]["no15"].GetInt();
						medal[bronze, 15] = body["medal"]["bronze"]["no16"].GetInt();
						medal[bronze, 16] = body["medal"]["bronze"]["no17"].GetInt();
						medal[bronze, 17] = body["medal"]["bronze"]["no18"].GetInt();
						medal[bronze, 18] = body["medal"]["bronze"]["no19"].GetInt();
						medal[bronze, 19] = body["medal"]["bronze"]["no20"].GetInt();
						medal[bronze, 20] = body["medal"]["bronze"]["no21"].GetInt();
						// Column 21 is the last index of the second dimension, which has size 22.
						// A key such as "no23" is never read.
						medal[bronze, 21] = body["medal"]["bronze"]["no22"].GetInt();
					}
				}
				if (medalGP.Contains("silver"))
				{
					// Row 1. For example, silver "no1" lands at medal[1, 0].
					var silver = 1;
					var silverGP = body["medal"]["silver"].Keys;
					// As with bronze, the presence of "no1" commits the parse to reading all 22
					// silver keys.
					if (silverGP.Contains("no1"))
					{
						medal[silver, 0] = body["medal"]["silver"]["no1"].GetInt();
						medal[silver, 1] = body["medal"]["silver"]["no2"].GetInt();
						medal[silver, 2] = body["medal"]["silver"]["no3"].GetInt();
						medal[silver, 3] = body["medal"]["silver"]["no4"].GetInt();
						medal[silver, 4] = body["medal"]["silver"]["no5"].GetInt();
						medal[silver, 5] = body["medal"]["silver"]["no6"].GetInt();
						medal[silver, 6] = body["medal"]["silver"]["no7"].GetInt();
						medal[silver, 7] = body["medal"]["silver"]["no8"].GetInt();
						medal[silver, 8] = body["medal"]["silver"]["no9"].GetInt();
						medal[silver, 9] = body["medal"]["silver"]["no10"].GetInt();
						medal[silver, 10] = body["medal"]["silver"]["no11"].GetInt();
						medal[silver, 11] = body["medal"]["silver"]["no12"].GetInt();
						medal[silver, 12] = body["medal"]["silver"]["no13"].GetInt();
						medal[silver, 13] = body["medal"]["silver"]["no14"].GetInt();
						medal[silver, 14] = body["medal"]["silver"]["no15"].GetInt();
						medal[silver, 15] = body["medal"]["silver"]["no16"].GetInt();
						medal[silver, 16] = body["medal"]["silver"]["no17"].GetInt();
						medal[silver, 17] = body["medal"]["silver"]["no18"].GetInt();
						medal[silver, 18] = body["medal"]["silver"]["no19"].GetInt();
						medal[silver, 19] = body["medal"]["silver"]["no20"].GetInt();
						medal[silver, 20] = body["medal"]["silver"]["no21"].GetInt();
						medal[silver, 21] = body["medal"]["silver"]["no22"].GetInt();
					}
				}
				if (medalGP.Contains("gold"))
				{
					// Row 2. For example, gold "no10" lands at medal[2, 9].
					var gold = 2;
					var goldGP = body["medal"]["gold"].Keys;
					// The same all-or-nothing read of 22 keys, this time for gold.
					if (goldGP.Contains("no1"))
					{
						medal[gold, 0] = body["medal"]["gold"]["no1"].GetInt();
						medal[gold, 1] = body["medal"]["gold"]["no2"].GetInt();
						medal[gold, 2] = body["medal"]["gold"]["no3"].GetInt();
						medal[gold, 3] = body["medal"]["gold"]["no4"].GetInt();
						medal[gold, 4] = body["medal"]["gold"]["no5"].GetInt();
						medal[gold, 5] = body["medal"]["gold"]["no6"].GetInt();
						medal[gold, 6] = body["medal"]["gold"]["no7"].GetInt();
						medal[gold, 7] = body["medal"]["gold"]["no8"].GetInt();
						medal[gold, 8] = body["medal"]["gold"]["no9"].GetInt();
						medal[gold, 9] = body["medal"]["gold"]["no10"].GetInt();
						medal[gold, 10] = body["medal"]["gold"]["no11"].GetInt();
						medal[gold, 11] = body["medal"]["gold"]["no12"].GetInt();
						medal[gold, 12] = body["medal"]["gold"]["no13"].GetInt();
						medal[gold, 13] = body["medal"]["gold"]["no14"].GetInt();
						medal[gold, 14] = body["medal"]["gold"]["no15"].GetInt();
						medal[gold, 15] = body["medal"]["gold"]["no16"].GetInt();
						medal[gold, 16] = body["medal"]["gold"]["no17"].GetInt();
						medal[gold, 17] = body["medal"]["gold"]["no18"].GetInt();
						medal[gold, 18] = body["medal"]["gold"]["no19"].GetInt();
						medal[gold, 19] = body["medal"]["gold"]["no20"].GetInt();
						medal[gold, 20] = body["medal"]["gold"]["no21"].GetInt();
						medal[gold, 21] = body["medal"]["gold"]["no22"].GetInt();
					}
				}
			}

			//0:achive/1:daily
			if (body.Keys.Contains("mission"))
			{
				// The attendance values and the two mission rows are checked separately, so any
				// one of them can appear without the others.
				var missionGP = body["mission"].Keys;
				// The three attendance ints are plain fields, independent of the mission array,
				// and each is updated only when its own key is present.
				if (missionGP.Contains("attend"))
				{
					var attendGP = body["mission"]["attend"].Keys;
					if (attendGP.Contains("inarow")) attend_inarow = body["mission"]["attend"]["inarow"].GetInt();
					if (attendGP.Contains("times")) attend_times = body["mission"]["attend"]["times"].GetInt();
					if (attendGP.Contains("receive")) attend_receive = body["mission"]["attend"]["receive"].GetInt();
				}
				if (missionGP.Contains("achive"))
				{
					// Row 0 of mission. For example, achive "no5" lands at mission[0, 4].
					var achive = 0;
					var achiveGP = body["mission"]["achive"].Keys;
					// Presence of "no1" is the only check. The remaining 19 achive keys are then
					// read unconditionally.
					if (achiveGP.Contains("no1"))
					{
						mission[achive, 0] = body["mission"]["achive"]["no1"].GetInt();
						mission[achive, 1] = body["mission"]["achive"]["no2"].GetInt();
						mission[achive, 2] = body["mission"]["achive"]["no3"].GetInt();
						mission[achive, 3] = body["mission"]["achive"]["no4"].GetInt();
						mission[achive, 4] = body["mission"]["achive"]["no5"].GetInt();
						mission[achive, 5] = body["mission"]["achive"]["no6"].GetInt();
						mission[achive, 6] = body["mission"]["achive"]["no7"].GetInt();
						mission[achive, 7] = body["mission"]["achive"]["no8"].GetInt();
						mission[achive, 8] = body["mission"]["achive"]["no9"].GetInt();
						mission[achive, 9] = body["mission"]["achive"]["no10"].GetInt();
						mission[achive, 10] = body["mission"]["achive"]["no11"].GetInt();
						mission[achive, 11] = body["mission"]["achive"]["no12"].GetInt();
						mission[achive, 12] = body["mission"]["achive"]["no13"].GetInt();
						mission[achive, 13] = body["mission"]["achive"]["no14"].GetInt();
						mission[achive, 14] = body["mission"]["achive"]["no15"].GetInt();
						mission[achive, 15] = body["mission"]["achive"]["no16"].GetInt();
						mission[achive, 16] = body["mission"]["achive"]["no17"].GetInt();
						mission[achive, 17] = body["mission"]["achive"]["no18"].GetInt();
						mission[achive, 18] = body["mission"]["achive"]["no19"].GetInt();
						// Column 19 is the last index of the second dimension, which has size 20.
						mission[achive, 19] = body["mission"]["achive"]["no20"].GetInt();
					}
				}
				if (missionGP.Contains("daily"))
				{
					// Row 1 of mission. For example, daily "no20" lands at mission[1, 19].
					var daily = 1;
					var dailyGP = body["mission"]["daily"].Keys;
					// The same pattern as achive: once "no1" is present, keys "no2" to "no20" are
					// all read without checks.
					if (dailyGP.Contains("no1"))
					{
						mission[daily, 0] = body["mission"]["daily"]["no1"].GetInt();
						mission[daily, 1] = body["mission"]["daily"]["no2"].GetInt();
						mission[daily, 2] = body["mission"]["daily"]["no3"].GetInt();
						mission[daily, 3] = body["mission"]["daily"]["no4"].GetInt();
						mission[daily, 4] = body["mission"]["daily"]["no5"].GetInt();
						mission[daily, 5] = body["mission"]["daily"]["no6"].GetInt();
						mission[daily, 6] = body["mission"]["daily"]["no7"].GetInt();
						mission[daily, 7] = body["mission"]["daily"]["no8"].GetInt();
						mission[daily, 8] = body["mission"]["daily"]["no9"].GetInt();
						mission[daily, 9] = body["mission"]["daily"]["no10"].GetInt();
						mission[daily, 10] = body["mission"]["daily"]["no11"].GetInt();
						mission[daily, 11] = body["mission"]["daily"]["no12"].GetInt();
						mission[daily, 12] = body["mission"]["daily"]["no13"].GetInt();
						mission[daily, 13] = body["mission"]["daily"]["no14"].GetInt();
						mission[daily, 14] = body["mission"]["daily"]["no15"].GetInt();
						mission[daily, 15] = body["mission"]["daily"]["no16"].GetInt();
						mission[daily, 16] = body["mission"]["daily"]["no17"].GetInt();
						mission[daily, 17] = body["mission"]["daily"]["no18"].GetInt();
						mission[daily, 18] = body["mission"]["daily"]["no19"].GetInt();
						mission[daily, 19] = body["mission"]["daily"]["no20"].GetInt();
					}
				}
			}
		}
	}
}
