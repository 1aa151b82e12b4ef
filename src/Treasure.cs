using UnityEngine;

/// <summary>
/// A currency piece that flies off a reward: type 0 mineral, 1 gas (see Item). It moves toward
/// GameManager's counter of its currency each frame and goes on reaching it, or after MAX_FLIGHT
/// seconds. It only shows the reward; its callers credit it.
/// </summary>
public class Treasure : MonoBehaviour
{
    // Longest flight in seconds and the distance that counts as reaching the counter.
    private const float MAX_FLIGHT = 1f;
    private const float ARRIVE_DISTANCE = 10f;

    // Units the piece travels per second; the prefab may set it.
    public float _SPEED = 1500f;

    private int _TYPE;
    private bool _FLYING;
    private float _FLIGHT;

    public void Initialize(int type)
    {
        _TYPE = type;
        _FLIGHT = 0f;
        _FLYING = true;
    }

    void Update()
    {
        if (_FLYING == false)
            return;

        _FLIGHT += Time.deltaTime;

        Transform counter = null;
        if (GameManager.Instance != null)
        {
            if (_TYPE == (int)Item.Gas)
            {
                counter = GameManager.Instance._GAS == null ? null : GameManager.Instance._GAS.transform;
            }
            else
            {
                counter = GameManager.Instance._MINERAL == null ? null : GameManager.Instance._MINERAL.transform;
            }
        }

        // Without a counter it simply goes once its flight time is up.
        if (counter != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, counter.position, _SPEED * Time.deltaTime);
        }

        if (_FLIGHT >= MAX_FLIGHT || (counter != null && Vector3.Distance(transform.position, counter.position) <= ARRIVE_DISTANCE))
        {
            _FLYING = false;
            Destroy(gameObject);
        }
    }
}
