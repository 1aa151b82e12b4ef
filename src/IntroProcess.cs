/*
 * Drives the intro scene's startup as a chain of server calls, each sent from the handler of the
 * previous reply. Awake prepares local storage, the HTTP layer and the progress display,
 * subscribes the handlers to Delegation events, and fires ConfirmationProcess, which sends AMS.
 * The AMS result either offers an exit prompt or moves on to VERCHK, and VERCHK either asks for an
 * update or starts login. Login waits for a Firebase token, authenticates the local user and sends
 * LOGIN; then UINFO either opens the nickname screen or loads the main scene, which a NICKNAME
 * reply also loads.
 */
using DoozyUI;
using Firebase.Messaging;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class IntroProcess : MonoBehaviour
{
    public InputField _NICKNAME;
    public Text _ERRORMSG;

    private bool bAMS = false;
    private bool bVERCHK = false;

    void Awake()
    {
        // IntroProgress.Initialize subscribes the progress handlers. It must run before
        // ConfirmationProcess is fired at the end of Awake, because that call reports progress
        // through Delegation.
        GameObject.FindGameObjectWithTag("LocalDB").GetComponent<LocalDB>().Initialize();
        GameObject.FindGameObjectWithTag("HttpProcess").GetComponent<HttpProcess>().Initialize();
        GameObject.FindGameObjectWithTag("IntroProgress").GetComponent<IntroProgress>().Initialize();
        Delegation.Get().ConfirmationProcess += ConfirmationProcess;
        Delegation.Get().DoMajorUpdate += DoMajorUpdate;
        Delegation.Get().DoMinorUpdate += DoMinorUpdate;
        Delegation.Get().OnAMS += OnAMS;
        Delegation.Get().OnVERCHK += OnVERCHK;
        Delegation.Get().OnLOGIN += OnLOGIN;
        Delegation.Get().OnUINFO += OnUINFO;
        Delegation.Get().OnNICKNAME += OnNICKNAME;
        // Fired only after every handler above is attached, so OnAMS, OnVERCHK and the rest are
        // already in place for the replies that follow.
        Delegation.Get().ConfirmationProcess();
    }

    // Use this for initialization
    void Start()
    {
        // Uses a default Play Games configuration. Activating the platform makes Social.localUser,
        // used in OnTokenReceived, go through Play Games.
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
            .Build();

        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
        // recommended for debugging:
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// Shows a single Update button that opens the link, with no path on to login, so a mandatory
    /// update stops the intro here.
    /// </summary>
    private void DoMajorUpdate(string url)
    {
        DoozyUI.UIManager.ShowNotification("MessageBox", -1f, false, LeanLocalization.GetTranslationText("System-Notice"), LeanLocalization.GetTranslationText("System-Newversion"), null, new[] { "OK Button" }, new[] { "Update" }, new UnityEngine.Events.UnityAction[] { () => UpdateOk(url) }, null);
    }

    private void DoMinorUpdate(string url)
    {
        // Update opens the link; No continues with DoLogin as if no update were pending.
        DoozyUI.UIManager.ShowNotification("ConfirmBox", -1f, false, LeanLocalization.GetTranslationText("System-Notice"), LeanLocalization.GetTranslationText("System-Newversion"), null, new[] { "YES Button", "NO Button" }, new[] { "Update", "No" }, new UnityEngine.Events.UnityAction[] { () => UpdateOk(url), () => UpdateNo() }, null);
    }

    public void UpdateOk(string url)
    {
        Application.OpenURL(url);
    }

    public void UpdateNo()
    {
        DoLogin();
    }

    /// <summary>
    /// First step of the chain: it shows 20% and sends an AMS request. ExitNo calls it again
    /// through Delegation, which restarts the check.
    /// </summary>
    private void ConfirmationProcess()
    {
        Delegation.Get().OnIntroProgress(0.2f);
        bAMS = true;
        AMS request = new AMS();
        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
    }

    private void OnAMS(AMS ams)
    {
        bAMS = false;
        // The comparison ignores case, so "Y" or "y" shows the exit prompt. An empty mtYN, from a
        // reply without the key, falls through to the version check.
        if (ams.mtYN.ToLower().Equals("y"))
        {
            UIManager.ShowNotification("ConfirmBox", -1f, false, "Confirm", LeanLocalization.GetTranslationText("System-Exit"), null, new[] { "YES Button", "NO Button" }, new[] { "Yes", "No" }, new[] { new UnityEngine.Events.UnityAction(ExitYes), new UnityEngine.Events.UnityAction(ExitNo) }, null);
        }
        else
        {
            // The bar is reset before moving to 40% so that a restarted chain does not keep stale
            // step text.
            Delegation.Get().OnIntroProgressReset();
            Delegation.Get().OnIntroProgress(0.4f);
            Delegation.Get().OnIntroStep(LeanLocalization.GetTranslationText("Step-Version"));

            bVERCHK = true;
            VERCHK request = new VERCHK();
            HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
        }
    }

    public void ExitYes()
    {
        Application.Quit();
    }

    public void ExitNo()
    {
        Delegation.Get().ConfirmationProcess();
    }

    private void OnVERCHK(VERCHK verchk)
    {
        bVERCHK = false;
        // major is checked first, so a reply with both flags set to "y" takes the mandatory path.
        // Both update paths open murl.
        if (verchk.major.ToLower().Equals("y"))
        {
            Delegation.Get().DoMajorUpdate(verchk.murl);
        }
        else if (verchk.minor.ToLower().Equals("y"))
        {
            Delegation.Get().DoMinorUpdate(verchk.murl);
        }
        else
        {
            DoLogin();
        }
    }

    private void DoLogin()
    {
        // LOGIN is not sent from here. It waits for TokenReceived so that the push token is
        // available for the request.
        Delegation.Get().OnIntroProgress(0.6f);
        Delegation.Get().OnIntroStep(LeanLocalization.GetTranslationText("Step-Login"));
        // These are static events: a retry drops the handler an earlier call added, and
        // OnDestroy drops them when the intro ends, so one token sends one LOGIN.
        FirebaseMessaging.TokenReceived -= OnTokenReceived;
        FirebaseMessaging.MessageReceived -= OnMessageReceived;
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
    }

    private void OnLOGIN(LOGIN login)
    {
        Delegation.Get().OnIntroProgress(0.8f);
        Delegation.Get().OnIntroStep(LeanLocalization.GetTranslationText("Step-Userinfo"));
        UINFO request = new UINFO();
        HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
    }

    private void OnUINFO(UINFO uinfo)
    {
        UINFOtoLocalDB(uinfo);
        // A name still containing "Marine_", such as "Marine_1234", is treated as not yet chosen,
        // and the nickname screen is shown. Any other name goes straight to the main scene.
        if (uinfo.uname.Contains("Marine_"))
            UIManager.ShowUiElement("Nickname", "Intro");
        else UIManager.SendGameEvent("LoadSceneAsync_Name_Main");
    }

    private void UINFOtoLocalDB(UINFO uinfo)
    {
        LocalDB.Instance.UINFOtoLocalDB(uinfo);
    }

    public void OnNicknameChange()
    {
        // Only an empty field is rejected here. Any other check on the name is left to the server.
        if (_NICKNAME.text.Length > 0)
        {
            _ERRORMSG.text = string.Empty;
            NICKNAME request = new NICKNAME();
            request.uname = _NICKNAME.text;
            HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
        }
        else _ERRORMSG.text = "Please enter nickname.";
    }

    private void OnNICKNAME(NICKNAME nickname)
    {
        // nickname.uname holds the reply's uname when the reply carries one, and otherwise the
        // name that was sent.
        LocalDB.Instance.SetUname(nickname.uname);
        UIManager.SendGameEvent("LoadSceneAsync_Name_Main");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        FirebaseMessaging.TokenReceived -= OnTokenReceived;
        FirebaseMessaging.MessageReceived -= OnMessageReceived;
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        // Authentication runs on each token event. On success the local user id goes out as did
        // and the Firebase token as pt; on failure the error text is shown and no LOGIN is sent.
        Social.localUser.Authenticate((bool result, string errorMessage) =>
        {
            if (result)
            {
                LOGIN request = new LOGIN();
                request.did = Social.localUser.id;
                request.pt = token.Token;
                HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
            }
            else
            {
                GlobalVariables.ShowMessageBox(errorMessage);
            }
        });
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
    }
}
