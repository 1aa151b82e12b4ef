// Stand-in for the DoozyUI plug-in's UIManager: notifications are printed and kept, their buttons can be
// pressed by name or label, timed ones close after their lifetime and run the hide callback; UI elements
// are shown/hidden and printed; game events go to the listeners the host wired, and
// "LoadSceneAsync_Name_X" loads scene X.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI
{
    public class Notification
    {
        public string prefab;
        public string title;
        public string message;
        public string[] buttonNames;
        public string[] buttonTexts;
        internal UnityAction[] callbacks;
        internal UnityAction hideCallback;
        internal float closeAt;

        public override string ToString()
        {
            return "[" + prefab + "] " + title + ": " + message
                + (buttonTexts != null && buttonTexts.Length > 0 ? " {" + string.Join(" | ", buttonTexts) + "}" : string.Empty);
        }
    }

    public static class UIManager
    {
        /// <summary>Open notifications, oldest first.</summary>
        public static readonly List<Notification> Notifications = new List<Notification>();

        /// <summary>Every notification shown so far (tests read it).</summary>
        public static readonly List<Notification> History = new List<Notification>();

        /// <summary>UI elements shown, as "name@category".</summary>
        public static readonly HashSet<string> VisibleElements = new HashSet<string>();

        /// <summary>Game events other than scene loads go here (the host wires MyEvent.OnMyEvent).</summary>
        public static event Action<string> GameEvent;

        public static void Reset()
        {
            Notifications.Clear();
            History.Clear();
            VisibleElements.Clear();
            GameEvent = null;
        }

        public static void SendGameEvent(string gameEvent)
        {
            const string load = "LoadSceneAsync_Name_";
            Debug.Log("GameEvent " + gameEvent);
            if (gameEvent.StartsWith(load))
            {
                Engine.LoadScene(gameEvent.Substring(load.Length));
            }
            else if (GameEvent != null)
            {
                GameEvent(gameEvent);
            }
        }

        /// <summary>Shown elements belong to their scene and go with it.</summary>
        public static void ShowUiElement(string elementName, string elementCategory)
        {
            Engine.SceneLoading -= ForgetElements;
            Engine.SceneLoading += ForgetElements;
            Debug.Log("ShowUiElement " + elementName + " (" + elementCategory + ")");
            VisibleElements.Add(elementName + "@" + elementCategory);
        }

        private static void ForgetElements(string scene)
        {
            VisibleElements.Clear();
        }

        public static void HideUiElement(string elementName, string elementCategory)
        {
            Debug.Log("HideUiElement " + elementName + " (" + elementCategory + ")");
            VisibleElements.Remove(elementName + "@" + elementCategory);
        }

        public static void PlaySound(string soundName)
        {
        }

        public static void ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string title, string message, UnityAction hideCallback)
        {
            ShowNotification(prefabName, lifetime, addToNotificationQueue, title, message, null, null, null, null, hideCallback);
        }

        public static void ShowNotification(string prefabName, float lifetime, bool addToNotificationQueue, string title, string message, Sprite icon,
            string[] buttonNames = null, string[] buttonTexts = null, UnityAction[] buttonCallbacks = null, UnityAction hideCallback = null)
        {
            // Engine.Reset drops the engine's hooks, so the timer is hooked again (once) for each notification.
            Engine.FrameUpdate -= CloseTimed;
            Engine.FrameUpdate += CloseTimed;
            Notification n = new Notification
            {
                prefab = prefabName,
                title = title,
                message = message,
                buttonNames = buttonNames ?? new string[0],
                buttonTexts = buttonTexts ?? new string[0],
                callbacks = buttonCallbacks ?? new UnityAction[0],
                hideCallback = hideCallback,
                closeAt = lifetime > 0 ? Time.time + lifetime : -1f
            };
            Notifications.Add(n);
            History.Add(n);
            Debug.Log("Notification " + n);
        }

        /// <summary>The newest open notification, or null.</summary>
        public static Notification Current { get { return Notifications.LastOrDefault(); } }

        /// <summary>Presses the button of the newest open notification whose label or name is given; false if none.</summary>
        public static bool PressButton(string text)
        {
            Notification n = Current;
            if (n == null)
            {
                return false;
            }
            for (int i = 0; i < n.buttonNames.Length; i++)
            {
                string label = i < n.buttonTexts.Length ? n.buttonTexts[i] : null;
                if (string.Equals(label, text, StringComparison.OrdinalIgnoreCase) || string.Equals(n.buttonNames[i], text, StringComparison.OrdinalIgnoreCase))
                {
                    Close(n);
                    if (i < n.callbacks.Length && n.callbacks[i] != null)
                    {
                        n.callbacks[i]();
                    }
                    return true;
                }
            }
            return false;
        }

        private static void Close(Notification n)
        {
            Notifications.Remove(n);
            if (n.hideCallback != null)
            {
                n.hideCallback();
            }
        }

        private static void CloseTimed()
        {
            foreach (Notification n in Notifications.Where(x => x.closeAt >= 0 && Time.time >= x.closeAt).ToList())
            {
                Close(n);
            }
        }
    }
}
