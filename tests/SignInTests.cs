/*
 * Walks the sign-in flow of the Intro scene against a test game server. It covers a new player
 * through to the nickname step, a named player going straight to Main, the maintenance and update
 * prompts, and the nickname check. Each test starts a Play, waits for a prompt or screen, answers
 * through UIManager buttons, and checks the scene, LocalDB and the session token.
 */
using System.Linq;
using DoozyUI;
using UnityEngine;
using Xunit;

public class SignInTests
{
    [Fact]
    public void NewPlayerSignsInThroughEveryStepToNickname()
    {
        using (Play play = Play.WithServer())
        {
            play.Until(() => UIManager.VisibleElements.Contains("Nickname@Intro"));
            // A new player stops at the nickname step at 80% progress, already holding a default
            // Marine_ name and a session token, and is still in Intro.
            Assert.Equal("80%", Object.FindObjectOfType<IntroProgress>().Percentage.text);
            Assert.StartsWith("Marine_", LocalDB.Instance._UNAME);
            Assert.NotEqual(string.Empty, GlobalVariables.gAT);
            Assert.Equal("Intro", Engine.CurrentScene);
        }
    }

    [Fact]
    public void NamedPlayerGoesStraightToMain()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            string player = System.Environment.GetEnvironmentVariable("PLAYER_ID");
            // Engine and UI are reset so the next Play starts fresh while the server still holds
            // the named player.
            Engine.Reset();
            UIManager.Reset();
            using (Play again = new Play(play.Server.Url))
            {
                again.Until(() => Engine.CurrentScene == "Main");
                Assert.Equal("Neo", LocalDB.Instance._UNAME);
            }
        }
    }

    [Fact]
    public void MaintenanceAsksToExitOrRetry()
    {
        using (Play play = Play.WithServer(new GameServer.ServerSettings { Maintenance = true }))
        {
            play.Shown("ConfirmBox");
            Assert.True(UIManager.PressButton("No"));
            // No retries the check, which meets maintenance again and shows a second confirm box;
            // Yes then quits.
            play.Until(() => UIManager.History.Count(n => n.prefab == "ConfirmBox") == 2);
            UIManager.PressButton("Yes");
            Assert.True(Engine.HasQuit);
        }
    }

    [Fact]
    public void ForcedUpdateOffersOnlyTheStore()
    {
        using (Play play = Play.WithServer(new GameServer.ServerSettings { MajorUpdate = true }))
        {
            // A forced update offers only Update, and pressing it does not continue sign-in, so no
            // name or token is set even after 30 frames.
            Notification box = play.Shown("MessageBox");
            Assert.Equal(new[] { "Update" }, box.buttonTexts);
            Assert.True(UIManager.PressButton("Update"));
            play.Frames(30);
            Assert.Null(LocalDB.Instance._UNAME);
            Assert.Equal(string.Empty, GlobalVariables.gAT);
        }
    }

    [Fact]
    public void OptionalUpdateGoesOnToLoginOnNo()
    {
        using (Play play = Play.WithServer(new GameServer.ServerSettings { MinorUpdate = true }))
        {
            Notification box = play.Shown("ConfirmBox");
            Assert.Equal(new[] { "Update", "No" }, box.buttonTexts);
            // No skips the optional update, and sign-in goes on to the nickname step.
            Assert.True(UIManager.PressButton("No"));
            play.Until(() => UIManager.VisibleElements.Contains("Nickname@Intro"));
        }
    }

    [Fact]
    public void NicknameIsRequiredThenStored()
    {
        using (Play play = Play.WithServer())
        {
            play.Until(() => UIManager.VisibleElements.Contains("Nickname@Intro"));
            IntroProcess intro = Object.FindObjectOfType<IntroProcess>();
            intro._NICKNAME.text = string.Empty;
            // An empty nickname shows the error text instead of moving on.
            intro.OnNicknameChange();
            Assert.Equal("Please enter nickname.", intro._ERRORMSG.text);

            play.ToMain("Trinity");
            Assert.Equal("Trinity", LocalDB.Instance._UNAME);
            // The chosen name is stored both in LocalDB and on the server record.
            Assert.Equal("Trinity", play.Me.Uname);
        }
    }
}
