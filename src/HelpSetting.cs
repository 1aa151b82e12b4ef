/*
 * Shows the player's UID and the app version, and sends bug reports typed into a text field to the
 * game API as a REPORTBUG request. When the REPORTBUG reply arrives through Delegation, it shows a
 * localized toast and clears the field. A separate button opens a community page chosen by the
 * current Lean Localization language.
 */
using UnityEngine;
using UnityEngine.UI;
using _network;

public class HelpSetting : MonoBehaviour {

    public Text _UID;
    public Text _CONTENTS;
    public Text _VER;

    /// <summary>
    /// The bug report reply is handled by OnREPORTBUG, which is subscribed here on wake and
    /// dropped on destroy.
    /// </summary>
    void Awake () {
        _UID.text = LocalDB.Instance._UID;
        _VER.text = string.Format("ver.{0}", Application.version);

        Delegation.Get().OnREPORTBUG += OnREPORTBUG;
    }

    void OnDestroy () {
        Delegation.Get().OnREPORTBUG -= OnREPORTBUG;
    }

    void Start () {
		
	}

    void Update () {
    }

    public void Report()
    {
        string sendContent = _CONTENTS.text;
        // Length counts raw characters, whitespace included, so a nine-character report only shows
        // the localized Limit10 toast and sends nothing.
        if(sendContent.Length<10)
        {
            GlobalVariables.ShowToastMessage(Lean.Localization.LeanLocalization.GetTranslationText("Limit10"), 1f);
            return;
        }

        REPORTBUG request = new REPORTBUG();
        request.app = "Mari";
        request.contents = sendContent;
        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
    }

    private void OnREPORTBUG(REPORTBUG tr)
    {
        GlobalVariables.ShowToastMessage(Lean.Localization.LeanLocalization.GetTranslationText("ReportDone"), 1f);
        // The field is cleared only when the reply arrives, so the text stays if no reply comes.
        _CONTENTS.text = string.Empty;
    }

    public void OpenUrl()
    {
        string url;
        // Only the exact language name "Korean" selects the first page; every other language,
        // including an unset one, gets the second.
        if(Lean.Localization.LeanLocalization.CurrentLanguage == "Korean")
        {
            url = "https://cafe.naver.com/examplegamecafe";
        }
        else
        {
            url = "https://www.facebook.com/ExampleGamePage";
        }

        Application.OpenURL(url);
    }
}
