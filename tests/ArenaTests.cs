using System;
using DoozyUI;
using UnityEngine;
using Xunit;

public class ArenaTests
{
    [Fact]
    public void BattleIsFoughtOutAndTheWinnerCredited()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            GameServer.Player me = play.Me;
            // The crit rolls repeat; alone, the opponent is a copy of the player, who deals it double damage.
            UnityEngine.Random.InitState(1);
            UnityEngine.Object.FindObjectOfType<Click>().OnClick("Arena");
            Notification result = play.Shown("ConfirmBox");

            ArenaManager arena = ArenaManager.Instance;
            Assert.Equal("Go!", arena.CountDownText._COUNT.text);
            Assert.Equal("Neo", arena._OTHERNAME.text);
            // The opponent ends lower because the player deals it double damage.
            Assert.True(arena._OTHERHPBAR.value < arena._MYHPBAR.value);
            Assert.True(arena._MYHPBAR.value < arena._MYHPBAR.maxValue);
            Assert.Equal("Victory", result.title);
            Assert.Equal(new[] { "Yes", "No" }, result.buttonTexts);
            // The win adds 300 gas to the starting 10,000, and the entry leaves 9 magazines.
            Assert.Equal("10,300", arena._GAS.text);
            Assert.Equal("9", arena._MAGAZINE.text);
            // The server may record the balance after the screen shows it, so the test waits for
            // it.
            play.Until(() => me.Gas == 10300);
            Assert.Equal(1003, me.Score);
            Assert.Equal(9, me.Magazine);
            Assert.Equal(1, me.ArenaWin);

            Assert.True(UIManager.PressButton("No"));
            play.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
        }
    }

    [Fact]
    public void WithoutMagazineTheArenaSendsThePlayerBack()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            GameServer.Player me = play.Me;
            me.Magazine = 0;
            // The magazine count changed only on the server, so signing in again loads the 0.
            using (Play again = new Play(play.Server.Url))
            {
                again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
                UnityEngine.Object.FindObjectOfType<Click>().OnClick("Arena");
                Notification box = again.Shown("MessageBox");
                Assert.Equal("Not enough magazines to enter the arena.", box.message);
                // No arena was opened on the server.
                Assert.Equal(string.Empty, me.ArenaId);

                Assert.True(UIManager.PressButton("OK"));
                again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
                Assert.Equal(0, LocalDB.Instance._MAGAZINE);
            }
        }
    }
}
