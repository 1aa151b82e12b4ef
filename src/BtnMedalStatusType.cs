using UnityEngine;

/// <summary>
/// Medal screen tabs. Drawing is value 0.
/// </summary>
public enum BtnMedalStatusType
{
	Drawing,	// 뽑기
	Bronze,		// 브론즈
	Silver,		// 실버
	Gold		// 골드
};
