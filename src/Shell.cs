using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shot thrown or fired at GameManager's target (Grenade, CannonBall), or shown in a shop row.
/// Once fired, it moves from where it was spawned toward the target each frame; on reaching it, or
/// after MAX_FLIGHT seconds so that every shot lands, it hits the target, leaves its effect there and goes.
/// </summary>
public abstract class Shell : MonoBehaviour
{
    // Longest flight in seconds and the distance that counts as reaching the target.
    private const float MAX_FLIGHT = 1f;
    private const float HIT_DISTANCE = 10f;

    // Its picture; shop rows (PbGrenadeItem, PbCannonBallItem) show this sprite.
    public Image image;

    // Units a shot travels per second; the prefab may set it.
    public float _SPEED = 1000f;

    private bool _FIRED;
    private float _FLIGHT;
    private StatValue _STATVALUE;

    /// <summary>
    /// Fired with its unit's stats (Marine2's or the tank's).
    /// </summary>
    public void Initialize(StatValue statvalue)
    {
        _STATVALUE = statvalue;
        _FLIGHT = 0f;
        _FIRED = true;
    }

    /// <summary>
    /// Shown still in a shop row: it never flies.
    /// </summary>
    public void Initialize(bool still)
    {
        _FIRED = false;
    }

    /// <summary>
    /// Shows it as a locked silhouette.
    /// </summary>
    public void SetShadow()
    {
        // Every picture on this copy turns black.
        foreach (Image part in GetComponentsInChildren<Image>())
        {
            part.color = Color.black;
        }
    }

    /// <summary>
    /// The effect left where it hits.
    /// </summary>
    protected abstract CollisionEffect HitEffect { get; }

    void Update()
    {
        if (_FIRED == false)
            return;

        // The target is looked up each frame, so one replaced in flight is still hit.
        Target target = GameManager.Instance == null ? null : GameManager.Instance._TARGET;
        if (target == null)
        {
            // Nothing left to hit (the scene moved on): it just goes.
            _FIRED = false;
            Destroy(gameObject);
            return;
        }

        _FLIGHT += Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, _SPEED * Time.deltaTime);

        if (_FLIGHT >= MAX_FLIGHT || Vector3.Distance(transform.position, target.transform.position) <= HIT_DISTANCE)
        {
            _FIRED = false;
            target.GetDamage(_STATVALUE);

            if (HitEffect != null)
            {
                CollisionEffect effect = Instantiate(HitEffect, GameManager.Instance.RectTransform);
                effect.transform.position = target.transform.position;
            }

            Destroy(gameObject);
        }
    }
}
