/*
 * Shows one mail row and claims it. The full Initialize stores the id and reward, picks a
 * localized subject and body by type, and picks an icon by reward name. The parameterless
 * Initialize shows the localized empty-mailbox label and hides both _hidden objects. Claim posts a
 * READMAIL request with the stored id, then asks the owning MailMail to reload.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class MailMailItem : MonoBehaviour
{
	string	_mail_id = string.Empty;
	MailMail _parent;

	public Text _TXT_SUBJECT;
	public Text _TXT_CONTENTS;
	public Text _TXT_REGDATE;

	public Image _ITEM_IMAGE;
	public Text	_TXT_ITEM_COUNT;
	public Sprite _ITEM_GAS;
	public Sprite _ITEM_MINERAL;
	public Sprite _ITEM_MAGAZINE;

	private string _reward_item = string.Empty;
	private int _reward_count = 0;

	public GameObject _hidden_1;
	public GameObject _hidden_2;

    void Start()
    {

    }

    void Update()
    {
        
	}
	public void Initialize()
	{
		_TXT_SUBJECT.text = Lean.Localization.LeanLocalization.GetTranslationText("MailEmpty");
		_hidden_1.SetActive(false);
		_hidden_2.SetActive(false);
	}
	public void Initialize(MailMail parent, string mail_id, int type, string regdate, string reward_item, int reward_count)
	{
		_parent = parent;
		_mail_id = mail_id;
		_reward_item = reward_item;
		_reward_count = reward_count;

		// Types 0 and 1 map to their localized keys; any other type shows the literal fallback
		// subject with an empty body.
		switch(type)
		{
			case 0:
				_TXT_SUBJECT.text = Lean.Localization.LeanLocalization.GetTranslationText("MailTypeSubject-0");
				_TXT_CONTENTS.text = Lean.Localization.LeanLocalization.GetTranslationText("MailTypeContents-0");
				break;
			case 1:
				_TXT_SUBJECT.text = Lean.Localization.LeanLocalization.GetTranslationText("MailTypeSubject-1");
				_TXT_CONTENTS.text = Lean.Localization.LeanLocalization.GetTranslationText("MailTypeContents-1");
				break;
			default:
				_TXT_SUBJECT.text = "Unknown Message";
				_TXT_CONTENTS.text = string.Empty;
				break;
		}
		_TXT_REGDATE.text = regdate;
		// The three checks are independent; a reward name that matches none, null included, leaves
		// the prefab's sprite unchanged.
		if("GAS".Equals(reward_item))
		{
			_ITEM_IMAGE.sprite = _ITEM_GAS;
		}
		if("MINERAL".Equals(reward_item))
		{
			_ITEM_IMAGE.sprite = _ITEM_MINERAL;
		}
		if("MAGAZINE".Equals(reward_item))
		{
			_ITEM_IMAGE.sprite = _ITEM_MAGAZINE;
		}
		// Where comma is the group separator, 1500 shows as "x 1,500"; a count of 0 shows as just
		// "x " because # digits drop a lone zero.
		_TXT_ITEM_COUNT.text = string.Format("x {0:#,###}",reward_count);
	}

	public void Claim()
	{
		READMAIL req = new READMAIL();
		req._id = _mail_id;
		HttpProcess.Get().Request(req, "https://api.game.example:843/api", true);
		_parent.Reload();
	}
}
