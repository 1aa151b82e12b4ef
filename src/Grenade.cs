using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grenade thrown by Marine2, or shown in a shop row. Once thrown, it moves from where it was
/// spawned toward GameManager's target each frame; on reaching it, or after MAX_FLIGHT seconds
/// so that every grenade lands, it hits the target, leaves its effect there and goes.
/// </summary>
public class Grenade : MonoBehaviour
{
    // Longest flight in seconds and the distance that counts as reaching the target.
    private const float MAX_FLIGHT = 1f;
    private const float HIT_DISTANCE = 10f;

    // Its picture; shop rows (PbGrenadeItem) show this sprite.
    public Image image;

    // Units a thrown grenade travels per second; the prefab may set it.
    public float _SPEED = 1000f;

    private bool _FIRED;
    private float _FLIGHT;
    private StatValue _STATVALUE;

    /// <summary>
    /// Thrown with Marine2's stats.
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

            if (LocalDB.Instance._GRENADE_EFFECT != null)
            {
                CollisionEffect effect = Instantiate(LocalDB.Instance._GRENADE_EFFECT, GameManager.Instance.RectTransform);
                effect.transform.position = target.transform.position;
            }

            Destroy(gameObject);
        }
    }
}
