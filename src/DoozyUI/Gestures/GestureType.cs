using UnityEngine;

namespace DoozyUI.Gestures
{
	/// <summary>
	/// Gesture kinds. Tap is value 0.
	/// </summary>
	public enum GestureType
	{
		/// <summary>
		/// A single finger tap
		/// </summary>
		Tap,
		/// <summary>
		/// A single finger long tap
		/// </summary>
		LongTap,
		/// <summary>
		/// A finger swipe in any direction
		/// </summary>
		Swipe
	}
}
