// Stand-in for the game's server: the answer to each command class of the client (src/*.cs
// deriving from BASE). Each reply holds the keys that class's parseBody reads, with the JSON types
// it reads them as.
//
// Who credits what: the client adds every reward it receives (missions, attendance, consumables,
// mail, gas coupons, purchases, arena gas, medal overflow) to its own earnings and reports them with
// REFRESHASSET, which adds them here. So those replies only state the amount; crediting it here too
// would count it twice. Spending is never reported, so each request that spends takes its cost here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
    public sealed partial class Server
    {
        private const int MaxLevel = 100;
        private const int MaxSkillLevel = 30;
        private const int MaxSkillExLevel = 10;

        private Dictionary<string, Func<Request, JsonObject>> Handlers()
        {
            return new Dictionary<string, Func<Request, JsonObject>>
            {
                ["AMS"] = r => new JsonObject
                {
                    ["mtYN"] = Settings.Maintenance ? "y" : "n",
                    ["appDesc"] = Settings.Maintenance ? "The server is under maintenance." : string.Empty
                },
                ["VERCHK"] = r => new JsonObject
                {
                    ["major"] = Settings.MajorUpdate ? "y" : "n",
                    ["minor"] = Settings.MinorUpdate ? "y" : "n",
                    ["murl"] = Settings.Murl ?? string.Empty
                },
                ["LOGIN"] = Login,
                ["RENEW"] = r => new JsonObject { ["at"] = IssueToken(r.P) },
                ["UINFO"] = r => r.P.Render(r.P),
                ["NICKNAME"] = Nickname,
                ["REFRESHASSET"] = RefreshAsset,
                ["UPGRADEMARINE"] = r => Upgrade(r, "marine", "marine", "marine_level", MaxLevel,
                    "marine.stat.hp", "av_hp", "marine.stat.dp", "av_dp", "marine.stat.sp", "av_sp", "marine.stat.cd", "av_cd"),
                ["UPGRADEMARINE2"] = r => Upgrade(r, "marine2", "marine2", "marine2_level", MaxLevel, "marine2.stat.sp", "av_sp"),
                ["UPGRADETANK"] = r => Upgrade(r, "tank", "tank", "tank_level", MaxLevel, "tank.stat.sp", "av_sp"),
                ["UPGRADEDRONE"] = r => Upgrade(r, "drone", "drone", "drone_level", MaxLevel,
                    "drone.stat.ap_am", "ap_am", "drone.stat.ap_ag", "ap_ag"),
                ["UPGRADEFLAG1"] = r => Upgrade(r, "flag1", "flag1", "flag1_level", MaxLevel, "flag1.stat.ap_cr", "ap_cr"),
                ["UPGRADEFLAG2"] = r => Upgrade(r, "flag2", "flag2", "flag2_level", MaxLevel, "flag2.stat.ap_dp", "ap_dp"),
                ["UPGRADEBULLET"] = r => Upgrade(r, "marine", "marine.bullet", "bullet_level", MaxLevel, "marine.bullet.bullet_sp", "av_sp"),
                ["UPGRADEGRENADE"] = r => Upgrade(r, "marine2", "marine2.bullet", "bullet_level", MaxLevel, "marine2.bullet.bullet_sp", "av_sp"),
                ["UPGRADECANNONBALL"] = r => Upgrade(r, "tank", "tank.bullet", "bullet_level", MaxLevel, "tank.bullet.bullet_sp", "av_sp"),
                ["UPGRADETARGETHP"] = r => Upgrade(r, "marine", "target", "hp_level", MaxLevel, "target.hp_effect", "acq_value"),
                ["UPGRADETARGETMINERAL"] = r => Upgrade(r, "marine", "target", "mineral_level", MaxLevel, "target.mineral_effect", "acq_value"),
                ["UPGRADESKILL"] = r => Upgrade(r, "marine", "skill", "level_" + r.I("index", 0, 5), MaxSkillLevel),
                ["UPGRADESKILLEX"] = UpgradeSkillEx,
                ["DOSKILL"] = DoSkill,
                ["BUYCUSTOM"] = BuyCustom,
                ["BUYHERO"] = BuyHero,
                ["BUYCONSUME"] = BuyConsume,
                ["REWARDMISSION"] = RewardMission,
                ["REWARDATTEND"] = RewardAttend,
                ["ENTERCOUPON"] = EnterCoupon,
                ["MAILLIST"] = MailList,
                ["READMAIL"] = ReadMail,
                ["NORMALDRAWING"] = r => Drawing(r, "normal_drawing", 80, 17),
                ["ADVANCEDDRAWING"] = r => Drawing(r, "advanced_drawing", 40, 45),
                ["POWERRANK"] = r => Ranks(r, p => p.Power(), p => new JsonObject { ["power"] = p.Power() }),
                ["ARENARANK"] = r => Ranks(r, p => p.Score, p => new JsonObject { ["arena_win"] = p.ArenaWin, ["arena_lose"] = p.ArenaLose }),
                ["REQARENA"] = ReqArena,
                ["RESARENA"] = ResArena,
                ["IAP"] = Iap,
                ["REPORTBUG"] = r =>
                {
                    reports.Add(r.P.Uid + " " + r.S("app") + ": " + r.S("contents"));
                    return new JsonObject();
                }
            };
        }

        /// <summary>
        /// Creates the player on the first login of a did (uname Marine_n, starting balances, the
        /// mails of the settings). Every login may start a new day.
        /// </summary>
        private JsonObject Login(Request r)
        {
            string did = r.S("did"), lang = r.S("lang"), pt = r.S("pt");
            if (did.Length == 0) throw new Refused(BadRequest, "did missing");
            Player p;
            if (!byDid.TryGetValue(did, out p))
            {
                p = new Player(did, players.Count + 1);
                players.Add(p);
                byDid[did] = p;
                foreach (Reward mail in Settings.Mails)
                {
                    mailCount++;
                    p.Mails.Add(new Mail { Id = "m" + mailCount, Type = 0, Item = mail.Item, Count = mail.Count, RegDate = DateTime.UtcNow });
                }
            }
            p.Lang = lang;
            p.PushToken = pt;
            NewDay(p);
            return new JsonObject { ["at"] = IssueToken(p) };
        }

        /// <summary>
        /// A fresh token. Earlier ones stay valid, so requests already on their way still count.
        /// </summary>
        private string IssueToken(Player p)
        {
            string token = Guid.NewGuid().ToString("N");
            byToken[token] = p;
            return token;
        }

        /// <summary>
        /// On the first login of a day (UTC): one more attendance (in a row if yesterday was one),
        /// its reward not yet received, and the daily missions start over.
        /// </summary>
        private static void NewDay(Player p)
        {
            DateTime today = DateTime.UtcNow.Date;
            if (p.LastDay == today) return;
            p.SetInt("mission.attend", "inarow", p.LastDay == today.AddDays(-1) ? p.Int("mission.attend", "inarow") + 1 : 1);
            p.SetInt("mission.attend", "times", p.Int("mission.attend", "times") + 1);
            p.SetInt("mission.attend", "receive", 0);
            for (int no = 1; no <= Player.MissionCount; no++)
            {
                p.SetInt("mission.daily", "no" + no, 0);
            }
            p.LastDay = today;
        }

        private JsonObject Nickname(Request r)
        {
            string uname = r.S("uname");
            r.P.Uname = uname;
            return new JsonObject { ["uname"] = uname };
        }

        /// <summary>
        /// Adds what the client earned since its last report; answers the new totals (as strings)
        /// and the unread mail count.
        /// </summary>
        private static JsonObject RefreshAsset(Request r)
        {
            Player p = r.P;
            long mineral = r.Amount("mineral"), gas = r.Amount("gas"), magazine = r.Amount("magazine");
            long touch = r.Amount("touch"), touchReload = r.Amount("touch_reload"), damage = r.Amount("damage");
            p.Mineral += mineral;
            p.Gas += gas;
            p.Magazine += magazine;
            p.Analysis["mineral_earn"] += mineral;
            p.Analysis["gas_earn"] += gas;
            p.Analysis["magazine_earn"] += magazine;
            p.Analysis["touch"] += touch;
            p.Analysis["touch_reload"] += touchReload;
            p.Analysis["damage"] += damage;
            return new JsonObject
            {
                ["mineral"] = Player.Text(p.Mineral),
                ["gas"] = Player.Text(p.Gas),
                ["magazine"] = Player.Text(p.Magazine),
                ["umc"] = p.Mails.Count
            };
        }

        /// <summary>
        /// Takes a cost; refused (nothing taken) when a balance is short.
        /// </summary>
        private static void Pay(Player p, long mineral, long gas, long magazine)
        {
            if (p.Mineral < mineral || p.Gas < gas || p.Magazine < magazine) throw new Refused(NotEnough, "not enough");
            p.Mineral -= mineral;
            p.Gas -= gas;
            p.Magazine -= magazine;
            p.Analysis["mineral_spend"] += mineral;
            p.Analysis["gas_spend"] += gas;
            p.Analysis["magazine_spend"] += magazine;
        }

        /// <summary>
        /// Raises levelKey of block by one and takes the mineral and gas sent; the unit owner must
        /// be owned. adds pairs a stat ("block.key", a {"$numberDecimal"}) with the request key whose
        /// value the new level adds to it. Answers the new level and balances.
        /// </summary>
        private static JsonObject Upgrade(Request r, string owner, string block, string levelKey, int max, params string[] adds)
        {
            Player p = r.P;
            if (!p.Has(owner)) throw new Refused(NotAllowed, owner + " not owned");
            int level = p.Int(block, levelKey);
            if (level >= max) throw new Refused(NotAllowed, "level at its maximum");
            double[] values = new double[adds.Length / 2];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = r.D(adds[2 * i + 1]);
            }
            Pay(p, r.Amount("mineral"), r.Amount("gas"), 0);
            p.SetInt(block, levelKey, level + 1);
            for (int i = 0; i < values.Length; i++)
            {
                int dot = adds[2 * i].LastIndexOf('.');
                p.AddDecimal(adds[2 * i].Substring(0, dot), adds[2 * i].Substring(dot + 1), values[i]);
            }
            return new JsonObject { ["level"] = level + 1, ["mineral"] = ToInt(p.Mineral), ["gas"] = ToInt(p.Gas) };
        }

        /// <summary>
        /// The rewarded ad: the client counts the auto-fire skill's experience and level; kept as sent.
        /// </summary>
        private static JsonObject UpgradeSkillEx(Request r)
        {
            int level = r.I("level", 1, MaxSkillExLevel), exp = r.I("exp", 0, short.MaxValue);
            r.P.SetInt("skill", "level_5", level);
            r.P.SetInt("skill", "level_5_exp", exp);
            return new JsonObject { ["level"] = level };
        }

        private static JsonObject DoSkill(Request r)
        {
            int type = r.I("skill_type", 0, 5);
            long gas = r.Amount("gas");
            Pay(r.P, 0, gas, 0);
            r.P.Analysis["skill_" + type]++;
            return new JsonObject { ["skill_type"] = type, ["gas"] = ToInt(gas) };
        }

        /// <summary>
        /// custom_type follows CustomType (Target, Marine, Marine2, Tank, Weapon, Bullet, Grenade,
        /// CannonBall, Drone, Flag1, Flag2); the custom is stored where UINFO sends it.
        /// </summary>
        private static JsonObject BuyCustom(Request r)
        {
            string[] blocks = { "target", "marine.equipment", "marine2.equipment", "tank.equipment", "marine.equipment",
                "marine.bullet", "marine2.bullet", "tank.bullet", "drone.equipment", "flag1.equipment", "flag2.equipment" };
            int type = r.I("custom_type", 0, blocks.Length - 1);
            int no = r.I("no_custom", 0, short.MaxValue);
            long mineral = r.Amount("mineral"), gas = r.Amount("gas");
            Pay(r.P, mineral, gas, 0);
            r.P.SetInt(blocks[type], type == 4 ? "no_weapon" : "no_custom", no);
            return new JsonObject { ["custom_type"] = type, ["no_custom"] = no, ["mineral"] = ToInt(mineral), ["gas"] = ToInt(gas) };
        }

        /// <summary>
        /// storeherotype follows StoreHeroType: Marine2, Tank, Drone, Flag1, Flag2.
        /// </summary>
        private static JsonObject BuyHero(Request r)
        {
            int type = r.I("storeherotype", 0, 4);
            string unit = Player.Units[type + 1];
            long gas = r.Amount("gas");
            if (r.P.Has(unit)) throw new Refused(NotAllowed, unit + " already owned");
            Pay(r.P, 0, gas, 0);
            r.P.SetInt(unit, "has_" + unit, 1);
            return new JsonObject { ["storeherotype"] = type, ["gas"] = ToInt(gas) };
        }

        /// <summary>
        /// Takes the gas; the mineral or magazine bought is credited by the client.
        /// </summary>
        private static JsonObject BuyConsume(Request r)
        {
            int type = r.I("consume_type", 0, 2);
            long mineral = r.Amount("mineral"), gas = r.Amount("gas"), magazine = r.Amount("magazine");
            Pay(r.P, 0, gas, 0);
            return new JsonObject { ["consume_type"] = type, ["mineral"] = ToInt(mineral), ["gas"] = ToInt(gas), ["magazine"] = ToInt(magazine) };
        }

        /// <summary>
        /// Moves mission no (1..20) of "achive" or "daily" one step on; no 0 grants nothing.
        /// </summary>
        private static JsonObject RewardMission(Request r)
        {
            string type = r.S("type");
            if (type != "achive" && type != "daily") throw new Refused(BadRequest, "type must be achive or daily");
            int no = r.I("no", 0, Player.MissionCount);
            JsonObject reply = new JsonObject
            {
                ["type"] = type,
                ["no"] = no,
                ["mineral"] = ToInt(r.Amount("mineral")),
                ["gas"] = ToInt(r.Amount("gas")),
                ["magazine"] = ToInt(r.Amount("magazine"))
            };
            if (no > 0)
            {
                r.P.SetInt("mission." + type, "no" + no, r.P.Int("mission." + type, "no" + no) + 1);
            }
            return reply;
        }

        /// <summary>
        /// Today's attendance reward, once a day. type 1..3 is mineral, gas, magazine; 4..8 a hero
        /// (Marine2, Tank, Drone, Flag1, Flag2), who joins.
        /// </summary>
        private static JsonObject RewardAttend(Request r)
        {
            int type = r.I("type", 1, 8);
            int count = r.I("count", 0, int.MaxValue);
            if (r.P.Int("mission.attend", "receive") == 1) throw new Refused(NotAllowed, "already received today");
            r.P.SetInt("mission.attend", "receive", 1);
            if (type >= 4)
            {
                r.P.SetInt(Player.Units[type - 3], "has_" + Player.Units[type - 3], 1);
            }
            return new JsonObject { ["type"] = type, ["count"] = count };
        }

        /// <summary>
        /// reason follows ResultCode.Result_EnterCoupon: 0 Complete, 1 CouponNotFound, 2 CouponUsed,
        /// always with result 0. The client credits a GAS reward itself; other items are credited here.
        /// </summary>
        private JsonObject EnterCoupon(Request r)
        {
            string code = r.S("ccode").Trim().ToUpperInvariant();
            Reward reward;
            int reason = 0;
            if (!Settings.Coupons.TryGetValue(code, out reward)) reason = 1;
            else if (!r.P.UsedCoupons.Add(code)) reason = 2;
            else if (reward.Item == "MINERAL") r.P.Mineral += reward.Count;
            else if (reward.Item == "MAGAZINE") r.P.Magazine += reward.Count;
            return new JsonObject
            {
                ["ccode"] = code,
                ["reason"] = reason,
                ["reward_item"] = reason == 0 ? reward.Item : string.Empty,
                ["reward_count"] = reason == 0 ? reward.Count : 0
            };
        }

        private static JsonObject MailList(Request r)
        {
            JsonArray mails = new JsonArray();
            foreach (Mail mail in r.P.Mails)
            {
                mails.Add(new JsonObject
                {
                    ["_id"] = mail.Id,
                    ["type"] = mail.Type,
                    ["reward_item"] = mail.Item,
                    ["reward_count"] = mail.Count,
                    ["regdate"] = mail.RegDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
                });
            }
            return new JsonObject { ["mails"] = mails };
        }

        /// <summary>
        /// Takes the mail out of the box; answers its item and count, which the client credits.
        /// </summary>
        private static JsonObject ReadMail(Request r)
        {
            string id = r.S("_id");
            Mail mail = r.P.Mails.Find(m => m.Id == id);
            if (mail == null) throw new Refused(NotFound, "no such mail");
            r.P.Mails.Remove(mail);
            return new JsonObject { ["item"] = mail.Item, ["count"] = mail.Count };
        }

        /// <summary>
        /// Takes the cost sent and draws three medals: bronze with chance bronze %, silver with
        /// silver %, else gold; kind 1..22. Each adds one to the player's count, up to the grade's
        /// maximum (the client pays for the overflow).
        /// </summary>
        private JsonObject Drawing(Request r, string counter, int bronze, int silver)
        {
            long mineral = r.Amount("mineral"), gas = r.Amount("gas");
            Pay(r.P, mineral, gas, 0);
            r.P.Analysis[counter]++;
            JsonObject reply = new JsonObject { ["mineral"] = ToInt(mineral), ["gas"] = ToInt(gas) };
            for (int slot = 1; slot <= 3; slot++)
            {
                int roll = random.Next(100);
                int grade = roll < bronze ? 0 : roll < bronze + silver ? 1 : 2;
                int no = random.Next(1, Player.MedalKinds + 1);
                string path = "medal." + Player.Grades[grade];
                r.P.SetInt(path, "no" + no, Math.Min(r.P.Int(path, "no" + no) + 1, Player.MedalMax[grade]));
                reply["slot" + slot] = new JsonObject { ["grade"] = Player.Grades[grade], ["no"] = no };
            }
            return reply;
        }

        /// <summary>
        /// Every player by key, highest first, ties in order of joining; orders run 1..N without a
        /// gap (RankArena looks for each in turn). myrank is the asker's own row.
        /// </summary>
        private JsonObject Ranks(Request r, Func<Player, int> key, Func<Player, JsonObject> extra)
        {
            List<Player> sorted = new List<Player>(players);
            sorted.Sort((a, b) => key(a) != key(b) ? key(b).CompareTo(key(a)) : players.IndexOf(a).CompareTo(players.IndexOf(b)));
            JsonArray ranks = new JsonArray();
            JsonObject mine = null;
            for (int i = 0; i < sorted.Count; i++)
            {
                JsonObject row = extra(sorted[i]);
                row["order"] = i + 1;
                row["uid"] = sorted[i].Uid;
                row["uname"] = sorted[i].Uname;
                row["score"] = sorted[i].Score;
                row["level"] = sorted[i].MarineLevel;
                ranks.Add(row);
                if (sorted[i] == r.P) mine = (JsonObject)row.DeepClone();
            }
            return new JsonObject { ["myrank"] = mine, ["ranks"] = ranks };
        }

        /// <summary>
        /// Opens a match against the other player whose score is nearest (a copy of yourself when
        /// alone). The reply is the opponent's profile; myinfo holds the match id and your score.
        /// A match costs one magazine, taken by RESARENA.
        /// </summary>
        private JsonObject ReqArena(Request r)
        {
            Player p = r.P;
            if (p.Magazine < 1) throw new Refused(NotEnough, "not enough magazine");
            Player opponent = p;
            foreach (Player other in players)
            {
                if (other != p && (opponent == p || Math.Abs(other.Score - p.Score) < Math.Abs(opponent.Score - p.Score)))
                {
                    opponent = other;
                }
            }
            arenaCount++;
            p.ArenaId = "a" + arenaCount;
            p.ArenaOther = opponent.Uid;
            return opponent.Render(p);
        }

        /// <summary>
        /// Closes the match: the points the client computed (bounded to -30..30) move both scores
        /// (not below 0), a win pays 100 gas a point (credited by the client), a magazine is taken.
        /// </summary>
        private JsonObject ResArena(Request r)
        {
            Player p = r.P;
            string arenaid = r.S("arenaid");
            if (arenaid.Length == 0 || arenaid != p.ArenaId) throw new Refused(NotFound, "no such match");
            int mypoint = (int)Math.Clamp(r.L("mypoint"), -30, 30);
            Player other = players.Find(o => o.Uid == p.ArenaOther);
            if (other != null && other != p && r.S("otheruid") == other.Uid)
            {
                other.Score = Math.Max(0, other.Score + (int)Math.Clamp(r.L("otherpoint"), -30, 30));
            }
            p.Score = Math.Max(0, p.Score + mypoint);
            if (mypoint > 0) p.ArenaWin++;
            else p.ArenaLose++;
            p.Magazine = Math.Max(0, p.Magazine - 1);
            p.Analysis["magazine_spend"]++;
            p.ArenaId = string.Empty;
            p.ArenaOther = string.Empty;
            return new JsonObject
            {
                ["gas"] = mypoint > 0 ? mypoint * 100 : 0,
                ["mypoint"] = mypoint,
                ["myinfo"] = new JsonObject { ["arenaid"] = p.ArenaId, ["score"] = p.Score }
            };
        }

        /// <summary>
        /// Sent only after a paid purchase: the heroes flagged 1 join; gas and mineral are credited
        /// by the client.
        /// </summary>
        private static JsonObject Iap(Request r)
        {
            JsonObject reply = new JsonObject { ["gas"] = ToInt(r.Amount("gas")), ["mineral"] = ToInt(r.Amount("mineral")) };
            for (int i = 1; i < Player.Units.Length; i++)
            {
                reply[Player.Units[i]] = r.I(Player.Units[i], 0, 1);
            }
            for (int i = 1; i < Player.Units.Length; i++)
            {
                if (reply[Player.Units[i]].GetValue<int>() == 1) r.P.SetInt(Player.Units[i], "has_" + Player.Units[i], 1);
            }
            return reply;
        }

        /// <summary>
        /// The client reads these amounts with GetInt.
        /// </summary>
        private static int ToInt(long value)
        {
            return (int)Math.Clamp(value, int.MinValue, int.MaxValue);
        }
    }
}
