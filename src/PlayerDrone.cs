/*
 * Builds the drone info panel from LocalDB. When a drone is owned, Initialize replaces any
 * previously spawned Drone with a fresh prefab instance, fills the five accessory slots, the level
 * and the name, and adds four stat rows to the StatList. Release clears only the stat rows,
 * leaving the drone and slot images in place.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDrone : MonoBehaviour
{
    public StatList _STATLIST;
    
    /// <summary>
    /// The instance spawned by the last Initialize, kept so the next call can destroy it first.
    /// </summary>
    Drone _DRONE = null;

    public Image _NECKLACE, _EARRNG1, _EARRNG2, _RING1, _RING2;
    public Text _RANK, _LV, _UNAME;

    public void Initialize()
    {
        // With no drone the panel keeps whatever it showed before.
        if (LocalDB.Instance._HAS_DRONE == 0)
            return;

        if (_DRONE != null)
            _DRONE.Destroy();

        RectTransform rectTransform = GetComponent<RectTransform>();

        GameObject prefab = null;

        prefab = Resources.Load("Prefabs/Drone/Drone") as GameObject;
        _DRONE = Instantiate(prefab.GetComponent<Drone>(), rectTransform);
        // The early return above makes the first argument false here.
        _DRONE.Initialize(LocalDB.Instance._HAS_DRONE == 0, false);

        RectTransform rectTransformUnit = _DRONE.GetComponent<RectTransform>();
        // Fixed offset inside this panel's RectTransform.
        rectTransformUnit.localPosition = new Vector2(-300, 50);

        // An index of -1 marks an empty slot, which shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;
        if (LocalDB.Instance._DRONE._NO_NECKLACE != -1)
        {
            // Any value other than -1 is used directly as a 0-based index into LocalDB._NECKLACES;
            // the earrings and rings below follow the same rule with their own arrays.
            LDBNecklace ldbNecklace = LocalDB.Instance._NECKLACES[LocalDB.Instance._DRONE._NO_NECKLACE];
            _NECKLACE.sprite = ldbNecklace._IMAGE;
        }

        if (LocalDB.Instance._DRONE._NO_EARRING1 != -1)
        {
            LDBEarring ldbEarring = LocalDB.Instance._EARRINGS[LocalDB.Instance._DRONE._NO_EARRING1];
            _EARRNG1.sprite = ldbEarring._IMAGE;
        }

        if (LocalDB.Instance._DRONE._NO_EARRING2 != -1)
        {
            LDBEarring ldbEarring = LocalDB.Instance._EARRINGS[LocalDB.Instance._DRONE._NO_EARRING2];
            _EARRNG2.sprite = ldbEarring._IMAGE;
        }

        if (LocalDB.Instance._DRONE._NO_RING1 != -1)
        {
            LDBRing ldbRing = LocalDB.Instance._RINGS[LocalDB.Instance._DRONE._NO_RING1];
            _RING1.sprite = ldbRing._IMAGE;
        }

        if (LocalDB.Instance._DRONE._NO_RING2 != -1)
        {
            LDBRing ldbRing = LocalDB.Instance._RINGS[LocalDB.Instance._DRONE._NO_RING2];
            _RING2.sprite = ldbRing._IMAGE;
        }

        // Rank is shown as a dash for the drone.
        _RANK.text = string.Format("-");
        _LV.text = string.Format("{0}", LocalDB.Instance._DRONE_LEVEL);
        _UNAME.text = string.Format("{0}", LeanLocalization.GetTranslationText("Msg-Drone"));

        string name = string.Empty, value = string.Empty;

        name = LeanLocalization.GetTranslationText("Stat-As");
        // + binds tighter than > and both before ?:, so the test is (_AS + _C_AS) > 0; values 5
        // and 3 give "<color=#7CFC00>+ 8%</color>", while a sum of 0 or less gives "-".
        value = string.Format("{0}",
                  LocalDB.Instance._DRONE._STATVALUE._AS +
                  LocalDB.Instance._DRONE._STATVALUE._C_AS > 0 ?
                  "<color=#7CFC00>+ " +
                  (LocalDB.Instance._DRONE._STATVALUE._AS +
                  LocalDB.Instance._DRONE._STATVALUE._C_AS) + "%</color>" : "-");
        // Rows are added in the order As, Av, Am, Ag, each by the same base-plus-C rule.
        _STATLIST.Populate(name, value);

        name = LeanLocalization.GetTranslationText("Stat-Av");
        value = string.Format("{0}",
                  LocalDB.Instance._DRONE._STATVALUE._AV +
                  LocalDB.Instance._DRONE._STATVALUE._C_AV > 0 ?
                  "<color=#7CFC00>+ " +
                  (LocalDB.Instance._DRONE._STATVALUE._AV +
                  LocalDB.Instance._DRONE._STATVALUE._C_AV) + "%</color>" : "-");
        _STATLIST.Populate(name, value);

        name = LeanLocalization.GetTranslationText("Stat-Am");
        value = string.Format("{0}",
                  LocalDB.Instance._DRONE._STATVALUE._AM +
                  LocalDB.Instance._DRONE._STATVALUE._C_AM > 0 ?
                  "<color=#7CFC00>+ " +
                  (LocalDB.Instance._DRONE._STATVALUE._AM +
                  LocalDB.Instance._DRONE._STATVALUE._C_AM) + "%</color>" : "-");
        _STATLIST.Populate(name, value);

        name = LeanLocalization.GetTranslationText("Stat-Ag");
        value = string.Format("{0}",
                  LocalDB.Instance._DRONE._STATVALUE._AG +
                  LocalDB.Instance._DRONE._STATVALUE._C_AG > 0 ?
                  "<color=#7CFC00>+ " +
                  (LocalDB.Instance._DRONE._STATVALUE._AG +
                  LocalDB.Instance._DRONE._STATVALUE._C_AG) + "%</color>" : "-");
        _STATLIST.Populate(name, value);
    }

    /// <summary>
    /// Only the stat rows are removed; the spawned drone and accessory images stay until the next
    /// Initialize.
    /// </summary>
    public void Release()
    {
        _STATLIST.Clear();
    }

    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
