using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grenade thrown by Marine2, or shown in a shop row.
/// </summary>
public class Grenade : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    public Image image;

    /// <summary>
    /// Thrown with Marine2's stats.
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
