using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A marine's bullet: shown in a magazine or shop row, or fired. A fired bullet moves from where it
/// was spawned toward its mark each frame; on reaching it, or after MAX_FLIGHT seconds so that every
/// shot lands, it hits the mark, leaves the gun effect there and goes.
/// </summary>
public class Bullet : MonoBehaviour
{
    // Longest flight in seconds and the distance that counts as reaching the mark.
    private const float MAX_FLIGHT = 0.5f;
    private const float HIT_DISTANCE = 10f;

    // Its picture; shop rows (PbBulletItem) show this sprite.
    public Image image;

    // Units a fired bullet travels per second; the prefab may set it.
    public float _SPEED = 2000f;

    private bool _FIRED;
    private float _FLIGHT;
    private StatValue _STATVALUE;
    private int _DIRECTION = 1;
    private RectTransform _FIELD;

    /// <summary>
    /// A bullet shown in the magazine or a shop row.
    /// </summary>
    public void Initialize()
    {
        Initialize(false);
    }

    /// <summary>
    /// A bullet shown still, as the arena magazine does. A shown bullet never flies, so both forms
    /// only keep it from flying.
    /// </summary>
    public void Initialize(bool still)
    {
        _FIRED = false;
    }

    /// <summary>
    /// A fired bullet: its own copy of the shooter's stats, direction 1 or -1, and the arena's
    /// field (null on the main field). On the main field it hits GameManager's target; in the
    /// arena direction 1 hits the opponent and -1 the player's marine.
    /// </summary>
    public void Initialize(StatValue statvalue, int direction, RectTransform field)
    {
        _STATVALUE = statvalue;
        _DIRECTION = direction;
        _FIELD = field;
        _FLIGHT = 0f;
        _FIRED = true;

        // The opponent's shots face the other way, as its marine does.
        if (_DIRECTION == -1)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }

    /// <summary>
    /// Shows the bullet as a locked silhouette.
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
    /// Removes a spent magazine bullet.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        if (_FIRED == false)
            return;

        // The mark is looked up each frame, so a target or marine replaced in flight is still hit.
        Component mark = GetMark();
        if (mark == null)
        {
            // Nothing left to hit (the scene moved on): the bullet just goes.
            _FIRED = false;
            Destroy(gameObject);
            return;
        }

        _FLIGHT += Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, mark.transform.position, _SPEED * Time.deltaTime);

        if (_FLIGHT >= MAX_FLIGHT || Vector3.Distance(transform.position, mark.transform.position) <= HIT_DISTANCE)
        {
            _FIRED = false;
            Hit(mark);
            Destroy(gameObject);
        }
    }

    private Component GetMark()
    {
        if (_FIELD == null)
        {
            if (GameManager.Instance == null)
                return null;

            return GameManager.Instance._TARGET;
        }

        if (ArenaManager.Instance == null)
            return null;

        if (_DIRECTION == 1)
            return ArenaManager.Instance._OTHER_MARINE;

        return ArenaManager.Instance._MARINE;
    }

    private void Hit(Component mark)
    {
        Transform parent = _FIELD;
        Target target = mark as Target;
        if (target != null)
        {
            target.GetDamage(_STATVALUE);
            parent = GameManager.Instance.RectTransform;
        }
        else
        {
            Marine marine = (Marine)mark;
            // A fallen marine takes no more hits; Die has already told the arena.
            if (marine.GetHp() > 0)
            {
                marine.GetDamage(_STATVALUE);
            }
        }

        if (LocalDB.Instance._GUN_EFFECT != null)
        {
            CollisionEffect effect = Instantiate(LocalDB.Instance._GUN_EFFECT, parent);
            effect.transform.position = mark.transform.position;
        }
    }
}
