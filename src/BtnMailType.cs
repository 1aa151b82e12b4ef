/*
 * Mail button type with a single member, Mail, valued 0.
 */
using UnityEngine;

public enum BtnMailType{
	Mail
}
