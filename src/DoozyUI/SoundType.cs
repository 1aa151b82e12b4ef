/*
 * Sound categories All, UIButtons and UIElements, numbered 0 to 2.
 */
using UnityEngine;

namespace DoozyUI
{
	public enum SoundType
	{
		All, 
		UIButtons, 
		UIElements
	}
}
