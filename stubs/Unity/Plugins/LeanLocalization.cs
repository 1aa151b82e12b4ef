// Stand-in for the Lean Localization plug-in: phrases are read from src/Resources/Phrases/<language>.json
// ({"key": "text"}); a missing key gives null, as the plug-in does.
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Lean.Localization
{
    public class LeanLocalization : MonoBehaviour
    {
        private static Dictionary<string, string> phrases;
        private static string language = "English";

        public static string CurrentLanguage
        {
            get { return language; }
            set { language = value; phrases = null; }
        }

        public static string GetTranslationText(string phraseName)
        {
            if (phrases == null)
            {
                phrases = new Dictionary<string, string>();
                string text = Resources.ReadText("Phrases/" + language);
                if (text != null)
                {
                    JsonData data = JsonMapper.ToObject(text);
                    foreach (string key in data.Keys)
                    {
                        phrases[key] = (string)data[key];
                    }
                }
            }
            string value;
            return phraseName != null && phrases.TryGetValue(phraseName, out value) ? value : null;
        }
    }
}
