/*
 * Tests the upgrade and custom shop screens in the main scene against a test server. A generic
 * helper finds a screen object, runs its initializer through a caller lambda and returns a row
 * count, so many screens can be checked in one assertion. The tests buy upgrades and custom items
 * with minerals and gas, then compare LocalDB, the row's UI and the server's player record. A last
 * test confirms that a player without funds sees dimmed rows and sends no purchase lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class UpgradeTests
{
    /// <summary>Opens a screen as its button does and returns what the given function reads from it.</summary>
    private static int Open<T>(Func<T, int> open) where T : Object
    {
        // FindObjectOfType returns the first active object of type T, or null when none is loaded,
        // in which case the lambda receives null.
        return open(Object.FindObjectOfType<T>());
    }

    [Fact]
    public void UpgradeListsFillAndAPaidUpgradeRaisesTheLevel()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            UpgradeHero hero = Object.FindObjectOfType<UpgradeHero>();
            UpgradeConsume consume = Object.FindObjectOfType<UpgradeConsume>();
            hero.Initialize();
            consume.Initialize();
            // Hero upgrades list in this fixed order, so index 0 in the last test is Marine.
            Assert.Equal(new[] { "Marine", "Grenadier", "Tank", "Drone", "Banner of Valor", "Banner of the Guard" },
                hero._UPGRADELIST.ListItems.Select(row => row._TXT_NAME.text));
            Assert.Equal(3, consume._UPGRADELIST.ListItems.Count);
            // The target and skill screens are initialized only here, through Open, and hold two
            // and five rows.
            Assert.Equal(2, Open<UpgradeTarget>(s => { s.Initialize(); return s._UPGRADELIST.ListItems.Count; }));
            Assert.Equal(5, Open<UpgradeSkill>(s => { s.Initialize(); return s._UPGRADELIST.ListItems.Count; }));
            play.Frames(1);

            UpgradeItem bullet = consume._UPGRADELIST.ListItems[0];
            Assert.Equal("Bullet attack +2 per level", bullet._TXT_EFFECT.text);
            // Background alpha 0 marks an affordable row, while the unaffordable rows in the last
            // test read 0.5.
            Assert.Equal(0f, bullet._BTN_BG.color.a);
            bullet.Upgrade();

            // One upgrade moves the bullet level to 2, so it starts at 1.
            Assert.Equal(2, LocalDB.Instance._BULLET_LEVEL);
            Assert.Equal("Lv 2", bullet._TXT_LEVEL.text);
            // The next level's cost is shown right after the buy: 30400 minerals, against the
            // 14400 just paid.
            Assert.Equal("30400", bullet._TXT_MINERAL_COST.text);
            // The stat is 2 at level 2, which fits +2 for each level above 1.
            Assert.Equal(2f, LocalDB.Instance._MARINE._STATVALUE._C_SP);
            // Minerals start at 100000 and the upgrade cost 14400, so 85600 remain.
            Assert.Equal(100000 - 14400, LocalDB.Instance._MINERAL);
            // The server's marine.bullet record is polled until it shows level 2 before its
            // balances are compared.
            play.Until(() => play.Me.Int("marine.bullet", "bullet_level") == 2);
            Assert.Equal(100000 - 14400, play.Me.Mineral);
            // The upgrade also charges 10 gas, which is checked here on the server record.
            Assert.Equal(10000 - 10, play.Me.Gas);
        }
    }

    [Fact]
    public void CustomShopListsEveryKindAndABuyAppliesTheNewTargetAndWeapon()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            // Each of the eleven custom shop screens, both flag screens included, must list three
            // rows. Enumerable.Repeat builds the expected eleven 3s.
            Assert.Equal(Enumerable.Repeat(3, 11), new[]
            {
                Open<PBTarget>(s => { s.Initialize(); return s._PBTARGETLIST.ListItems.Count; }),
                Open<PBMarine>(s => { s.Initialize(); return s._PBMARINELIST.ListItems.Count; }),
                Open<PBMarine2>(s => { s.Initialize(); return s._PBMARINE2LIST.ListItems.Count; }),
                Open<PBTank>(s => { s.Initialize(); return s._PBTANKLIST.ListItems.Count; }),
                Open<PBWeapon>(s => { s.Initialize(); return s._PBWEAPONLIST.ListItems.Count; }),
                Open<PBBullet>(s => { s.Initialize(); return s._PBBULLETLIST.ListItems.Count; }),
                Open<PBGrenade>(s => { s.Initialize(); return s._PBGRENADELIST.ListItems.Count; }),
                Open<PBCannonBall>(s => { s.Initialize(); return s._PBCANNONBALLLIST.ListItems.Count; }),
                Open<PBDrone>(s => { s.Initialize(); return s._PBDRONELIST.ListItems.Count; }),
                Open<PBFlag1>(s => { s.Initialize(); return s._PBFLAGLIST.ListItems.Count; }),
                Open<PBFlag2>(s => { s.Initialize(); return s._PBFLAGLIST.ListItems.Count; })
            });
            play.Frames(1);
            PBTarget targets = Object.FindObjectOfType<PBTarget>();
            PbTargetItem frigate = targets._PBTARGETLIST.ListItems[0];
            Assert.Equal("Frigate", frigate._TXT_NAME.text);
            // The target and weapon are bought back to back, without waiting in between.
            frigate.BuyCustom();
            Object.FindObjectOfType<PBWeapon>()._PBWEAPONLIST.ListItems[0].BuyCustom();

            // Both purchases are awaited through the scene's objects: the target label gains its
            // new level and the marine's weapon sprite changes.
            play.Until(() => GameManager.Instance._TARGET._NAME.text == "Lv.2 Frigate" && GameManager.Instance._MARINE._WEAPON.sprite.name == "Weapon-Carbine");
            // The bought Frigate leaves the list, so Cruiser moves to index 0 and the count drops
            // from three to two.
            Assert.Equal("Cruiser", targets._PBTARGETLIST.ListItems[0]._TXT_NAME.text);
            Assert.Equal(2, targets._PBTARGETLIST.ListItems.Count);
            // Each custom item costs 5000 minerals from the starting 100000.
            Assert.Equal(100000 - 5000 - 5000, LocalDB.Instance._MINERAL);
            Assert.Equal(100000 - 5000 - 5000, play.Me.Mineral);
            // The server record's target and weapon fields read 1 after the purchases, while the
            // last test shows the local target field at 0 when nothing is bought.
            Assert.Equal(1, play.Me.Int("target", "no_custom"));
            Assert.Equal(1, play.Me.Int("marine.equipment", "no_weapon"));
        }
    }

    [Fact]
    public void WithoutFundsARowStaysDimmedAndNothingIsBought()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            // Lowering the server balance to 1000 and then logging in a second client makes that
            // client load a player who can afford neither item.
            play.Me.Mineral = 1000;
            using (Play again = new Play(play.Server.Url))
            {
                List<string> sent = new List<string>();
                // Lines the server logs from here on are collected for the final check.
                play.Server.Log = line => { lock (sent) { sent.Add(line); } };
                // The second client reaches the main scene on its own, so the test waits for both
                // the scene name and the GameManager instance.
                again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
                UpgradeHero hero = Object.FindObjectOfType<UpgradeHero>();
                PBTarget targets = Object.FindObjectOfType<PBTarget>();
                hero.Initialize();
                targets.Initialize();
                again.Frames(1);
                UpgradeItem marine = hero._UPGRADELIST.ListItems[0];
                PbTargetItem frigate = targets._PBTARGETLIST.ListItems[0];
                // Alpha 0.5 on both rows is the dimmed state for items the player cannot afford.
                Assert.Equal(0.5f, marine._BTN_BG.color.a);
                Assert.Equal(0.5f, frigate._BTN_FILTER.color.a);

                marine.Upgrade();
                frigate.BuyCustom();
                // Thirty frames leave time for any request to reach the server before the checks
                // that none did.
                again.Frames(30);

                Assert.Equal("Lv 1", marine._TXT_LEVEL.text);
                Assert.Equal(1, LocalDB.Instance._MARINE_LEVEL);
                Assert.Equal(0, LocalDB.Instance._TARGET._NO_CUSTOM);
                Assert.Equal(1000, LocalDB.Instance._MINERAL);
                Assert.Equal(1000, play.Me.Mineral);
                // The absence of UPGRADE and BUYCUSTOM lines shows that both buys stopped on the
                // client.
                Assert.DoesNotContain(sent.ToArray(), line => line.StartsWith("UPGRADE") || line.StartsWith("BUYCUSTOM"));
            }
        }
    }
}
