using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cannonball fired by the tank, or shown in a shop row.
/// </summary>
public class CannonBall : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    public Image image;

    /// <summary>
    /// Fired with the tank's stats.
    /// </summary>
    public void Initialize(StatValue statvalue)
    {
    }

    /// <summary>
    /// Shown still in a shop row.
    /// </summary>
    public void Initialize(bool still)
    {
    }

    /// <summary>
    /// Shows it as a locked silhouette.
    /// </summary>
    public void SetShadow()
    {
    }
}
