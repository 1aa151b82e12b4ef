using UnityEngine;

/// <summary>
/// Badge of rank shown for each side in the arena.
/// </summary>
public class Bor : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    public void Initialize(int rank)
    {
    }
}
