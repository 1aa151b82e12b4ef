/*
 * Holds one shared set of public Action fields that carry server replies and intro/loading
 * progress between parts of the game. HttpEventDelegation invokes the per-reply fields such as
 * OnLOGIN or OnIAP, and code that wants a reply adds a handler to the matching field. Get creates
 * the single instance on its first call and returns that same one afterwards. Every field starts
 * as an empty delegate, so invoking it before anyone subscribes does nothing instead of throwing.
 */
using System;
using UnityEngine;

public sealed class Delegation
{
	/// <summary>
	/// Public, so new Delegation() builds a separate set of fields that the reply dispatcher never
	/// invokes; only the instance from Get is shared.
	/// </summary>
	public Delegation()
	{
	}

	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call; the
	/// null check is not locked.
	/// </summary>
	public static Delegation Get()
	{
		if (Delegation.mDelegation == null)
		{
			Delegation.mDelegation = new Delegation();
		}
		return Delegation.mDelegation;
	}

	/// <summary>
	/// Invoked by HttpEventDelegation.No when the player declines to quit after a network error;
	/// with no subscriber, the empty default makes that choice do nothing further.
	/// </summary>
	public Action ConfirmationProcess = delegate()
	{
	};

	public Action<string> OnIntroStep = delegate(string value)
	{
	};

	public Action<float> OnIntroProgress = delegate(float value)
	{
	};

	public Action OnIntroProgressReset = delegate()
	{
	};

	public Action<string, int> WaitForMainScene = delegate(string name, int waitTime)
	{
	};

	public Action<string> OnResponseError = delegate(string msg)
	{
	};

	/// <summary>
	/// From here to OnREADMAIL, each field takes one reply type and is invoked by
	/// HttpEventDelegation.OnResponse only when that reply arrives with noError set. Subscribers
	/// should add handlers with += so the empty default stays in the list; assigning null with =
	/// would make the next invoke throw.
	/// </summary>
	public Action<global::AMS> OnAMS = delegate(global::AMS AMS)
	{
	};

	public Action<global::VERCHK> OnVERCHK = delegate(global::VERCHK VERCHK)
	{
	};

	public Action<global::LOGIN> OnLOGIN = delegate(global::LOGIN LOGIN)
	{
	};

	public Action<global::RENEW> OnRENEW = delegate(global::RENEW RENEW)
	{
	};

	public Action<global::UINFO> OnUINFO = delegate(global::UINFO UINFO)
	{
	};

	public Action<global::IAP> OnIAP = delegate(global::IAP IAP)
	{
	};

	public Action<global::NICKNAME> OnNICKNAME = delegate(global::NICKNAME NICKNAME)
	{
	};

	public Action<global::REFRESHASSET> OnREFRESHASSET = delegate(global::REFRESHASSET REFRESHASSET)
	{
	};

	public Action<global::UPGRADEMARINE> OnUPGRADEMARINE = delegate(global::UPGRADEMARINE UPGRADEMARINE)
	{
	};

	public Action<global::UPGRADEMARINE2> OnUPGRADEMARINE2 = delegate(global::UPGRADEMARINE2 UPGRADEMARINE2)
	{
	};

	public Action<global::UPGRADETANK> OnUPGRADETANK = delegate(global::UPGRADETANK UPGRADETANK)
	{
	};

	public Action<global::UPGRADEDRONE> OnUPGRADEDRONE = delegate(global::UPGRADEDRONE UPGRADEDRONE)
	{
	};

	public Action<global::UPGRADEFLAG1> OnUPGRADEFLAG1 = delegate(global::UPGRADEFLAG1 UPGRADEFLAG1)
	{
	};

	public Action<global::UPGRADEFLAG2> OnUPGRADEFLAG2 = delegate(global::UPGRADEFLAG2 UPGRADEFLAG2)
	{
	};

	public Action<global::UPGRADEBULLET> OnUPGRADEBULLET = delegate(global::UPGRADEBULLET UPGRADEBULLET)
	{
	};

	public Action<global::UPGRADEGRENADE> OnUPGRADEGRENADE = delegate(global::UPGRADEGRENADE UPGRADEGRENADE)
	{
	};

	public Action<global::UPGRADECANNONBALL> OnUPGRADECANNONBALL = delegate(global::UPGRADECANNONBALL UPGRADECANNONBALL)
	{
	};

	public Action<global::UPGRADETARGETHP> OnUPGRADETARGETHP = delegate(global::UPGRADETARGETHP UPGRADETARGETHP)
	{
	};

	public Action<global::UPGRADETARGETMINERAL> OnUPGRADETARGETMINERAL = delegate(global::UPGRADETARGETMINERAL UPGRADETARGETMINERAL)
	{
	};

	public Action<global::UPGRADESKILL> OnUPGRADESKILL = delegate(global::UPGRADESKILL UPGRADESKILL)
	{
	};

	public Action<global::UPGRADESKILLEX> OnUPGRADESKILLEX = delegate(global::UPGRADESKILLEX UPGRADESKILLEX)
	{
	};

	public Action<global::BUYCUSTOM> OnBUYCUSTOM = delegate(global::BUYCUSTOM BUYCUSTOM)
	{
	};

	public Action<global::BUYHERO> OnBUYHERO = delegate(global::BUYHERO BUYHERO)
	{
	};

	public Action<global::BUYCONSUME> OnBUYCONSUME = delegate(global::BUYCONSUME BUYCONSUME)
	{
	};

	public Action<global::NORMALDRAWING> OnNORMALDRAWING = delegate(global::NORMALDRAWING NORMALDRAWING)
	{
	};

	public Action<global::ADVANCEDDRAWING> OnADVANCEDDRAWING = delegate(global::ADVANCEDDRAWING ADVANCEDDRAWING)
	{
	};

	public Action<global::POWERRANK> OnPOWERRANK = delegate(global::POWERRANK POWERRANK)
	{
	};

	public Action<global::ARENARANK> OnARENARANK = delegate(global::ARENARANK ARENARANK)
	{
	};

	public Action<global::REWARDMISSION> OnREWARDMISSION = delegate(global::REWARDMISSION REWARDMISSION)
	{
	};

	public Action<global::REWARDATTEND> OnREWARDATTEND = delegate(global::REWARDATTEND REWARDATTEND)
	{
	};

	public Action<global::ENTERCOUPON> OnENTERCOUPON = delegate(global::ENTERCOUPON ENTERCOUPON)
	{
	};

	public Action<global::REPORTBUG> OnREPORTBUG = delegate(global::REPORTBUG REPORTBUG)
	{
	};

	public Action<global::DOSKILL> OnDOSKILL = delegate(global::DOSKILL DOSKILL)
	{
	};

	public Action<global::REQARENA> OnREQARENA = delegate(global::REQARENA REQARENA)
	{
	};

	public Action<global::RESARENA> OnRESARENA = delegate(global::RESARENA RESARENA)
	{
	};

	public Action<global::MAILLIST> OnMAILLIST = delegate(global::MAILLIST MAILLIST)
	{
	};

	public Action<global::READMAIL> OnREADMAIL = delegate(global::READMAIL READMAIL)
	{
	};

	public Action<string> DoMajorUpdate = delegate(string url)
	{
	};

	public Action<string> DoMinorUpdate = delegate(string url)
	{
	};

	/// <summary>
	/// Backing field for Get; it stays null until the first Get call.
	/// </summary>
	private static Delegation mDelegation = null;
}
