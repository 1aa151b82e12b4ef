/*
 * Holds one Google Play Games achievement identifier as a compile-time constant.
 */
using UnityEngine;

public static class GPGSIds
{
	public const string achievement_achive1 = "ACHIEVEMENT_ID_PLACEHOLDER";
}
