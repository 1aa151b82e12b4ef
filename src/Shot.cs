using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shot (Bullet, Grenade, CannonBall): shown still in a magazine or shop row, or fired. A fired
/// shot moves from where it was spawned toward its mark each frame; on reaching it, or after
/// MaxFlight seconds so that every shot lands, it hits the mark and goes.
/// </summary>
public abstract class Shot : MonoBehaviour
{
    // The distance that counts as reaching the mark.
    private const float HIT_DISTANCE = 10f;

    // Its picture; shop rows (PbBulletItem, PbGrenadeItem, PbCannonBallItem) show this sprite.
    public Image image;

    // Units a fired shot travels per second; the prefab may set it.
    public float _SPEED = 1000f;

    private bool _FIRED;
    private float _FLIGHT;
    protected StatValue _STATVALUE;

    /// <summary>
    /// Shown still in a magazine or shop row: it never flies.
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
    /// Fires it with its own copy of the shooter's stats.
    /// </summary>
    protected void Fire(StatValue statvalue)
    {
        _STATVALUE = statvalue;
        _FLIGHT = 0f;
        _FIRED = true;
    }

    /// <summary>
    /// Longest flight in seconds.
    /// </summary>
    protected abstract float MaxFlight { get; }

    /// <summary>
    /// What it flies at, or null when nothing is left to hit (the scene moved on).
    /// </summary>
    protected abstract Component GetMark();

    /// <summary>
    /// Deals the stats to the mark and leaves the effect there.
    /// </summary>
    protected abstract void Hit(Component mark);

    void Update()
    {
        if (_FIRED == false)
            return;

        // The mark is looked up each frame, so one replaced in flight is still hit.
        Component mark = GetMark();
        if (mark == null)
        {
            // Nothing left to hit: it just goes.
            _FIRED = false;
            Destroy(gameObject);
            return;
        }

        _FLIGHT += Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, mark.transform.position, _SPEED * Time.deltaTime);

        if (_FLIGHT >= MaxFlight || Vector3.Distance(transform.position, mark.transform.position) <= HIT_DISTANCE)
        {
            _FIRED = false;
            Hit(mark);
            Destroy(gameObject);
        }
    }
}
