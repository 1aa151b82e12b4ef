/*
 * Checks the side screens of Main through a live client and a test game server: unit panels,
 * red-dot alarms, sound volumes, bug reports, and the scene buttons with the Escape prompt. Most
 * tests change the player's record on the server, then sign in again with a new Play so the
 * profile loads with those changes. They call Initialize on a panel before reading its widgets.
 * Lit reads a button's red dot from the _ALARM child of its command object. Waits use Until, or a
 * fixed count of frames where a dot or a row is read again on a timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScreenTests
{
    [Fact]
    public void UnitPanelsShowOwnedUnitsWithGearRankLevelAndStats()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            // These edits go to the server record, and only the second sign-in below loads them
            // into the client.
            GameServer.Player player = play.Me;
            // Accessory numbers map to sprites as the asserts show: 0 is Bronze, 1 Silver and 2
            // Gold.
            player.SetInt("marine.equipment", "no_necklace", 1);
            player.SetInt("marine.equipment", "no_ring2", 2);
            player.SetInt("tank", "has_tank", 1);
            player.SetInt("tank", "tank_level", 3);
            player.SetInt("flag2", "has_flag2", 1);
            player.SetInt("flag2.equipment", "no_ring1", 0);
            using (Play again = new Play(play.Server.Url))
            {
                again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
                PlayerMarine marine = Object.FindObjectOfType<PlayerMarine>();
                marine.Initialize();
                Assert.Single(marine.GetComponentsInChildren<Marine>());
                Assert.Equal("Necklace-Silver", marine._NECKLACE.sprite.name);
                Assert.Equal("Ring-Gold", marine._RING2.sprite.name);
                Assert.Equal(new[] { "Private", "1", "Neo" }, new[] { marine._RANK.text, marine._LV.text, marine._UNAME.text });
                Assert.Equal(22, marine._STATLIST.ListItems.Count);
                Assert.Equal("HP", marine._STATLIST.ListItems[0]._LABEL.text);
                // HP is the first of the 22 stat rows, and its value starts with the base 1000
                // inside colour markup.
                Assert.StartsWith("<color=#FFD700>1000</color>", marine._STATLIST.ListItems[0]._VALUE.text);

                // A slot emptied since the last Initialize shows no accessory.
                PlayerFlag2 flag2 = Object.FindObjectOfType<PlayerFlag2>();
                flag2.Initialize();
                Assert.Equal("Ring-Bronze", flag2._RING1.sprite.name);
                // -1 marks an empty slot; Release and then Initialize redraw both panels from the
                // changed LocalDB.
                LocalDB.Instance._MARINE._NO_NECKLACE = -1;
                LocalDB.Instance._FLAG2._NO_RING1 = -1;
                marine.Release();
                marine.Initialize();
                flag2.Release();
                flag2.Initialize();
                // The emptied necklace and ring1 slots show no sprite, while the untouched ring2
                // keeps Gold.
                Assert.Null(marine._NECKLACE.sprite);
                Assert.Equal("Ring-Gold", marine._RING2.sprite.name);
                Assert.Null(flag2._RING1.sprite);

                PlayerTank tank = Object.FindObjectOfType<PlayerTank>();
                tank.Initialize();
                Assert.Single(tank.GetComponentsInChildren<Tank>());
                // The tank shows "-" for rank and the level 3 set on the server, and it has 6 stat
                // rows against the marine's 22.
                Assert.Equal(new[] { "-", "3", "Tank" }, new[] { tank._RANK.text, tank._LV.text, tank._UNAME.text });
                Assert.Equal(6, tank._STATLIST.ListItems.Count);

                PlayerFlag1 flag = Object.FindObjectOfType<PlayerFlag1>();
                flag.Initialize();
                // Flag1 is not owned, so its panel has no model, no stat rows and an empty level.
                Assert.Empty(flag.GetComponentsInChildren<Flag>());
                Assert.Empty(flag._STATLIST.ListItems);
                Assert.Equal(string.Empty, flag._LV.text);

                // After Release and one frame, the stat list is empty and only its prefab template
                // remains among the StatItem children.
                marine.Release();
                again.Frames(1);
                Assert.Empty(marine._STATLIST.ListItems);
                Assert.Empty(marine._STATLIST.GetComponentsInChildren<StatItem>().Where(i => i != marine._STATLIST.prefab));
            }
        }
    }

    private static bool Lit(string alarm)
    {
        return Commands.Find(alarm).transform.Find("_ALARM").gameObject.activeSelf;
    }

    [Fact]
    public void RedDotsLightWhileSomethingIsReadyAndGoOutWhenItStops()
    {
        GameServer.ServerSettings settings = new GameServer.ServerSettings();
        // One unread mail worth 100 mineral, claimed at the end to sync the balances.
        settings.Mails.Add(new GameServer.Reward("MINERAL", 100));
        using (Play play = Play.WithServer(settings))
        {
            play.ToMain("Neo");
            string[] affordable =
            {
                "BtnStatus_Store", "BtnStoreStatus_Hero", "BtnStatus_Upgrade", "BtnUpgradeStatus_Hero",
                "BtnStatus_Custom", "BtnCustomStatus_Target", "BtnStatus_Medal", "BtnMedalStatus_Drawing"
            };
            // At sign-in the attendance event is ready and the starting balances afford every
            // listed purchase; the mail and mission dots are still out.
            play.Until(() => Lit("BtnStatus_Event") && Lit("BtnEventStatus_Attend"));
            Assert.All(affordable, a => Assert.True(Lit(a), a));
            Assert.False(Lit("BtnStatus_Mail") || Lit("BtnStatus_Mission"));

            // The attendance reward syncs the assets (the server tells of the unread mail) and completes a mission.
            EventAttend attend = Object.FindObjectOfType<EventAttend>();
            attend.Initialize();
            // The row for today's attendance, since _EVENT_ATTEND_TIMES counts from 1.
            attend._EVENTATTENDLIST.ListItems[LocalDB.Instance._EVENT_ATTEND_TIMES - 1].Claim();
            play.Until(() => Lit("BtnStatus_Mail") && Lit("BtnMailStatus_Mail") && Lit("BtnStatus_Mission") && Lit("BtnMissionStatus_Daily"));
            Assert.False(Lit("BtnStatus_Event") || Lit("BtnEventStatus_Attend"));

            // A claimed reward is itself an earning and completes further missions: claim until none is ready,
            // with every reward in and both dots out for 16 frames (a dot or row is read again every half second).
            MissionDaily daily = Object.FindObjectOfType<MissionDaily>();
            MissionAchive achive = Object.FindObjectOfType<MissionAchive>();
            daily.Initialize();
            achive.Initialize();
            int quiet = 0;
            play.Until(() =>
            {
                // A row whose filter is fully transparent is taken as claimable, and at most one
                // row per list is claimed on each check.
                daily._MISSIONLIST.ListItems.FirstOrDefault(r => r._BTN_FILTER.color.a == 0f)?.Claim();
                achive._MISSIONLIST.ListItems.FirstOrDefault(r => r._BTN_FILTER.color.a == 0f)?.Claim();
                // The quiet count resets whenever a request is pending or a mission dot is lit.
                quiet = Engine.RequestsInFlight == 0 && !Lit("BtnStatus_Mission") && !Lit("BtnMissionStatus_Daily") ? quiet + 1 : 0;
                return quiet == 16;
            });

            // The balances are spent elsewhere; reading the mail syncs them, and nothing is affordable or unread.
            GameServer.Player player = play.Me;
            // Server balances are zeroed without the client knowing; claiming the mail syncs them
            // and leaves 0 + 100 = 100 mineral locally.
            player.Gas = 0;
            player.Mineral = 0;
            MailMail mail = Object.FindObjectOfType<MailMail>();
            mail.Initialize();
            play.Until(() => mail._MAILLIST.ListItems.Count == 1);
            mail._MAILLIST.ListItems[0].Claim();
            play.Until(() => LocalDB.Instance._MINERAL == 100 && !Lit("BtnStatus_Mail"));
            // Sixteen frames let every dot be read again before all of them must be out.
            play.Frames(16);
            Assert.All(affordable.Concat(new[] { "BtnMailStatus_Mail", "BtnStatus_Mission" }), a => Assert.False(Lit(a), a));
        }
    }

    [Fact]
    public void VolumesAreKeptAcrossARestart()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            MixerController mixer = Object.FindObjectOfType<MixerController>();
            // These slider values must survive a shutdown, read back through PlayerPrefs, whose
            // store the PLAYERPREFS variable carries.
            mixer.musicSlider.value = -20f;
            mixer.sfxSlider.value = -35f;
            string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS");
            // The first engine ends here; the saved preferences are put back in the environment
            // and reloaded before the new client reaches Main.
            Engine.Shutdown();
            using (Play again = new Play(play.Server.Url))
            {
                Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
                PlayerPrefs.Reload();
                again.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);
                mixer = Object.FindObjectOfType<MixerController>();
                Assert.Equal(-20f, mixer.musicSlider.value);
                Assert.Equal(-35f, mixer.sfxSlider.value);
                float music;
                // The music slider's value also reaches the audio mixer's musicVolume parameter.
                Assert.True(mixer.audioMixer.GetFloat("musicVolume", out music));
                Assert.Equal(-20f, music);
            }
        }
    }

    [Fact]
    public void BugReportNeedsTenCharactersThenIsSentAndCleared()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            // Main loaded a second time: the first screen's handler is gone with it.
            Engine.LoadScene("Main");
            play.Frames(2);
            HelpSetting help = Object.FindObjectOfType<HelpSetting>();
            // "too short" has 9 characters, one under the minimum of 10, so it is refused and no
            // report is sent.
            help._CONTENTS.text = "too short";
            help.Report();
            Assert.Equal("Please write at least 10 characters.", UIManager.Current.message);
            Assert.Empty(play.Server.Reports);

            help._CONTENTS.text = "The target does not drop chests.";
            // A report that is long enough is sent, answered with a thanks toast, and the text box
            // is cleared.
            help.Report();
            play.Until(() => UIManager.Current != null && UIManager.Current.message == "Thank you. Your report has been sent.");
            Assert.Equal(string.Empty, help._CONTENTS.text);
            Assert.Single(play.Server.Reports);
            // The stored report ends with a name prefix followed by the text that was sent.
            Assert.EndsWith("Mari: The target does not drop chests.", play.Server.Reports[0]);
            play.Settle();
            // After Settle, the thanks toast must appear only once in the history.
            Assert.Single(UIManager.History, n => n.message == "Thank you. Your report has been sent.");

            List<string> log = new List<string>();
            // Debug.Output is swapped to capture the OpenURL lines; the finally block restores it,
            // and English, even if OpenUrl throws.
            Action<string> output = Debug.Output;
            Debug.Output = log.Add;
            try
            {
                help.OpenUrl();
                // The Korean language setting makes OpenUrl open a second, different address.
                LeanLocalization.CurrentLanguage = "Korean";
                help.OpenUrl();
            }
            finally
            {
                LeanLocalization.CurrentLanguage = "English";
                Debug.Output = output;
            }
            Assert.Equal(new[] { "OpenURL https://www.facebook.com/ExampleGamePage", "OpenURL https://cafe.naver.com/examplegamecafe" }, log);
        }
    }

    [Fact]
    public void SceneButtonsShowToastsLoadScenesAndShootAndEscapeAsksToExit()
    {
        using (Play play = Play.WithServer())
        {
            play.ToMain("Neo");
            Click click = Object.FindObjectOfType<Click>();
            // Daily has no screen and only shows a toast.
            click.OnClick("Daily");
            Assert.Equal("Toast", UIManager.Current.prefab);
            Assert.Equal("Coming soon.", UIManager.Current.message);
            // Shadow is a hero this new player does not own, so only a toast is shown.
            click.OnClick("Shadow");
            Assert.Equal("You don't have this hero yet. Get it in the Hero store.", UIManager.Current.message);

            int magazine = GameManager.Instance.BulletItems.Count;
            // MarineAttack fires like a tap: one round leaves the magazine and one live Bullet
            // lies outside it.
            click.OnClick("MarineAttack");
            Assert.Equal(magazine - 1, GameManager.Instance.BulletItems.Count);
            Assert.Contains(Engine.LiveObjects().SelectMany(g => g.GetComponents<Bullet>()), b => !GameManager.Instance.BulletItems.Contains(b));

            Input.PressKey(KeyCode.Escape);
            Notification box = play.Shown("ConfirmBox");
            Assert.Equal("Do you want to quit the game?", box.message);
            // Answering No closes the prompt and the game keeps running.
            Assert.True(UIManager.PressButton("No"));
            Assert.False(Engine.HasQuit);

            click.OnClick("Arena");
            // Arena replaces Main, so the GameManager singleton is gone until ArenaBack loads Main
            // again.
            play.Until(() => Engine.CurrentScene == "Arena" && Object.FindObjectOfType<ArenaManager>() != null);
            Assert.True(GameManager.Instance == null);
            click.OnClick("ArenaBack");
            play.Until(() => Engine.CurrentScene == "Main" && GameManager.Instance != null);

            // Two frames let the reloaded Main start before Escape is pressed; this time Yes
            // quits.
            play.Frames(2);
            Input.PressKey(KeyCode.Escape);
            play.Shown("ConfirmBox");
            Assert.True(UIManager.PressButton("Yes"));
            Assert.True(Engine.HasQuit);
        }
    }
}
