using UnityEngine;

/// <summary>
/// Badge of rank shown for each side in the arena. Like Player's badge, it shows the badge prefab
/// of the grade under itself.
/// </summary>
public class Bor : MonoBehaviour
{
    private GameObject _BADGE;

    /// <summary>
    /// Shows the badge of grade rank (0..19, see GlobalVariables.GetBorGrade), replacing the one
    /// shown before.
    /// </summary>
    public void Initialize(int rank)
    {
        if (_BADGE != null)
        {
            Destroy(_BADGE);
        }

        // "Prefabs/BadgeOfRank/BoR 3" for grade 3.
        GameObject gob = Resources.Load("Prefabs/BadgeOfRank/BoR " + rank) as GameObject;
        _BADGE = Instantiate(gob, GetComponent<RectTransform>());
    }
}
