using System.Collections.Generic;
using DoozyUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Missions, attendance, coupons and mail (jobs 16 to 19).
/// </summary>
public class EventTests
{
    [Fact]
    public void CompleteMissionPaysAndIncompleteOneShowsTheToast()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            // Five taps complete the daily "Tap 5 times" goal.
            for (int i = 0; i < 5; i++)
            {
                Input.Tap();
                play.Frames(10);
            }
            MissionDaily daily = Object.FindObjectOfType<MissionDaily>();
            daily.Initialize();
            play.Frames(20);
            // Row 2 is the third daily mission, which the server stores as "no3".
            MissionDailyItem taps = daily._MISSIONLIST.ListItems[2];
            Assert.Equal("Tap 5 times today.", taps._TXT_GOAL.text);
            Assert.Equal("<color=\"#FFD700\">5</color>/5", taps._TXT_EXP.text);

            taps.Claim();
            // Starting from 100,000 mineral and 10,000 gas, the claim pays 1,000 mineral and 10
            // gas.
            play.Until(() => play.Me.Mineral == 101000);

            Assert.Equal(101000, LocalDB.Instance._MINERAL);

            Assert.Equal(1, play.Me.Int("mission.daily", "no3"));
            Assert.Equal(10010, play.Me.Gas);
            Assert.Equal(11, play.Me.Magazine);
            // Once claimed, the row moves on to the next goal.
            Assert.Equal("Tap 100 times today.", daily._MISSIONLIST.ListItems[2]._TXT_GOAL.text);

            MissionAchive achive = Object.FindObjectOfType<MissionAchive>();
            achive.Initialize();
            play.Frames(20);
            MissionAchiveItem level = achive._MISSIONLIST.ListItems[0];
            // At 1 of 2 the claim is refused locally with a toast. The frames give any sent
            // request time to land, and the server count must stay 0.
            Assert.Equal("<color=\"#FFD700\">1</color>/2", level._TXT_EXP.text);
            level.Claim();
            Assert.Equal("Not enough resources.", play.Shown("Toast").message);
            play.Frames(30);
            Assert.Equal(0, play.Me.Int("mission.achive", "no1"));
        }
    }

    [Fact]
    public void AttendanceClaimPaysTodaysReward()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain();
            EventAttend attend = Object.FindObjectOfType<EventAttend>();
            attend.Initialize();
            play.Frames(1);
            List<EventAttendItem> days = attend._EVENTATTENDLIST.ListItems;
            // There are eight day rows, and only today's row has its button active.
            Assert.Equal(8, days.Count);
            Assert.True(days[0]._BTN.activeSelf);
            Assert.False(days[1]._BTN.activeSelf);
            Assert.Equal("10000", days[0]._TXT_COUNT.text);

            days[0].Claim();
            // The starting 100,000 plus today's 10,000 gives 110,000.
            play.Until(() => play.Me.Mineral == 110000);

            Assert.Equal(1, play.Me.Int("mission.attend", "receive"));
            Assert.Equal(110000, LocalDB.Instance._MINERAL);
            Assert.False(days[0]._BTN.activeSelf);
            Assert.True(days[0]._CLAIMEMD.activeSelf);
        }
    }

    [Fact]
    public void CouponCreditsGasOnceAndNamesWrongCodesAfterMainIsReloaded()
    {
        GameServer.ServerSettings settings = new GameServer.ServerSettings { Coupons = GameServer.ServerSettings.ParseCoupons("GIFT100:GAS:100") };
        using (Play play = Play.WithServer(settings))
        {
            List<string> sent = new List<string>();
            play.Server.Log = line => { lock (sent) { sent.Add(line); } };
            play.ToMain();
            Engine.LoadScene("Main");
            play.Frames(2);
            EventCoupon coupon = Object.FindObjectOfType<EventCoupon>();
            // An empty code sends nothing, and the ten frames leave room for a request that should
            // not appear.
            coupon.EnterCoupon();
            play.Frames(10);
            Assert.DoesNotContain(sent.ToArray(), line => line.StartsWith("ENTERCOUPON"));

            // The code is stored as "GIFT100", so it is matched without regard to case.
            coupon._IF.text = "gift100";
            coupon.EnterCoupon();
            play.Until(() => play.Me.Gas == 10100);
            Assert.Equal("Coupon accepted.", coupon._IF_PH.text);
            Assert.Equal(string.Empty, coupon._IF.text);
            Assert.Equal("100", coupon._COUPONBOARD._COUNT.text);
            Assert.Equal(10100, LocalDB.Instance._GAS);

            // A second use of the same code is refused.
            coupon._IF.text = "GIFT100";
            coupon.EnterCoupon();
            play.Until(() => coupon._IF_PH.text == "This coupon has already been used.");
            coupon._IF.text = "nope";
            coupon.EnterCoupon();
            play.Until(() => coupon._IF_PH.text == "Coupon not found.");
            play.Frames(10);
            // Neither refused code changed the 10,100 balance.
            Assert.Equal(10100, play.Me.Gas);
        }
    }

    [Fact]
    public void MailClaimCreditsItsItemAndLeavesTheEmptyRow()
    {
        GameServer.ServerSettings settings = new GameServer.ServerSettings { Mails = GameServer.ServerSettings.ParseRewards("GAS:250") };
        using (Play play = Play.WithServer(settings))
        {
            play.ToMain();
            MailMail mail = Object.FindObjectOfType<MailMail>();
            mail.Initialize();
            play.Until(() => mail._MAILLIST.ListItems.Count == 1);
            MailMailItem row = mail._MAILLIST.ListItems[0];
            Assert.Equal("x 250", row._TXT_ITEM_COUNT.text);
            Assert.Equal("Reward", row._TXT_SUBJECT.text);

            row.Claim();
            play.Until(() => play.Me.Gas == 10250);

            Assert.Empty(play.Me.Mails);
            Assert.Equal(10250, LocalDB.Instance._GAS);
            // With the last mail claimed, the list keeps one placeholder row.
            play.Until(() => mail._MAILLIST.ListItems.Count == 1 && mail._MAILLIST.ListItems[0]._TXT_SUBJECT.text == "No mail.");

            // A mail the server sends without a reward item still fills its row.
            row = mail._MAILLIST.ListItems[0];
            row.Initialize(mail, "m9", 0, "2026-12-13 10:00", null, 5);
            Assert.Equal("x 5", row._TXT_ITEM_COUNT.text);
        }
    }
}
