/*
 * Builds the panel for the second flag from LocalDB, following the same path as the first flag's
 * panel with its own prefab, slot data, level and three stat keys. It returns at once if the flag
 * is not owned. Otherwise it replaces any earlier Flag instance, fills the accessory images and
 * texts, and appends bonus rows to _STATLIST, which only Release empties.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerFlag2 : MonoBehaviour
{
    /// <summary>
    /// Receives the three bonus rows. Nothing in Initialize clears the list before adding to it.
    /// </summary>
    public StatList _STATLIST = null;

    /// <summary>
    /// Kept between calls so that a rebuild can call Destroy on the previous flag first.
    /// </summary>
    private
    Flag _FLAG2;
    public Image _NECKLACE = null;
    public Image _EARRNG1 = null;
    public Image _EARRNG2 = null;
    public Image _RING1 = null;
    public Image _RING2 = null;
    public Text _RANK = null;
    public Text _LV = null;
    public Text _UNAME = null;

    public void Initialize()
    {
        // An ownership value of 0 skips the whole rebuild, including the sprite reset below.
        if(LocalDB.Instance._HAS_FLAG2 == 0)
        {
            return;
        }

        if (_FLAG2 != null)
        {
            _FLAG2.Destroy();
        }

        RectTransform _parent = GetComponent<RectTransform>();
        GameObject _object = null;
        // The prefab path differs from the first flag's panel. A missing asset makes Load return
        // null, and the following GetComponent throws.
        _object = Resources.Load("Prefabs/Flag/Flag2") as GameObject;
        _FLAG2 = Instantiate(_object.GetComponent<Flag>(), _parent);
        // The third argument is 2 here, where the first flag's panel passes 1.
        _FLAG2.Initialize(false, false, 2);

        RectTransform _rectTransform = _FLAG2.GetComponent<RectTransform>();
        _rectTransform.localPosition = new Vector2(-325, -20.0f);
        _rectTransform.localScale = new Vector2(0.8f, 0.8f);

        // An empty slot shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;

        // 목걸이
        if (LocalDB.Instance._FLAG2._NO_NECKLACE != -1)
        {
            // Slot index -1 means empty. Any other value indexes the shared _NECKLACES table, and
            // the earring and ring slots below follow the same rule.
            LDBNecklace _necklace = LocalDB.Instance._NECKLACES[LocalDB.Instance._FLAG2._NO_NECKLACE];
            _NECKLACE.sprite = _necklace._IMAGE;
        }

        // 귀걸이
        if (LocalDB.Instance._FLAG2._NO_EARRING1 != -1)
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._FLAG2._NO_EARRING1];
            _EARRNG1.sprite = _earring._IMAGE;
        }

        if (LocalDB.Instance._FLAG2._NO_EARRING2 != -1)
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._FLAG2._NO_EARRING2];
            _EARRNG2.sprite = _earring._IMAGE;
        }

        // 반지
        if (LocalDB.Instance._FLAG2._NO_RING1 != -1)
        {
            LDBRing _ring = LocalDB.Instance._RINGS[LocalDB.Instance._FLAG2._NO_RING1];
            _RING1.sprite = _ring._IMAGE;
        }

        if (LocalDB.Instance._FLAG2._NO_RING2 != -1)
        {
            LDBRing _ring = LocalDB.Instance._RINGS[LocalDB.Instance._FLAG2._NO_RING2];
            _RING2.sprite = _ring._IMAGE;
        }

        // 계급.
        _RANK.text = string.Format("-");

        // 레벨
        _LV.text = string.Format("{0}", LocalDB.Instance._FLAG2_LEVEL);

        // 닉네임
        _UNAME.text = string.Format("{0}", LeanLocalization.GetTranslationText("Msg-Flag2"));

        // 스텟.
        string _statName    = string.Empty;
        string _statValue   = string.Empty;
        _statName           = LeanLocalization.GetTranslationText("Stat-Dp");
        // A row shows the sum of base and _C_ values, and only when that sum is above zero. For
        // example, _DP 0 and _C_DP 4 display "+ 4%" in green, while 0 and 0 display "-". The sum
        // is parenthesised so it is added as numbers before it is joined to the text.
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG2._STATVALUE._DP + LocalDB.Instance._FLAG2._STATVALUE._C_DP > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG2._STATVALUE._DP + LocalDB.Instance._FLAG2._STATVALUE._C_DP) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdd");
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG2._STATVALUE._CDD + LocalDB.Instance._FLAG2._STATVALUE._C_CDD > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG2._STATVALUE._CDD + LocalDB.Instance._FLAG2._STATVALUE._C_CDD) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Dd");
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG2._STATVALUE._DD + LocalDB.Instance._FLAG2._STATVALUE._C_DD > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG2._STATVALUE._DD + LocalDB.Instance._FLAG2._STATVALUE._C_DD) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);
    }

    /// <summary>
    /// Removes the stat rows only. The spawned flag and the slot sprites stay until the next
    /// Initialize.
    /// </summary>
    public void Release()
    {
        _STATLIST.Clear();
    }

    // Awake is called when the script instance is being loaded.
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
