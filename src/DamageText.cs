/*
 * Shows a floating damage label: Initialize sets the text and colours it by level (0 yellow, 1
 * green, 2 red, others unchanged), and Start then tweens it in a jump and destroys it. Initialize
 * must run before Start, because Start reads Level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DamageText : MonoBehaviour
{
    public Text _DAMAGE;
    private int Level;

    public void Initialize(int level, string damage)
    {
        Level = level;
        if (Level == 0)
            _DAMAGE.color = Color.yellow;
        if (Level == 1)
            _DAMAGE.color = Color.green;
        if (Level == 2)
            _DAMAGE.color = Color.red;
        _DAMAGE.text = damage;
    }
    // Start is called before the first frame update
    void Start()
    {
        RectTransform _rect = GetComponent<RectTransform>();
        float PosX = 0;
        float PosY = 0;
        // Level 0 rises straight up 80 units; other levels land randomly within 100 units sideways
        // and 80 to 180 up, with two hops instead of one.
        if (Level == 0)
        {
            PosX = _rect.localPosition.x;
            PosY = _rect.localPosition.y + 80;
            transform.DOLocalJump(new Vector3(PosX, PosY, 0f), 25, 1, 0.3f).OnComplete(Destroy);
        }
        else
        {
            PosX = Random.Range(_rect.localPosition.x - 100, _rect.localPosition.x + 100);
            PosY = Random.Range(_rect.localPosition.y + 80, _rect.localPosition.y + 180);
            transform.DOLocalJump(new Vector3(PosX, PosY, 0f), 25, 2, 0.3f).OnComplete(Destroy);
        }
    }

    void Update()
    {

    }
    /// <summary>
    /// Parameterless overload so it can serve as the tween's OnComplete callback; removes the whole
    /// game object.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject);
    }
}
