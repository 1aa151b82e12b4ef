/*
 * Exercises the main play field through a live client and a test game server. Taps fire shots that
 * hurt the target, killed targets drop chests that pay, and the magazine reloads. Helpers and
 * skills act, and balances and counters sync with the server. ToMainWith hooks the server log so a
 * test can edit the new player's record when LOGIN creates it, and NoCritical is the usual edit so
 * that damage is exact. Live and All find spawned objects by clone name or by component, Tap
 * queues taps and then runs two frames per tap, and Until waits for requests and animations.
 */
using System;
using System.Linq;
using DoozyUI;
using UnityEngine;
using Xunit;

/// <summary>The play field of Main (jobs 4-10 and 27): shots, reload, chests, asset sync, helpers, skills, resume.</summary>
public class PlayFieldTests
{
    /// <summary>
    /// Read on each access from PLAYER_ID, the id under which the server record is looked up.
    /// </summary>
    private static string Did
    {
        get { return Environment.GetEnvironmentVariable("PLAYER_ID"); }
    }

    /// <summary>Signs in to Main with the server's record of the new player changed as LOGIN creates it.</summary>
    private static GameServer.Player ToMainWith(Play play, Action<GameServer.Player> change)
    {
        // Any log line starting with "LOGIN " runs the change on that player's record; every other
        // line is ignored.
        play.Server.Log = line =>
        {
            if (line.StartsWith("LOGIN "))
            {
                change(play.Server.FindPlayer(Did));
            }
        };
        play.ToMain();
        // Returned after sign-in so the test can compare the server's balances and counters with
        // the client's.
        return play.Server.FindPlayer(Did);
    }

    /// <summary>No critical hits, so a shot does exactly the marine's 10.</summary>
    private static void NoCritical(GameServer.Player p)
    {
        p.Block("marine.stat")["cr"] = GameServer.Player.Decimal(0);
    }

    private static int Live(string prefab)
    {
        // Unity names an instantiated prefab with a "(Clone)" suffix, so this counts the live
        // copies of one prefab.
        return Engine.LiveObjects().Count(g => g.name == prefab + "(Clone)");
    }

    private static T[] All<T>() where T : Component
    {
        // Objects without a T are dropped, and GetComponent yields only the first T on each
        // object.
        return Engine.LiveObjects().Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    private static void Tap(Play play, int taps)
    {
        for (int i = 0; i < taps; i++)
        {
            Input.Tap();
        }
        // Taps are queued first; two frames per tap then let them be handled.
        play.Frames(taps * 2);
    }

    [Fact]
    public void PlayFieldShowsPlayerUnitsTargetAndMagazine()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            GameManager gm = GameManager.Instance;
            Assert.Equal("Neo", gm._PLAYER._UNAME.text);
            Assert.Equal("BoR 1(Clone)", gm._PLAYER._BOR.name);
            // The marine sits directly under the game manager's RectTransform, and each of the
            // five helper shadows is spawned exactly once.
            Assert.Equal(gm.RectTransform, gm._MARINE.transform.parent);
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { "Marine2_Shadow", "Tank_Shadow", "Drone_Shadow", "Flag1_Shadow", "Flag2_Shadow" }.Select(Live));
            Assert.Equal("Lv.1 Scout Drone", gm._TARGET._NAME.text);
            // The first target has 50 HP, so five 10-damage shots bring it down, which the shot
            // test relies on.
            Assert.Equal(50f, gm._TARGET.GetHp());
            Assert.Equal(10, gm.BulletItems.Count);
            Assert.All(gm.BulletItems, b => Assert.Equal(gm.MagazineRectTransform, b.transform.parent));
            // The starting balances are shown with thousands separators: 100,000 mineral, 10,000
            // gas and a 10-round magazine.
            Assert.Equal(new[] { "100,000", "10,000", "10" }, new[] { gm._MINERAL.text, gm._GAS.text, gm._MAGAZINE.text });
        }
    }

    [Fact]
    public void TapShootsTheTargetAndItsChestsPay()
    {
        using (Play play = Play.WithServer())
        {
            GameServer.Player p = ToMainWith(play, NoCritical);
            GameManager gm = GameManager.Instance;
            Tap(play, 1);
            // One tap takes one round, so 10 becomes 9, and that round is the one Bullet0 clone
            // left outside the magazine.
            Assert.Equal(9, gm.BulletItems.Count);
            Assert.Equal(1, Live("Bullet0") - gm.BulletItems.Count);
            // With critical hits off, one shot takes exactly 10 HP, from 50 to 40.
            play.Until(() => gm._TARGET.GetHp() == 40f);
            Assert.Contains(All<DamageText>(), t => t._DAMAGE.text == "10");

            Tap(play, 4);
            // Four more shots take the last 40 HP; the kill drops chests, and the next target
            // starts at 50 again.
            play.Until(() => GameObject.FindGameObjectsWithTag("Chest").Length > 0);
            Assert.Equal(50f, gm._TARGET.GetHp());
            foreach (Chest chest in All<Chest>())
            {
                chest.Pick();
            }
            // Picking every chest adds to the starting 100,000 mineral, and only a lower bound of
            // 50 more is checked.
            Assert.True(LocalDB.Instance._MINERAL >= 100050);
            Assert.Equal(string.Format("{0:#,##0}", LocalDB.Instance._MINERAL), gm._MINERAL.text);
            // The wait ends once the server's balances match the client's and no mineral chest is
            // left live.
            play.Until(() => p.Mineral == LocalDB.Instance._MINERAL && p.Gas == LocalDB.Instance._GAS && Live("MinChest") == 0);
        }
    }

    [Fact]
    public void EmptyMagazineReloadsAndTapsShortenIt()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            GameManager gm = GameManager.Instance;
            // Ten taps fire the whole magazine; the extra frame lets the single Reload object
            // appear.
            Tap(play, 10);
            play.Frames(1);
            Assert.Empty(gm.BulletItems);
            Assert.Equal(1, Live("Reload"));
            float start = Time.time;

            // The weapon reloads in 3 s; ten taps take a second off.
            Tap(play, 10);
            play.Until(() => gm.BulletItems.Count == 10);
            // Ten taps taking a second off a 3 s reload should end it near 2 s, so the window is
            // 1.9 to 2.2 s.
            Assert.InRange(Time.time - start, 1.9f, 2.2f);
            Assert.Equal(0, Live("Reload"));
            Tap(play, 1);
            Assert.Equal(9, gm.BulletItems.Count);

            // Auto-fire at a level past its items empties the magazine: the full 3 s reload.
            LocalDB.Instance._SKILLS[(int)SkillType.AutoFire]._LEVEL = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire]._SKILLITEMS.Length + 1;
            gm._SKILLS[(int)SkillType.AutoFire]._DOING = true;
            // Once _DOING is set, the skill fires on its own without taps until the magazine is
            // empty and a reload starts.
            play.Until(() => Live("Reload") == 1);
            start = Time.time;
            play.Until(() => Live("Reload") == 0);
            Assert.InRange(Time.time - start, 2.9f, 3.1f);
        }
    }

    [Fact]
    public void SkillDurationsStayWhenTheProfileLoadsAgain()
    {
        using (Play play = Play.WithServer())
        {
            // Skill 0 is set to level 3 on the server at sign-in, and its first duration then
            // reads 12.
            ToMainWith(play, p => p.SetInt("skill", "level_0", 3));
            Assert.Equal(12, LocalDB.Instance._SKILLS[0].GetFirstSkillDuration());

            // A second profile load, as the retry after a network error makes, brings Main back.
            GameManager before = GameManager.Instance;
            // Sends the profile request directly; its response rebuilds Main, so the wait looks
            // for a GameManager other than the earlier one.
            HttpProcess.Get().Request(new UINFO());
            play.Until(() => GameManager.Instance != null && GameManager.Instance != before);
            Assert.Equal(12, LocalDB.Instance._SKILLS[0].GetFirstSkillDuration());
        }
    }

    [Fact]
    public void RefreshAssetReportsEarningsAndKeepsTheServerTotals()
    {
        using (Play play = Play.WithServer())
        {
            GameServer.Player p = ToMainWith(play, NoCritical);
            GameManager gm = GameManager.Instance;
            Tap(play, 1);
            play.Until(() => gm._TARGET.GetHp() < 50f);
            // Adds 500 mineral earned on the client, which RefreshAsset reports below.
            gm.IncreaseMineral(500);
            play.Settle();
            // Gas is added on the server alone; after the refresh the client takes the server's
            // total, 10,000 + 1,000 = 11,000.
            p.Gas += 1000;

            // RefreshAsset shows the local mineral at once, pushes it to the server, and reports
            // the one tap and its 10 damage as counters.
            UIManager.SendGameEvent("RefreshAsset");
            Assert.Equal("100,500", gm._MINERAL.text);
            play.Until(() => LocalDB.Instance._GAS == 11000);
            Assert.Equal(100500, p.Mineral);
            Assert.Equal(100500, LocalDB.Instance._MINERAL);
            Assert.Equal(1, p.Analysis["touch"]);
            Assert.Equal(10, p.Analysis["damage"]);
        }
    }

    [Fact]
    public void OwnedHelpersHitTheTargetAndAddStats()
    {
        using (Play play = Play.WithServer())
        {
            ToMainWith(play, p =>
            {
                foreach (string unit in new[] { "marine2", "tank", "drone", "flag1", "flag2" })
                {
                    p.SetInt(unit, "has_" + unit, 1);
                }
                // Helper stat entries set on the server at sign-in; the marine's stat values then
                // carry them as 20 and 15.
                p.Block("drone.stat")["ap_am"] = GameServer.Player.Decimal(20);
                p.Block("flag1.stat")["ap_cr"] = GameServer.Player.Decimal(15);
            });
            Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { "Marine2", "Tank", "Drone", "Flag1", "Flag2" }.Select(Live));
            StatValue stat = LocalDB.Instance._MARINE._STATVALUE;
            Assert.Equal(20f, stat._C_AM);
            Assert.Equal(15f, stat._C_CR);

            Vector3 drone = GameManager.Instance._DRONE.transform.localPosition;
            // Helper attacks show as grenade and cannon-ball effects, and the drone has moved from
            // where it stood before.
            play.Until(() => Live("GrenadeEffect") > 0);
            play.Until(() => Live("CannonBallEffect") > 0);
            Assert.NotEqual(drone, GameManager.Instance._DRONE.transform.localPosition);
        }
    }

    /// <summary>
    /// Runs once for each skill type from 0 to 5, the index into both GameManager._SKILLS and
    /// LocalDB._SKILLS.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void EachSkillIsPaidWithEnergyOrGasAndTakesEffect(int type)
    {
        using (Play play = Play.WithServer())
        {
            GameServer.Player p = ToMainWith(play, NoCritical);
            GameManager gm = GameManager.Instance;
            Skill skill = gm._SKILLS[type];
            // The cost of the first skill item; the same number is paid either in energy-gauge
            // fills or in gas.
            int cost = LocalDB.Instance._SKILLS[type].GetSkillFirstItem()._USAGECOST;
            skill.DoSkill();
            // With no energy yet, the first DoSkill does not start the skill.
            Assert.False(skill._DOING);
            for (int i = 0; i < cost; i++)
            {
                // Filling the gauge cost times gives just enough energy, which the second DoSkill
                // spends down to 0.
                gm.FilledEnergyGauge();
            }

            skill.DoSkill();
            Assert.Equal(0, LocalDB.Instance._RUNTIME.GetSkillEnergy());
            Assert.Contains("SkillEffect" + type + "@Main", UIManager.VisibleElements);
            // Infection and AutoFire take effect without a tap; every other skill acts on the next
            // shot.
            if (type != (int)SkillType.Infection && type != (int)SkillType.AutoFire)
            {
                Tap(play, 1);
            }
            // Indexed by skill type, each entry describes the state the skill leads to. For
            // example, type 0 leaves 30 of 50 HP after one tap (20 damage from one shot), and type
            // 2 leaves 20 HP with only one round used.
            Func<bool>[] effect =
            {
                () => gm._TARGET.GetHp() == 30f,
                () => gm._TARGET.GetHp() == 20f && All<DamageText>().Any(t => t._DAMAGE.text == "Critical"),
                () => gm._TARGET.GetHp() == 20f && gm.BulletItems.Count == 9,
                () => gm._TARGET.GetHp() < 50f && Live("InfectionEffect") > 0,
                () => LocalDB.Instance._MINERAL_INST >= 50 && Live("Mineral") > 0,
                () => gm.BulletItems.Count < 9
            };
            play.Until(effect[type]);
            // Each use adds one to the server's skill_<type> counter.
            play.Until(() => p.Analysis["skill_" + type] == 1);
            // After 330 frames the skill has stopped, and its effect element must be hidden.
            play.Frames(330);
            Assert.False(skill._DOING);
            Assert.DoesNotContain("SkillEffect" + type + "@Main", UIManager.VisibleElements);

            // Paying with gas starts the skill at once and takes the cost from 10,000; a cost of 5
            // would leave 9,995 on both client and server, and the counter reaches 2.
            skill.DoSkillForGas();
            Assert.True(skill._DOING);
            Assert.Equal(10000 - cost, LocalDB.Instance._GAS);
            play.Until(() => p.Analysis["skill_" + type] == 2 && p.Gas == 10000 - cost);
        }
    }

    [Fact]
    public void RewardedAdGivesAutoFireExpAndAFreeAutoFire()
    {
        using (Play play = Play.WithServer())
        {
            GameServer.Player p = ToMainWith(play, NoCritical);
            Skill5 panel = UnityEngine.Object.FindObjectOfType<Skill5>();
            panel.Initialize();
            // At level 1 the panel shows 10 s of auto-fire, a reload 5% shorter, "-" for
            // auto-picking and 0 of 3 exp toward level 2.
            Assert.Equal(new[] { "Lv.1", "Auto-fire 10 s", "Reload -5%", "-", "0/3" },
                new[] { panel._CURLEVEL.text, panel._CURLEVEL_LATESEC.text, panel._CURLEVEL_DECELERATION.text, panel._CURLEVEL_AUTOPICKING.text, panel._EXP.text });
            Assert.Equal(new[] { "Lv.2", "Auto-fire 12 s" }, new[] { panel._NEXTLEVEL.text, panel._NEXTLEVEL_LATESEC.text });

            // The rewarded ad starts auto-fire for free: the exp and the skill_5 counter each rise
            // by one while server gas stays at 10,000.
            panel.ShowRewardedAd();
            Assert.True(GameManager.Instance._SKILLS[(int)SkillType.AutoFire]._DOING);
            play.Until(() => p.Int("skill", "level_5_exp") == 1 && p.Analysis["skill_5"] == 1);
            play.Until(() => GameManager.Instance.BulletItems.Count < 9);
            Assert.Equal(10000, p.Gas);
            panel.Initialize();
            Assert.Equal("1/3", panel._EXP.text);
        }
    }

    [Fact]
    public void ResumeRenewsTheSession()
    {
        using (Play play = Play.WithServer())
        {
            GameServer.Player p = ToMainWith(play, NoCritical);
            // gAT is saved here so its renewal can be detected.
            string token = GlobalVariables.gAT;
            // Pausing alone does not renew the token, even after 10 frames.
            Engine.Pause(true);
            play.Frames(10);
            Assert.Equal(token, GlobalVariables.gAT);

            // Resuming brings a new token, and a tap reported afterwards still reaches the
            // server's touch counter under the new session.
            Engine.Pause(false);
            play.Until(() => GlobalVariables.gAT != token);
            Tap(play, 1);
            UIManager.SendGameEvent("RefreshAsset");
            play.Until(() => p.Analysis["touch"] == 1);
        }
    }
}
