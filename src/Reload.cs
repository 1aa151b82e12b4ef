using UnityEngine;

/// <summary>
/// The reload shown while the magazine is empty.
/// </summary>
public class Reload : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    /// <summary>
    /// Starts a reload of the given seconds.
    /// </summary>
    public void Initialize(float seconds)
    {
    }

    /// <summary>
    /// A tap during the reload shortens it.
    /// </summary>
    public void DeductCooltime()
    {
    }
}
