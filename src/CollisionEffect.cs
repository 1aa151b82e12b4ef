using UnityEngine;

/// <summary>
/// The effect shown where a shot or an infection hits the target.
/// </summary>
public class CollisionEffect : MonoBehaviour
{
    // Behaviour comes with the play field.
}
