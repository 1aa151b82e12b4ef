using UnityEngine;

/// <summary>
/// A currency piece that flies off a reward: type 0 mineral, 1 gas (see Item).
/// </summary>
public class Treasure : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    public void Initialize(int type)
    {
    }
}
