using UnityEngine;

/// <summary>
/// A chest dropped by a beaten target, holding an amount and its bonus.
/// </summary>
public class Chest : MonoBehaviour
{
    // Behaviour comes with the play field; until then these calls do nothing.

    public void Initialize(int amount, int bonus)
    {
    }
}
