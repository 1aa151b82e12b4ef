/*
 * Drives the medal collection, the medal lottery and the two rank lists through a live client and
 * a test game server, comparing what the screens show with LocalDB and the server's player record.
 * The helpers read the player id from the environment, list every local medal across the three
 * grades, and total the server's medal counters. Again signs the same player in anew, so edits
 * made on the server reach the client. Each test seeds the server, signs in, and calls Initialize
 * on a panel before reading its list. It waits with Until wherever a request or an animation has
 * to finish first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoozyUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Medals and ranks (jobs 20 to 22). The lottery is random, so these assert on costs, counts and
/// payments, never on which medal was drawn.
/// </summary>
public class MedalTests
{
    /// <summary>
    /// Grade names used to build the server block keys "medal.bronze", "medal.silver" and
    /// "medal.gold".
    /// </summary>
    private static readonly string[] Grades = { "bronze", "silver", "gold" };

    /// <summary>
    /// Read anew on each access, so a later change to PLAYER_ID, as the rank test makes, switches
    /// which server record the helpers look up.
    /// </summary>
    private static string Player => Environment.GetEnvironmentVariable("PLAYER_ID");

    private static IEnumerable<LDBMedal> Medals()
    {
        // Concatenates the three grade lists, so a sum over the result covers every medal the
        // client holds.
        return LocalDB.Instance._MEDAL_BRONZE.Concat(LocalDB.Instance._MEDAL_SILVER).Concat(LocalDB.Instance._MEDAL_GOLD);
    }

    private static int ServerMedals(GameServer.Player p)
    {
        // Adds the server counters no1 to no22 of each grade block, 66 counters in all; after the
        // first normal draw the total is 3, one for each board.
        return Grades.Sum(g => Enumerable.Range(1, 22).Sum(n => p.Int("medal." + g, "no" + n)));
    }

    /// <summary>Signs in again as the same player on the same server, which loads the profile anew.</summary>
    private static Play Again(Play play)
    {
        Play again = new Play(play.Server.Url);
        // The new Play reaches Main by signing in on its own; two more frames pass before the
        // caller reads any panel.
        again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
        again.Frames(2);
        return again;
    }

    [Fact]
    public void CollectionShowsEachMedalWithHeldOfMaxAndBonus()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            play.Server.FindPlayer(Player).SetInt("medal.silver", "no2", 7);
            using (Play again = Again(play))
            {
                // Each panel builds its list from the profile that was just loaded, which now
                // holds the silver count set on the server.
                UnityEngine.Object.FindObjectOfType<MedalBronze>().Initialize();
                UnityEngine.Object.FindObjectOfType<MedalSilver>().Initialize();
                UnityEngine.Object.FindObjectOfType<MedalGold>().Initialize();

                Assert.Equal(22, UnityEngine.Object.FindObjectOfType<MedalBronze>()._MEDALLIST.ListItems.Count);
                Assert.Equal(22, UnityEngine.Object.FindObjectOfType<MedalGold>()._MEDALLIST.ListItems.Count);
                List<MedalItem> silver = UnityEngine.Object.FindObjectOfType<MedalSilver>()._MEDALLIST.ListItems;
                Assert.Equal(22, silver.Count);
                // Index 1 is the second medal, stored under the server key "no2", so it shows the
                // 7 set above while index 0 still shows 0.
                Assert.Equal("Silver Medal of Defense", silver[1]._TXT_NAME.text);
                Assert.Equal("Defense +0.2% per medal", silver[1]._TXT_VALUE.text);
                Assert.Equal("<color=\"#00FF00\">7</color> / 50", silver[1]._TXT_COUNT.text);
                Assert.Equal("<color=\"#00FF00\">0</color> / 50", silver[0]._TXT_COUNT.text);
            }
        }
    }

    [Fact]
    public void LotteryTakesItsCostAddsThreeMedalsAndPaysForOverflow()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            // Main loaded a second time: only the new screen counts each draw.
            Engine.LoadScene("Main");
            play.Frames(2);
            GameServer.Player server = play.Server.FindPlayer(Player);
            MedalLottery lottery = UnityEngine.Object.FindObjectOfType<MedalLottery>();
            MedalBoard[] boards = { lottery._MEDALBOARD1, lottery._MEDALBOARD2, lottery._MEDALBOARD3 };
            // Balances before any draw, so the costs and payments can be checked as differences.
            long mineral = LocalDB.Instance._MINERAL, gas = LocalDB.Instance._GAS;

            // Normal draw: 10,000 mineral for three medals, shown on the three boards.
            lottery.NomalDrawing();
            // Waits for the three drawn medals to reach the local counts, then checks that 10,000
            // mineral left both the client and the server.
            play.Until(() => Medals().Sum(m => m._HAVE_COUNT) == 3);
            Assert.Equal(mineral - 10000, LocalDB.Instance._MINERAL);
            Assert.Equal(mineral - 10000, server.Mineral);
            Assert.Equal(3, ServerMedals(server));
            Assert.All(boards, b => Assert.Contains(" Medal of ", b._NAME.text));

            // Advanced draw with every medal at its maximum: 100 gas, and each board pays gas by grade.
            foreach (LDBMedal medal in Medals())
            {
                // Fills every medal to the maximum of its grade: gold 80, silver 50 (the "/ 50"
                // the silver rows show) and bronze 20.
                medal._HAVE_COUNT = LocalDB.Instance._MEDAL_GOLD.Contains(medal) ? 80 : LocalDB.Instance._MEDAL_SILVER.Contains(medal) ? 50 : 20;
            }
            lottery.AdvancedDrawing();
            // Waits until the third board is animating its draw, so the lottery is busy when the
            // next draw is tried.
            play.Until(() => boards[2].GetComponent<Animator>().state == "Drawing");

            // Not enough mineral before those boards pay: the toast, the boards keep their draw, and
            // no draw is sent (checked at the end).
            LocalDB.Instance._MINERAL = 5000;
            play.Frames(20);
            lottery.NomalDrawing();
            Assert.Equal("Not enough resources.", UIManager.Current.message);
            Assert.All(boards, b => Assert.Equal("Drawing", b.GetComponent<Animator>().state));
            play.Frames(20);
            // Each board's name begins with its grade, and the grade picks the gas paid for a
            // medal that is already full. With Gold, Silver and Bronze boards that is 100 + 50 +
            // 10 = 160, so the expected gas is the starting gas minus 100 plus 160.
            int paid = boards.Sum(b => new Dictionary<string, int> { ["Bronze"] = 10, ["Silver"] = 50, ["Gold"] = 100 }[b._NAME.text.Split(' ')[0]]);
            // The total stays at 20×22 + 50×22 + 80×22 = 3300: the overflowing draws paid gas
            // instead of adding medals.
            Assert.Equal(20 * 22 + 50 * 22 + 80 * 22, Medals().Sum(m => m._HAVE_COUNT));
            UIManager.SendGameEvent("RefreshAsset");
            // RefreshAsset sends the local balances up; the wait ends once the server holds the
            // 100 gas cost of the advanced draw together with the overflow payments.
            play.Until(() => server.Gas == gas - 100 + paid);
            Assert.Equal(gas - 100 + paid, LocalDB.Instance._GAS);
            // Only the first normal draw reached the server; the draw tried with 5,000 mineral was
            // refused on the client.
            Assert.Equal(1, server.Analysis["normal_drawing"]);
        }
    }

    [Fact]
    public void RanksListOwnRowFirstThenEveryPlayerInOrder()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Rival");
            GameServer.Player rival = play.Server.FindPlayer(Player);
            // These values put the rival in the top row of both lists; the arena score 1500 is
            // shown with a thousands separator as "1,500".
            rival.Score = 1500;
            rival.ArenaWin = 3;
            rival.ArenaLose = 1;
            rival.SetInt("medal.gold", "no1", 5);
            // A new PLAYER_ID makes the next Play sign in as a second player, and Player now
            // returns that id instead of the rival's.
            Environment.SetEnvironmentVariable("PLAYER_ID", Player + "-me");
            using (Play me = new Play(play.Server.Url))
            {
                me.ToMain("Neo");
                UnityEngine.Object.FindObjectOfType<RankPlayer>().Initialize();
                List<RankPlayerItem> power = UnityEngine.Object.FindObjectOfType<RankPlayer>()._RANKPLAYERLIST.ListItems;
                me.Until(() => power.Count == 3);
                // Two players give three rows: the player's own row comes first, then both players
                // by rank, so own rank #2 appears twice.
                Assert.Equal(new[] { "#2 (Me) Neo", "#1 Rival", "#2 (Me) Neo" }, power.Select(r => r._TXT_RANK.text + " " + r._TXT_NAME.text));
                Assert.Equal("105", power[1]._TXT_SCORE.text);

                UnityEngine.Object.FindObjectOfType<RankArena>().Initialize();
                List<RankArenaItem> arena = UnityEngine.Object.FindObjectOfType<RankArena>()._RANKARENALIST.ListItems;
                me.Until(() => arena.Count == 3);
                Assert.Equal(new[] { "#2 (Me) Neo", "#1 Rival", "#2 (Me) Neo" }, arena.Select(r => r._TXT_RANK.text + " " + r._TXT_NAME.text));
                // 3 wins out of 4 games gives the 75.0% shown in brackets after the win and loss
                // counts.
                Assert.Equal("W.3 L.1\n(75.0%)", arena[1]._TXT_WIN.text);
                Assert.Equal("1,500", arena[1]._TXT_SCORE.text);
            }
        }
    }
}
