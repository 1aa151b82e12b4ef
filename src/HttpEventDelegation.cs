/*
 * Receives the outcome of each HttpProcess request and turns it into either a dialog chain or a
 * call on the shared Delegation. A failed or unparseable reply goes to OnResponseError, which
 * shows a network-error box. Its Close button leads to Ok, which asks whether to exit; from there,
 * Yes quits and No hands control to Delegation.ConfirmationProcess. A parsed reply goes to
 * OnResponse, which picks the Delegation field matching the reply's class name and invokes it only
 * when the reply reports no error.
 */
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;

public class HttpEventDelegation
{
	public HttpEventDelegation()
	{
	}

	/// <summary>
	/// The box always shows the localized System-NotConnected text, and msg itself does not appear
	/// on screen. The button labeled Close runs the single callback, Ok.
	/// </summary>
	public void OnResponseError(string msg)
	{
		UIManager.ShowNotification("MessageBox", -1f, false, "Network Error", LeanLocalization.GetTranslationText("System-NotConnected"), null, new string[]
		{
			"OK Button"
		}, new string[]
		{
			"Close"
		}, new UnityAction[]
		{
			new UnityAction(this.Ok)
		}, null);
	}

	/// <summary>
	/// Second step of the error chain: a confirm box whose YES and NO buttons map by index to Yes
	/// and No.
	/// </summary>
	public void Ok()
	{
		UIManager.ShowNotification("ConfirmBox", -1f, false, "Confirm", LeanLocalization.GetTranslationText("System-Exit"), null, new string[]
		{
			"YES Button",
			"NO Button"
		}, new string[]
		{
			"Yes",
			"No"
		}, new UnityAction[]
		{
			new UnityAction(this.Yes),
			new UnityAction(this.No)
		}, null);
	}

	/// <summary>
	/// Ends the application; inside the Unity editor, Application.Quit has no effect.
	/// </summary>
	public void Yes()
	{
		Application.Quit();
	}

	/// <summary>
	/// Hands control to whatever is subscribed to ConfirmationProcess; with no subscriber, nothing
	/// happens and the dialogs are simply gone.
	/// </summary>
	public void No()
	{
		Delegation.Get().ConfirmationProcess();
	}

	/// <summary>
	/// Dispatches on the runtime class name using exact, case-sensitive string comparison, and the
	/// namespace is not considered. Each matched branch returns, so at most one Delegation field is
	/// invoked per reply.
	/// </summary>
	public void OnResponse(object tr)
	{
		// A null reply is ignored without any dialog.
		if (tr == null)
		{
			return;
		}
		string typeName;
		if ((typeName = tr.GetType().Name) != null)
		{
			if (typeName == "AMS")
			{
				AMS AMS = tr as AMS;
				// A reply with noError false is dropped here without a dialog or handler call, and
				// every branch below follows the same rule.
				if (AMS.noError)
				{
					Delegation.Get().OnAMS(AMS);
				}
				return;
			}
			if (typeName == "VERCHK")
			{
				VERCHK VERCHK = tr as VERCHK;
				if (VERCHK.noError)
				{
					Delegation.Get().OnVERCHK(VERCHK);
				}
				return;
			}
			if (typeName == "LOGIN")
			{
				LOGIN LOGIN = tr as LOGIN;
				if (LOGIN.noError)
				{
					Delegation.Get().OnLOGIN(LOGIN);
				}
				return;
			}
			if (typeName == "UINFO")
			{
				UINFO UINFO = tr as UINFO;
				if (UINFO.noError)
				{
					Delegation.Get().OnUINFO(UINFO);
				}
				return;
			}
			if (typeName == "RENEW")
			{
				RENEW RENEW = tr as RENEW;
				if (RENEW.noError)
				{
					Delegation.Get().OnRENEW(RENEW);
				}
				return;
			}
			if (typeName == "IAP")
			{
				IAP IAP = tr as IAP;
				if (IAP.noError)
				{
					Delegation.Get().OnIAP(IAP);
				}
				return;
			}
			if (typeName == "NICKNAME")
			{
				NICKNAME NICKNAME = tr as NICKNAME;
				if (NICKNAME.noError)
				{
					Delegation.Get().OnNICKNAME(NICKNAME);
				}
				return;
			}
			if (typeName == "REFRESHASSET")
			{
				REFRESHASSET REFRESHASSET = tr as REFRESHASSET;
				if (REFRESHASSET.noError)
				{
					Delegation.Get().OnREFRESHASSET(REFRESHASSET);
				}
				return;
			}
			if (typeName == "UPGRADEMARINE")
			{
				UPGRADEMARINE UPGRADEMARINE = tr as UPGRADEMARINE;
				if (UPGRADEMARINE.noError)
				{
					Delegation.Get().OnUPGRADEMARINE(UPGRADEMARINE);
				}
				return;
			}
			// UPGRADEMARINE2 is a separate exact match, so the earlier UPGRADEMARINE test does not
			// catch it despite the shared prefix.
			if (typeName == "UPGRADEMARINE2")
			{
				UPGRADEMARINE2 UPGRADEMARINE2 = tr as UPGRADEMARINE2;
				if (UPGRADEMARINE2.noError)
				{
					Delegation.Get().OnUPGRADEMARINE2(UPGRADEMARINE2);
				}
				return;
			}
			if (typeName == "UPGRADETANK")
			{
				UPGRADETANK UPGRADETANK = tr as UPGRADETANK;
				if (UPGRADETANK.noError)
				{
					Delegation.Get().OnUPGRADETANK(UPGRADETANK);
				}
				return;
			}
			if (typeName == "UPGRADEDRONE")
			{
				UPGRADEDRONE UPGRADEDRONE = tr as UPGRADEDRONE;
				if (UPGRADEDRONE.noError)
				{
					Delegation.Get().OnUPGRADEDRONE(UPGRADEDRONE);
				}
				return;
			}
			if (typeName == "UPGRADEFLAG1")
			{
				UPGRADEFLAG1 UPGRADEFLAG1 = tr as UPGRADEFLAG1;
				if (UPGRADEFLAG1.noError)
				{
					Delegation.Get().OnUPGRADEFLAG1(UPGRADEFLAG1);
				}
				return;
			}
			if (typeName == "UPGRADEFLAG2")
			{
				UPGRADEFLAG2 UPGRADEFLAG2 = tr as UPGRADEFLAG2;
				if (UPGRADEFLAG2.noError)
				{
					Delegation.Get().OnUPGRADEFLAG2(UPGRADEFLAG2);
				}
				return;
			}
			if (typeName == "UPGRADEBULLET")
			{
				UPGRADEBULLET UPGRADEBULLET = tr as UPGRADEBULLET;
				if (UPGRADEBULLET.noError)
				{
					Delegation.Get().OnUPGRADEBULLET(UPGRADEBULLET);
				}
				return;
			}
			if (typeName == "UPGRADEGRENADE")
			{
				UPGRADEGRENADE UPGRADEGRENADE = tr as UPGRADEGRENADE;
				if (UPGRADEGRENADE.noError)
				{
					Delegation.Get().OnUPGRADEGRENADE(UPGRADEGRENADE);
				}
				return;
			}
			if (typeName == "UPGRADECANNONBALL")
			{
				UPGRADECANNONBALL UPGRADECANNONBALL = tr as UPGRADECANNONBALL;
				if (UPGRADECANNONBALL.noError)
				{
					Delegation.Get().OnUPGRADECANNONBALL(UPGRADECANNONBALL);
				}
				return;
			}
			if (typeName == "UPGRADETARGETHP")
			{
				UPGRADETARGETHP UPGRADETARGETHP = tr as UPGRADETARGETHP;
				if (UPGRADETARGETHP.noError)
				{
					Delegation.Get().OnUPGRADETARGETHP(UPGRADETARGETHP);
				}
				return;
			}
			if (typeName == "UPGRADETARGETMINERAL")
			{
				UPGRADETARGETMINERAL UPGRADETARGETMINERAL = tr as UPGRADETARGETMINERAL;
				if (UPGRADETARGETMINERAL.noError)
				{
					Delegation.Get().OnUPGRADETARGETMINERAL(UPGRADETARGETMINERAL);
				}
				return;
			}
			if (typeName == "UPGRADESKILL")
			{
				UPGRADESKILL UPGRADESKILL = tr as UPGRADESKILL;
				if (UPGRADESKILL.noError)
				{
					Delegation.Get().OnUPGRADESKILL(UPGRADESKILL);
				}
				return;
			}
			if (typeName == "UPGRADESKILLEX")
			{
				UPGRADESKILLEX UPGRADESKILLEX = tr as UPGRADESKILLEX;
				if (UPGRADESKILLEX.noError)
				{
					Delegation.Get().OnUPGRADESKILLEX(UPGRADESKILLEX);
				}
				return;
			}
			if (typeName == "BUYCUSTOM")
			{
				BUYCUSTOM BUYCUSTOM = tr as BUYCUSTOM;
				if (BUYCUSTOM.noError)
				{
					Delegation.Get().OnBUYCUSTOM(BUYCUSTOM);
				}
				return;
			}
			if (typeName == "BUYHERO")
			{
				BUYHERO BUYHERO = tr as BUYHERO;
				if (BUYHERO.noError)
				{
					Delegation.Get().OnBUYHERO(BUYHERO);
				}
				return;
			}
			if (typeName == "BUYCONSUME")
			{
				BUYCONSUME BUYCONSUME = tr as BUYCONSUME;
				if (BUYCONSUME.noError)
				{
					Delegation.Get().OnBUYCONSUME(BUYCONSUME);
				}
				return;
			}
			if (typeName == "NORMALDRAWING")
			{
				NORMALDRAWING NORMALDRAWING = tr as NORMALDRAWING;
				if (NORMALDRAWING.noError)
				{
					Delegation.Get().OnNORMALDRAWING(NORMALDRAWING);
				}
				return;
			}
			if (typeName == "ADVANCEDDRAWING")
			{
				ADVANCEDDRAWING ADVANCEDDRAWING = tr as ADVANCEDDRAWING;
				if (ADVANCEDDRAWING.noError)
				{
					Delegation.Get().OnADVANCEDDRAWING(ADVANCEDDRAWING);
				}
				return;
			}
			if (typeName == "POWERRANK")
			{
				POWERRANK POWERRANK = tr as POWERRANK;
				if (POWERRANK.noError)
				{
					Delegation.Get().OnPOWERRANK(POWERRANK);
				}
				return;
			}
			if (typeName == "ARENARANK")
			{
				ARENARANK ARENARANK = tr as ARENARANK;
				if (ARENARANK.noError)
				{
					Delegation.Get().OnARENARANK(ARENARANK);
				}
				return;
			}
			if (typeName == "REWARDMISSION")
			{
				REWARDMISSION REWARDMISSION = tr as REWARDMISSION;
				if (REWARDMISSION.noError)
				{
					Delegation.Get().OnREWARDMISSION(REWARDMISSION);
				}
				return;
			}
			if (typeName == "REWARDATTEND")
			{
				REWARDATTEND REWARDATTEND = tr as REWARDATTEND;
				if (REWARDATTEND.noError)
				{
					Delegation.Get().OnREWARDATTEND(REWARDATTEND);
				}
				return;
			}
			if (typeName == "ENTERCOUPON")
			{
				ENTERCOUPON ENTERCOUPON = tr as ENTERCOUPON;
				if (ENTERCOUPON.noError)
				{
					Delegation.Get().OnENTERCOUPON(ENTERCOUPON);
				}
				return;
			}
			if (typeName == "REPORTBUG")
			{
				REPORTBUG REPORTBUG = tr as REPORTBUG;
				if (REPORTBUG.noError)
				{
					Delegation.Get().OnREPORTBUG(REPORTBUG);
				}
				return;
			}
			if (typeName == "DOSKILL")
			{
				DOSKILL DOSKILL = tr as DOSKILL;
				if (DOSKILL.noError)
				{
					Delegation.Get().OnDOSKILL(DOSKILL);
				}
				return;
			}
			if (typeName == "REQARENA")
			{
				REQARENA REQARENA = tr as REQARENA;
				if (REQARENA.noError)
				{
					Delegation.Get().OnREQARENA(REQARENA);
				}
				return;
			}
			if (typeName == "RESARENA")
			{
				RESARENA RESARENA = tr as RESARENA;
				if (RESARENA.noError)
				{
					Delegation.Get().OnRESARENA(RESARENA);
				}
				return;
			}
			if (typeName == "MAILLIST")
			{
				MAILLIST MAILLIST = tr as MAILLIST;
				if (MAILLIST.noError)
				{
					Delegation.Get().OnMAILLIST(MAILLIST);
				}
				return;
			}
			// A reply whose class name matches none of these branches reaches the end of the
			// method without invoking any handler.
			if (typeName == "READMAIL")
			{
				READMAIL READMAIL = tr as READMAIL;
				if (READMAIL.noError)
				{
					Delegation.Get().OnREADMAIL(READMAIL);
				}
				return;
			}
		}
	}
}
