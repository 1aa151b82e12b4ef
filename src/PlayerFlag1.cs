/*
 * Builds the panel for the first flag from the LocalDB singleton, and only when that flag is
 * owned. It spawns a Flag prefab as a child of this object and fills the five accessory images
 * from the slot indices in LocalDB.Instance._FLAG1. It then writes the rank, level and name texts
 * and hands three bonus rows to _STATLIST. Each call reads current data, so calling Initialize
 * again rebuilds the panel. Only Release clears the stat list.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerFlag1 : MonoBehaviour
{
    /// <summary>
    /// Gets one name/value pair per bonus from Initialize and is emptied only in Release.
    /// </summary>
    public StatList    _STATLIST    = null;

    /// <summary>
    /// Holds the spawned flag so the next Initialize can call Destroy on it before spawning a
    /// replacement.
    /// </summary>
    private
    Flag               _FLAG1;
    /// <summary>
    /// Slot images are nulled on every rebuild, then set only where the stored index is not -1.
    /// </summary>
    public Image       _NECKLACE    = null;
    public Image       _EARRNG1     = null;
    public Image       _EARRNG2     = null;
    public Image       _RING1       = null;
    public Image       _RING2       = null;
    public Text        _RANK        = null;
    public Text        _LV          = null;
    public Text        _UNAME       = null;

    public void Initialize()
    {
        // A value of 0 means not owned; returning here leaves the whole panel showing whatever it
        // held before.
        if(LocalDB.Instance._HAS_FLAG1 == 0)
        {
            // 없음.
            return;
        }

        if(_FLAG1 != null)
        {
            _FLAG1.Destroy();
        }

        RectTransform _parent = GetComponent<RectTransform>();
        GameObject _object = null;
        // If no asset exists at this Resources path, Load returns null and the next line throws.
        _object = Resources.Load("Prefabs/Flag/Flag1") as GameObject;
        // Instantiate with a parent clones the prefab's GameObject under this RectTransform and
        // returns the Flag on the copy.
        _FLAG1 = Instantiate(_object.GetComponent<Flag>(), _parent);
        _FLAG1.Initialize(false, false, 1);

        RectTransform _rectTransform = _FLAG1.GetComponent<RectTransform>();
        _rectTransform.localPosition = new Vector2(-325, -20.0f);
        _rectTransform.localScale = new Vector2(0.8f, 0.8f);

        // An empty slot shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;

        // 목걸이
        if (LocalDB.Instance._FLAG1._NO_NECKLACE != -1)
        {
            // The stored index is used directly as the key into _NECKLACES, so any value other
            // than -1 must exist there.
            LDBNecklace _necklace = LocalDB.Instance._NECKLACES[LocalDB.Instance._FLAG1._NO_NECKLACE];
            _NECKLACE.sprite = _necklace._IMAGE;
        }

        // 귀걸이
        if (LocalDB.Instance._FLAG1._NO_EARRING1 != -1)
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._FLAG1._NO_EARRING1];
            _EARRNG1.sprite = _earring._IMAGE;
        }

        if (LocalDB.Instance._FLAG1._NO_EARRING2 != -1)
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._FLAG1._NO_EARRING2];
            _EARRNG2.sprite = _earring._IMAGE;
        }

        // 반지
        if (LocalDB.Instance._FLAG1._NO_RING1 != -1)
        {
            LDBRing _ring = LocalDB.Instance._RINGS[LocalDB.Instance._FLAG1._NO_RING1];
            _RING1.sprite = _ring._IMAGE;
        }

        if (LocalDB.Instance._FLAG1._NO_RING2 != -1)
        {
            LDBRing _ring = LocalDB.Instance._RINGS[LocalDB.Instance._FLAG1._NO_RING2];
            _RING2.sprite = _ring._IMAGE;
        }

        // 계급.
        _RANK.text = string.Format("-");

        // 레벨
        _LV.text = string.Format("{0}", LocalDB.Instance._FLAG1_LEVEL);

        // 닉네임
        _UNAME.text = string.Format("{0}", LeanLocalization.GetTranslationText("Msg-Flag1"));

        // 스텟.
        string _statName    = string.Empty;
        string _statValue   = string.Empty;
        _statName           = LeanLocalization.GetTranslationText("Stat-Cr");
        // The base and _C_ parts are summed and shown only when the sum is positive. For example,
        // _CR 3 and _C_CR 2 give a green "+ 5%", while a total of 0 or less shows "-". The
        // parentheses around the sum make it add as numbers; without them the concatenation would
        // run left to right and print "+ 32".
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG1._STATVALUE._CR + LocalDB.Instance._FLAG1._STATVALUE._C_CR > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG1._STATVALUE._CR + LocalDB.Instance._FLAG1._STATVALUE._C_CR) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdi");
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG1._STATVALUE._CDI + LocalDB.Instance._FLAG1._STATVALUE._C_CDI > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG1._STATVALUE._CDI + LocalDB.Instance._FLAG1._STATVALUE._C_CDI) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Di");
        _statValue          = string.Format("{0}", LocalDB.Instance._FLAG1._STATVALUE._DI + LocalDB.Instance._FLAG1._STATVALUE._C_DI > 0 ? "<color=#7CFC00>+ " + (LocalDB.Instance._FLAG1._STATVALUE._DI + LocalDB.Instance._FLAG1._STATVALUE._C_DI) + "%</color>" : "-");        
        _STATLIST.Populate(_statName, _statValue);
    }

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
