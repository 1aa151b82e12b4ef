using UnityEngine;

/// <summary>
/// The effect shown where a shot or an infection hits the target. It plays as it appears and
/// removes itself LIFETIME seconds later.
/// </summary>
public class CollisionEffect : MonoBehaviour
{
    // Seconds the effect shows before it removes itself.
    private const float LIFETIME = 0.5f;

    void Start()
    {
        Destroy(gameObject, LIFETIME);
    }
}
