/// <summary>
/// Package kinds that pair hero names, plus All as the last value, 3.
/// </summary>
public enum PackageType {
	Marine2_Drone,
	Tank_Marine2,
	Drone_Flags,
	All
}
