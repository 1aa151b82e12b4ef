/// <summary>
/// Three consumable upgrade kinds, Bullet, Grenede and CannonBall, valued 0 to 2.
/// </summary>
public enum UpgradeConsumeType {
	Bullet,
	Grenede,
	CannonBall
}
