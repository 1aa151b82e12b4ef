/*
 * Routes UI button presses to actions by a string key. Two keys show a localized toast through
 * DoozyUI notifications, two send scene-load game events, and one makes the marine attack; the
 * other listed keys do nothing. The object survives scene loads, so the same handler answers in
 * both the main and arena scenes.
 */
using DoozyUI;
using Lean.Localization;
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
    int _PLAY_MODE;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void OnClick(string value)
    {
        // A key that matches no case falls through with no effect.
        switch (value)
        {
            case "Daily":
                UIManager.ShowNotification("Toast", 1.0f, false, string.Empty,
                    LeanLocalization.GetTranslationText("Ready-service"), null);
                break;
            case "Mail":
                break;
            case "Event":
                break;
            case "Mission":
                break;
            case "Upgrade":
                break;
            case "Medal":
                break;
            case "PictureBook":
                break;
            case "Rank":
                break;
            case "Store":
                break;
            case "Back":
                break;
            case "Arena":
                UIManager.SendGameEvent("LoadSceneAsync_Name_Arena");
                break;
            case "ArenaBack":
                UIManager.SendGameEvent("LoadSceneAsync_Name_Main");
                break;
            case "MarineAttack":
                // The guard makes this key do nothing when no GameManager instance exists.
                if (GameManager.Instance != null)
                {
                    GameManager.Instance._MARINE.Attack();
                }
                break;
            case "Shadow":
                UIManager.ShowNotification("Toast", 0.5f, false, string.Empty,
                    LeanLocalization.GetTranslationText("Shadow"), null);
                break;
        }
    }
}
