// Stand-in for the game's server: one player's record, kept in memory, and the profile that UINFO
// and REQARENA send.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// A mail waiting in a player's box until READMAIL takes it.
    /// </summary>
    public sealed class Mail
    {
        public string Id;
        public int Type;
        public string Item;
        public int Count;
        public DateTime RegDate;
    }

    /// <summary>
    /// One player, created by the first LOGIN of a did. Balances, score and counters are plain
    /// fields; units, target, skills, medals and missions live in Profile, already in the shape
    /// UINFO.parseBody reads (levels as integers, stats as {"$numberDecimal": "..."}).
    /// </summary>
    public sealed class Player
    {
        public const int MedalKinds = 22;
        public const int MissionCount = 20;

        public static readonly string[] Units = { "marine", "marine2", "tank", "drone", "flag1", "flag2" };
        public static readonly string[] Grades = { "bronze", "silver", "gold" };
        /// <summary>Most medals of one kind a player holds, per grade (LocalDB's maximums).</summary>
        public static readonly int[] MedalMax = { 20, 50, 80 };
        public static readonly string[] AnalysisKeys =
        {
            "damage", "touch", "touch_reload", "mineral_earn", "gas_earn", "magazine_earn",
            "mineral_spend", "gas_spend", "magazine_spend", "skill_0", "skill_1", "skill_2",
            "skill_3", "skill_4", "skill_5", "normal_drawing", "advanced_drawing"
        };
        private static readonly string[] StatKeys =
        {
            "hp", "dp", "sp", "as", "as_pvp", "av", "cr", "cd", "cdi", "cdd", "cdi_pvp", "cdd_pvp",
            "cdi_boss", "cdd_boss", "di", "dd", "di_pvp", "dd_pvp", "di_boss", "dd_boss"
        };

        public string Did;
        public string Uid;
        public string Uname;
        public string Lang = string.Empty;
        public string PushToken = string.Empty;
        public long Mineral = 100000;
        public long Gas = 10000;
        public long Magazine = 10;
        public int Score = 1000;
        public int ArenaWin;
        public int ArenaLose;
        /// <summary>The arena match REQARENA opened and RESARENA closes, with the opponent's uid.</summary>
        public string ArenaId = string.Empty;
        public string ArenaOther = string.Empty;
        /// <summary>The day (UTC) of the last login, for attendance and daily missions.</summary>
        public DateTime LastDay = DateTime.MinValue;
        public JsonObject Profile = NewProfile();
        public Dictionary<string, long> Analysis = new Dictionary<string, long>();
        public List<Mail> Mails = new List<Mail>();
        public HashSet<string> UsedCoupons = new HashSet<string>();

        public Player(string did, int n)
        {
            Did = did;
            Uid = "u" + n;
            Uname = "Marine_" + n;
            foreach (string key in AnalysisKeys)
            {
                Analysis[key] = 0;
            }
        }

        /// <summary>The block at a dotted path of Profile, e.g. "marine.stat".</summary>
        public JsonObject Block(string path)
        {
            JsonNode node = Profile;
            foreach (string part in path.Split('.'))
            {
                node = node[part];
            }
            return (JsonObject)node;
        }

        public int Int(string path, string key) => Block(path)[key].GetValue<int>();

        public void SetInt(string path, string key, int value) => Block(path)[key] = value;

        public bool Has(string unit) => unit == "marine" || Int(unit, "has_" + unit) == 1;

        public int MarineLevel => Int("marine", "marine_level");

        /// <summary>Adds to a {"$numberDecimal": "..."} value.</summary>
        public void AddDecimal(string path, string key, double amount)
        {
            JsonObject block = Block(path);
            block[key] = Decimal(double.Parse(block[key]["$numberDecimal"].GetValue<string>(), CultureInfo.InvariantCulture) + amount);
        }

        /// <summary>
        /// Ten per level of every owned unit and its bullet, the target and the skills, plus one per
        /// medal held.
        /// </summary>
        public int Power()
        {
            int levels = Int("target", "hp_level") + Int("target", "mineral_level");
            foreach (string unit in Units)
            {
                if (!Has(unit)) continue;
                levels += Int(unit, unit + "_level");
                if (Block(unit).ContainsKey("bullet")) levels += Int(unit + ".bullet", "bullet_level");
            }
            for (int i = 0; i <= 5; i++)
            {
                levels += Int("skill", "level_" + i);
            }
            int medals = 0;
            foreach (string grade in Grades)
            {
                for (int no = 1; no <= MedalKinds; no++)
                {
                    medals += Int("medal." + grade, "no" + no);
                }
            }
            return levels * 10 + medals;
        }

        /// <summary>
        /// The whole profile as UINFO sends it, every key present. For REQARENA this player is the
        /// opponent and viewer the one asking; myinfo is always the viewer's own.
        /// </summary>
        public JsonObject Render(Player viewer)
        {
            JsonObject o = (JsonObject)Profile.DeepClone();
            o["uid"] = Uid;
            o["uname"] = Uname;
            o["myinfo"] = new JsonObject { ["arenaid"] = viewer.ArenaId, ["score"] = viewer.Score };
            o["player"] = new JsonObject
            {
                ["mineral"] = Text(Mineral), ["gas"] = Text(Gas), ["magazine"] = Text(Magazine), ["score"] = Score, ["power"] = Power()
            };
            JsonObject analysis = new JsonObject();
            foreach (string key in AnalysisKeys)
            {
                analysis[key] = Text(Analysis[key]);
            }
            o["analysis"] = analysis;
            return o;
        }

        public static string Text(long value) => value.ToString(CultureInfo.InvariantCulture);

        public static JsonObject Decimal(double value)
        {
            return new JsonObject { ["$numberDecimal"] = value.ToString("0.######", CultureInfo.InvariantCulture) };
        }

        /// <summary>
        /// A new player's profile: the marine owned, the helper units not yet, level 1 everywhere,
        /// custom 0, empty accessory slots (-1), base stats for the shooting units.
        /// </summary>
        private static JsonObject NewProfile()
        {
            return new JsonObject
            {
                ["marine"] = Unit("marine", 1, null, 1000, 5, 10, 1.0, 5, 20),
                ["marine2"] = Unit("marine2", 0, null, 500, 0, 10, 1.0, 5, 20),
                ["tank"] = Unit("tank", 0, null, 800, 0, 20, 2.0, 5, 30),
                ["drone"] = Unit("drone", 0, new[] { "ap_am", "ap_ag" }),
                ["flag1"] = Unit("flag1", 0, new[] { "ap_cr" }),
                ["flag2"] = Unit("flag2", 0, new[] { "ap_dp" }),
                ["target"] = new JsonObject
                {
                    ["hp_level"] = 1, ["hp_effect"] = Decimal(0), ["mineral_level"] = 1, ["mineral_effect"] = Decimal(0), ["no_custom"] = 0
                },
                ["skill"] = new JsonObject
                {
                    ["level_0"] = 1, ["level_1"] = 1, ["level_2"] = 1, ["level_3"] = 1, ["level_4"] = 1, ["level_5"] = 1, ["level_5_exp"] = 0
                },
                ["medal"] = new JsonObject { ["bronze"] = Numbered(MedalKinds), ["silver"] = Numbered(MedalKinds), ["gold"] = Numbered(MedalKinds) },
                ["mission"] = new JsonObject
                {
                    ["attend"] = new JsonObject { ["inarow"] = 0, ["times"] = 0, ["receive"] = 0 },
                    ["achive"] = Numbered(MissionCount),
                    ["daily"] = Numbered(MissionCount)
                }
            };
        }

        /// <summary>
        /// A unit block. Helper units (drone, flags) name their percent stats in helperStats; the
        /// shooting units (helperStats null) get a bullet and the full stat block, with as and
        /// as_pvp the seconds between shots.
        /// </summary>
        private static JsonObject Unit(string name, int has, string[] helperStats, double hp = 0, double dp = 0, double sp = 0,
            double attackDelay = 0, double cr = 0, double cd = 0)
        {
            JsonObject unit = new JsonObject { ["has_" + name] = has };
            if (name == "marine") unit["marine_rank"] = 1;
            unit[name + "_level"] = 1;
            JsonObject stat = new JsonObject();
            foreach (string key in helperStats ?? StatKeys)
            {
                stat[key] = Decimal(0);
            }
            if (helperStats == null)
            {
                unit["bullet"] = new JsonObject { ["bullet_level"] = 1, ["bullet_sp"] = Decimal(0), ["no_custom"] = 0 };
                stat["hp"] = Decimal(hp);
                stat["dp"] = Decimal(dp);
                stat["sp"] = Decimal(sp);
                stat["as"] = Decimal(attackDelay);
                stat["as_pvp"] = Decimal(attackDelay);
                stat["cr"] = Decimal(cr);
                stat["cd"] = Decimal(cd);
            }
            unit["equipment"] = new JsonObject
            {
                ["no_custom"] = 0, ["no_necklace"] = -1, ["no_earring1"] = -1, ["no_earring2"] = -1,
                ["no_ring1"] = -1, ["no_ring2"] = -1, ["no_weapon"] = 0
            };
            unit["stat"] = stat;
            return unit;
        }

        /// <summary>{"no1": 0, ..., "noN": 0}.</summary>
        private static JsonObject Numbered(int count)
        {
            JsonObject o = new JsonObject();
            for (int no = 1; no <= count; no++)
            {
                o["no" + no] = 0;
            }
            return o;
        }
    }
}
