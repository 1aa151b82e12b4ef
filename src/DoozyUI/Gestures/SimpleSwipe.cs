/*
 * Swipe directions with None first at 0, then Left, Right, Up and Down.
 */
using UnityEngine;

namespace DoozyUI.Gestures
{
	public enum SimpleSwipe
	{
		None,
		Left,
		Right,
		Up,
		Down
	}
}
