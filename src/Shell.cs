using UnityEngine;

/// <summary>
/// A shot thrown or fired at GameManager's target (Grenade, CannonBall), or shown in a shop row.
/// </summary>
public abstract class Shell : Shot
{
    /// <summary>
    /// Fired with its unit's stats (Marine2's or the tank's).
    /// </summary>
    public void Initialize(StatValue statvalue)
    {
        Fire(statvalue);
    }

    /// <summary>
    /// The effect left where it hits.
    /// </summary>
    protected abstract CollisionEffect HitEffect { get; }

    protected override float MaxFlight
    {
        get { return 1f; }
    }

    protected override Component GetMark()
    {
        return GameManager.Instance == null ? null : GameManager.Instance._TARGET;
    }

    protected override void Hit(Component mark)
    {
        ((Target)mark).GetDamage(_STATVALUE);

        if (HitEffect != null)
        {
            CollisionEffect effect = Instantiate(HitEffect, GameManager.Instance.RectTransform);
            effect.transform.position = mark.transform.position;
        }
    }
}
