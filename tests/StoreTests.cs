/*
 * Drives the main scene against a test server and checks three store flows end to end: a hero
 * bought with gas, a consumable crate bought with gas, and real-money offers that must grant
 * nothing until the purchase completes. Each test reads the same balance from up to three places:
 * LocalDB, the on-screen UI and the server's player record through play.Me. A purchase passes only
 * when these agree.
 */
using System.Collections.Generic;
using DoozyUI;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    [Fact]
    public void HeroStorePaysGasAndTheHeroJoins()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            StoreHero store = Object.FindObjectOfType<StoreHero>();
            store.Initialize();
            // Advancing one frame before reading the rows gives the list time to fill their text.
            play.Frames(1);
            StoreHeroItem grenadier = store._STOREHEROLIST.ListItems[0];
            Assert.Equal("Grenadier", grenadier._TXT_NAME.text);
            Assert.Equal("1,000", grenadier._TXT_PRICE.text);

            grenadier.BuyHero();
            // The purchase is confirmed by a toast, fetched by name through play.Shown.
            Notification toast = play.Shown("Toast");

            Assert.Equal("Grenadier has joined your team!", toast.message);
            Assert.Equal(1, LocalDB.Instance._HAS_MARINE2);
            Assert.Equal("Marine2(Clone)", GameManager.Instance._MARINE2.name);
            // The listed price of 1,000 comes out of the gas balance, leaving 9000 from the 10000
            // that the billing test asserts before any purchase.
            Assert.Equal(9000, LocalDB.Instance._GAS);
            Assert.Equal(9000, play.Me.Gas);
            Assert.True(play.Me.Has("marine2"));
            play.Frames(1);
            // After one more frame the bought row is redrawn at alpha 0.5.
            Assert.Equal(0.5f, grenadier._BTN_FILTER.color.a);
        }
    }

    [Fact]
    public void ConsumableStorePaysGasAndGrantsMineral()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            // Minerals are captured first so the grant can be checked as a delta of 10000,
            // matching the crate's quantity text.
            long mineral = LocalDB.Instance._MINERAL;
            StoreConsume store = Object.FindObjectOfType<StoreConsume>();
            store.Initialize();
            play.Frames(1);
            StoreConsumeItem crate = store._STORECONSUMELIST.ListItems[0];
            Assert.Equal("10000", crate._TXT_QUANTITY.text);

            crate.BuyConsume();
            // Polling the server record until it shows the grant keeps the checks below from
            // running ahead of the server round trip.
            play.Until(() => play.Me.Mineral == mineral + 10000);

            Assert.Equal(mineral + 10000, LocalDB.Instance._MINERAL);
            // The crate costs 50 gas, so 10000 becomes 9950.
            Assert.Equal(9950, LocalDB.Instance._GAS);
            Assert.Equal(9950, play.Me.Gas);
            // The header shows the balance with thousands separators, for example 110,000 for a
            // start of 100000.
            Assert.Equal(string.Format("{0:#,##0}", mineral + 10000), GameManager.Instance._MINERAL.text);
        }
    }

    [Fact]
    public void BillingGrantsNothingUnpaidAndThePaidOfferJoinsHeroes()
    {
        using (Play play = Play.WithServer())
        {
            List<string> sent = new List<string>();
            // Every line the server logs is collected under a lock, the same lock the check below
            // takes.
            play.Server.Log = line => { lock (sent) { sent.Add(line); } };
            play.ToMain();
            StoreGas gas = Object.FindObjectOfType<StoreGas>();
            gas.Initialize();
            // None of the three buys that follow is paid yet: the gas item, the fourth package
            // after its Yes prompt, and the special event offer after its Yes prompt.
            gas._STOREGASLIST.ListItems[0].BuyGas();
            StorePackage package = Object.FindObjectOfType<StorePackage>();
            package.Initialize();
            package._STOREPACKAGELIST.ListItems[3].BuyPackage();
            Assert.True(UIManager.PressButton("Yes"));
            Object.FindObjectOfType<EventEvent>().BuySpecial();
            Assert.True(UIManager.PressButton("Yes"));
            // Thirty frames give any wrongly granted reward time to appear before the checks that
            // nothing changed.
            play.Frames(30);
            // Minerals are read here so the later grant is measured as a delta.
            long mineral = play.Me.Mineral;
            Assert.Equal(10000, LocalDB.Instance._GAS);
            Assert.Equal(0, LocalDB.Instance._HAS_MARINE2);
            lock (sent)
            {
                // No line starting with IAP may reach the server before the store reports payment.
                Assert.DoesNotContain(sent, line => line.StartsWith("IAP"));
            }

            // Completing the special offer's purchase in the store triggers the grants checked
            // below.
            UnityPurchasing.CompletePurchaseForTest(InAppPurchaser.kProductIDSpeicial1);
            Notification box = play.Shown("MessageBox");

            Assert.Contains("Grenadier has joined your team!", box.message);
            Assert.Contains("10000 gas added.", box.message);
            // Gas goes from 10000 to 20000, matching the 10000 gas named in the message box.
            Assert.Equal(20000, LocalDB.Instance._GAS);
            Assert.Equal(1, LocalDB.Instance._HAS_TANK);
            Assert.Equal("Tank(Clone)", GameManager.Instance._TANK.name);
            // Local values are asserted as soon as the box appears, while the server's gas is
            // awaited before its hero and mineral checks.
            play.Until(() => play.Me.Gas == 20000);
            Assert.True(play.Me.Has("drone"));
            Assert.Equal(mineral + 100000000, play.Me.Mineral);
        }
    }
}
