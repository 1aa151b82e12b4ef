using UnityEngine;

/// <summary>
/// A marine's bullet: shown in a magazine or shop row, or fired. A fired bullet hits GameManager's
/// target on the main field, or a marine in the arena, and leaves the gun effect there.
/// </summary>
public class Bullet : Shot
{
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
    /// A fired bullet: its own copy of the shooter's stats, direction 1 or -1, and the arena's
    /// field (null on the main field). On the main field it hits GameManager's target; in the
    /// arena direction 1 hits the opponent and -1 the player's marine.
    /// </summary>
    public void Initialize(StatValue statvalue, int direction, RectTransform field)
    {
        _DIRECTION = direction;
        _FIELD = field;
        Fire(statvalue);

        // The opponent's shots face the other way, as its marine does.
        if (_DIRECTION == -1)
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        }
    }

    /// <summary>
    /// Removes a spent magazine bullet.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }

    protected override float MaxFlight
    {
        get { return 0.5f; }
    }

    protected override Component GetMark()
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

    protected override void Hit(Component mark)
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
