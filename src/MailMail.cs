/*
 * Requests the mail list over HTTP and fills _MAILLIST from the reply, which arrives through the
 * Delegation OnMAILLIST callback hooked in Awake.
 */
using UnityEngine;
using DG.Tweening;

public class MailMail : MonoBehaviour {

  public MailMailList _MAILLIST;

  public void Initialize() {
    MAILLIST ml = new MAILLIST ();
    HttpProcess.Get ().Request(ml, "https://api.example:843/api", true);
  }

  public void Release() {
    _MAILLIST.Clear ();
  }

  void Awake() {
    Delegation.Get ().OnMAILLIST += OnMAILLIST;
  }

  void OnDestroy() {
    Delegation.Get ().OnMAILLIST = null;
  }

  public void Reload() {
    // Clearing first matters because OnMAILLIST only appends entries.
    _MAILLIST.Clear ();
    Initialize ();
  }

  // Use this for initialization
  void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
  
  private void OnMAILLIST(MAILLIST tr) {
    // An empty reply shows the list's empty state instead of rows.
    if(tr.mMails.Count == 0) {
      _MAILLIST.PopulateEmpty( );
    } else {
      for(int i=0; i<tr.mMails.Count; i++) {
        _MAILLIST.Populate(this, tr.mMails[i]._id, tr.mMails[i].type, tr.mMails[i].regdate, tr.mMails[i].reward_item, tr.mMails[i].reward_count);
      }
    }
  }
}
