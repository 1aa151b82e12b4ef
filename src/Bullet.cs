using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A marine's bullet: shown in a magazine or shop row, or fired.
/// </summary>
public class Bullet : MonoBehaviour
{
    // Behaviour comes with the play field; until then only Destroy does anything.

    public Image image;

    /// <summary>
    /// A bullet shown in the magazine or a shop row.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// A bullet shown still, as the arena magazine does.
    /// </summary>
    public void Initialize(bool still)
    {
    }

    /// <summary>
    /// A fired bullet: its own copy of the shooter's stats, direction 1 or -1, and the arena's
    /// field (null on the main field).
    /// </summary>
    public void Initialize(StatValue statvalue, int direction, RectTransform field)
    {
    }

    /// <summary>
    /// Shows the bullet as a locked silhouette.
    /// </summary>
    public void SetShadow()
    {
    }

    /// <summary>
    /// Removes a spent magazine bullet.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
