/*
 * Four store tabs, Gas, Package, Heroes and Consume, valued 0 to 3.
 */
using UnityEngine;

public enum StoreType{
	Gas,
	Package,
	Heroes,
	Consume
}
