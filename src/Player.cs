using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a player's name and a rank badge prefab under this object.
/// </summary>
public class Player : MonoBehaviour
{
    public Text _UNAME;
    public GameObject _BOR;

    public void Initialize(string name)
    {
        _UNAME.text = name;
    }

    // Start is called before the first frame update
    void Start()
    {
	
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The previous badge is destroyed first so that only one badge is shown.
    /// </summary>
    public void RefreshRank(int rank)
    {
        if (_BOR != null)
        {
            Destroy(_BOR);
        }

        GameObject gob = null;

        // The prefab path is "BoR " plus the rank, for example rank 3 loads
        // "Prefabs/BadgeOfRank/BoR 3"; a rank with no prefab makes gob null.
        gob = Resources.Load("Prefabs/BadgeOfRank/BoR " + rank) as GameObject;
        _BOR = Instantiate(gob, GetComponent<RectTransform>());
    }
}
