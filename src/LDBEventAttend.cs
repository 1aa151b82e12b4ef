/*
 * Editor-created data asset pairing an event-attendance type with its sprite and a count.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LDBEventAttend", menuName = "Local DB/EventAttend", order = 7)]
public class LDBEventAttend : ScriptableObject
{
    [Header("-- Type --")]
    public EventAttendType _EVENTATTENDTYPE;

    [Header("-- Image --")]
    public Sprite _IMAGE;

    [Header("-- Attr --")]
    public int _COUNT;
}
