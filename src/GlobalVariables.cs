/*
 * Static helpers and settings shared across the game: a lookup of the stored UINFO reply, the
 * damage roll used in normal play and in the arena, a score-to-grade table, and wrappers that show
 * DoozyUI toasts and dialogs with Lean Localization text. HttpProcess.Request reads the mutable
 * statics gAT and gTester and copies them into every outgoing request, so they must be set before
 * a request is sent for the server to receive them.
 */
using System;
using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;

public static class GlobalVariables
{
	/// <summary>
	/// Reads the object stored under the key UINFO in DataStorage; the as cast yields null both
	/// when nothing is stored and when the stored object is of another type.
	/// </summary>
	public static UINFO GetUINFO()
	{
		object obj = null;
		DataStorage.getInstance().Get("UINFO", ref obj);
		return obj as UINFO;
	}

	/// <summary>
	/// A crit happens when a roll from Random.Range(0, 100) is at or below the summed crit rates,
	/// so a total of 25 gives about a 25% chance and 100 or more always crits. Each stat pair is
	/// summed before the int cast truncates it: SP 100.6 plus C_SP 19.6 gives 120. With CD 50, a
	/// crit deals 170 and adddamage takes the CDI sum; otherwise damage is 120 and adddamage takes
	/// the DI sum. Both values then go to GameManager.Instance.IncreaseDamage.
	/// </summary>
	public static void ComputeDamageForTarget(StatValue statvalue, out int damage, out int adddamage, out bool iscr)
	{
		float roll = UnityEngine.Random.Range(0f, 100f);
		if (roll <= statvalue._CR + statvalue._C_CR)
		{
			iscr = true;
		}
		else
		{
			iscr = false;
		}
		int basePower = (int)(statvalue._SP + statvalue._C_SP);
		if (iscr)
		{
			damage = basePower + (int)(statvalue._CD + statvalue._C_CD);
			adddamage = (int)(statvalue._CDI + statvalue._C_CDI);
		}
		else
		{
			damage = basePower;
			adddamage = (int)(statvalue._DI + statvalue._C_DI);
		}
		GameManager.Instance.IncreaseDamage(damage, adddamage);
	}

	/// <summary>
	/// Same roll and arithmetic as ComputeDamageForTarget, but the result goes only to the out
	/// parameters and GameManager is not told.
	/// </summary>
	public static void ComputeDamageForArena(StatValue statvalue, out int damage, out int adddamage, out bool iscr)
	{
		float roll = UnityEngine.Random.Range(0f, 100f);
		if (roll <= statvalue._CR + statvalue._C_CR)
		{
			iscr = true;
		}
		else
		{
			iscr = false;
		}
		int basePower = (int)(statvalue._SP + statvalue._C_SP);
		if (iscr)
		{
			damage = basePower + (int)(statvalue._CD + statvalue._C_CD);
			adddamage = (int)(statvalue._CDI + statvalue._C_CDI);
		}
		else
		{
			damage = basePower;
			adddamage = (int)(statvalue._DI + statvalue._C_DI);
		}
	}

	public static void ShowMeTheMoney()
	{
		UIManager.ShowNotification("Toast", 1f, false, string.Empty, LeanLocalization.GetTranslationText("Showmethemoney"), null);
	}

	public static void ShowToastMessage(string message, float lifetime = 1f)
	{
		UIManager.ShowNotification("Toast", lifetime, false, string.Empty, message, null);
	}

	public static void ShowMessageBox(string message)
	{
		UIManager.ShowNotification("MessageBox", -1f, false, LeanLocalization.GetTranslationText("System-Notice"), message, null, new string[]
		{
			"OK Button"
		}, new string[]
		{
			"OK"
		}, null, null);
	}

	public static void SystemExit()
	{
		// The two callbacks pair by index with YES Button and NO Button: Yes quits the
		// application, and No runs an empty delegate.
		UIManager.ShowNotification("ConfirmBox", -1f, false, LeanLocalization.GetTranslationText("System-Confirm"), LeanLocalization.GetTranslationText("System-Gameover"), null, new string[]
		{
			"YES Button",
			"NO Button"
		}, new string[]
		{
			"Yes",
			"No"
		}, new UnityAction[]
		{
			delegate()
			{
				Application.Quit();
			},
			delegate()
			{
			}
		}, null);
	}

	/// <summary>
	/// Maps a score to a grade band whose upper bound is inclusive: 0 or less gives 0, 1200 gives
	/// 1, 1201 gives 2, 5300 gives 13, and anything above 15800 gives 19. The bands are checked in
	/// rising order, so a new band must be inserted in order to be reachable.
	/// </summary>
	public static int GetBorGrade(int score)
	{
		if (score <= 0)
		{
			return 0;
		}
		if (score <= 1200)
		{
			return 1;
		}
		if (score <= 1400)
		{
			return 2;
		}
		if (score <= 1600)
		{
			return 3;
		}
		if (score <= 1800)
		{
			return 4;
		}
		if (score <= 2100)
		{
			return 5;
		}
		if (score <= 2400)
		{
			return 6;
		}
		if (score <= 2700)
		{
			return 7;
		}
		if (score <= 3000)
		{
			return 8;
		}
		if (score <= 3400)
		{
			return 9;
		}
		if (score <= 3800)
		{
			return 10;
		}
		if (score <= 4200)
		{
			return 11;
		}
		if (score <= 4700)
		{
			return 12;
		}
		if (score <= 5300)
		{
			return 13;
		}
		if (score <= 5800)
		{
			return 14;
		}
		if (score <= 6800)
		{
			return 15;
		}
		if (score <= 8800)
		{
			return 16;
		}
		if (score <= 11800)
		{
			return 17;
		}
		if (score <= 15800)
		{
			return 18;
		}
		return 19;
	}

	public const string gMyMedia = "A";

	public const string API_SERVER = "https://game-api.example:843/api";

	public const string CHAT_SERVER = "";

	public const string gAppId = "Mari";

	public const string TAG_LOCALDB = "LocalDB";

	public const string TAG_HTTPPROCESS = "HttpProcess";

	public const string TAG_INTROPROGRESS = "IntroProgress";

	public const int MAX_LEVEL = 100;

	public const int MAX_SKILL_LEVEL = 30;

	public const string MSG_REFRESHASSET = "RefreshAsset";

	public const string MSG_REFRESHASSET_ARENA = "RefreshAssetArena";

	public const string MSG_REFRESHRANK = "RefreshRank";

	public const string MSG_AUTOATTACK = "AutoAttack";

	public const string MSG_CHANGECUSTOM = "ChangeCustom";

	public const string MSG_CHANGEWEAPON = "ChangeWeapon";

	public const string MSG_CHANGEBULLET = "ChangeBullet";

	public const string MSG_COMPUTESTAT = "ComputeStat";

	public const string MSG_SKILL_0_REFRESH = "Skill_0_Refresh";

	public const string MSG_SKILL_1_REFRESH = "Skill_1_Refresh";

	public const string MSG_SKILL_2_REFRESH = "Skill_2_Refresh";

	public const string MSG_SKILL_3_REFRESH = "Skill_3_Refresh";

	public const string MSG_SKILL_4_REFRESH = "Skill_4_Refresh";

	public const string MSG_SKILL_5_REFRESH = "Skill_5_Refresh";

	public static string PUSH_TOKEN = string.Empty;

	public static string gAT = string.Empty;

	public static string gTester = "N";

	public static string gLanguage = Application.systemLanguage.ToString();
}
