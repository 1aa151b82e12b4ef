using UnityEngine;

/// <summary>
/// Mission progression kinds; Once is value 0.
/// </summary>
public enum MissionType
{
	Once,		// 1회
	Step,		// 단계성 미션.
	StepWithExp	// 경험치를 보유한 단계성 미션.

}
