using DoozyUI;
using Lean.Localization;
using UnityEngine;
using Xunit;

public class IntroTests
{
    [Fact]
    public void NetworkFailureShowsErrorThenExitOrRetry()
    {
        using (Play play = new Play())
        {
            // Play() without a server URL leaves nothing listening, so the intro hits a network
            // error.
            Notification error = play.Shown("MessageBox");
            Assert.Equal("Network Error", error.title);
            Assert.Equal(LeanLocalization.GetTranslationText("System-NotConnected"), error.message);
            // The progress stops at 20%.
            Assert.Equal("20%", GameObject.FindGameObjectWithTag("IntroProgress").GetComponent<IntroProgress>().Percentage.text);

            Assert.True(UIManager.PressButton("Close"));
            Assert.Equal("ConfirmBox", UIManager.Current.prefab);
            // Choosing "No" retries, which fails again and shows a second error.
            Assert.True(UIManager.PressButton("No"));
            Assert.Equal("MessageBox", play.Shown("MessageBox").prefab);
            Assert.Equal(2, UIManager.History.FindAll(n => n.title == "Network Error").Count);

            UIManager.PressButton("Close");
            // "Yes" quits.
            UIManager.PressButton("Yes");
            Assert.True(Engine.HasQuit);
        }
    }
}
