/*
 * Builds the panel for the second character, but only when LocalDB marks it as owned. It replaces
 * any earlier Marine2 instance with a fresh prefab clone placed under this object and fills the
 * accessory images from LocalDB.Instance._MARINE2. It shows a fixed "-" rank, a level and a
 * localised name, then appends six stat rows to _STATLIST. Rows use the same base-plus-bonus
 * layout as the main character panel, and Release is the only call that empties the list.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMarine2 : MonoBehaviour
{
    /// <summary>
    /// Filled by Initialize with six rows, and cleared only in Release.
    /// </summary>
    public StatList         _STATLIST   = null;
        
    /// <summary>
    /// Stores the current clone so that a later Initialize can call Destroy on it first.
    /// </summary>
    private
    Marine2 _MARINE2;            
            
    public Image            _NECKLACE   = null;
    public Image            _EARRNG1    = null;
    public Image            _EARRNG2    = null;
    public Image            _RING1      = null;
    public Image            _RING2      = null;
    public Text             _RANK       = null;
    public Text             _LV         = null;
    public Text             _UNAME      = null;
            
    public void Initialize()
    {
        // When the stored value is 0 the method leaves at once, so neither the old clone nor the
        // old sprites are touched.
        if(LocalDB.Instance._HAS_MARINE2 == 0)
        {
            return;
        }

        if(_MARINE2 != null)
        {
            _MARINE2.Destroy();
        }

        RectTransform    _parent  = GetComponent<RectTransform>();
        GameObject       _object  = null;

        // If this Resources path holds no asset, Load returns null and GetComponent on the next
        // line throws.
        _object                 = Resources.Load("Prefabs/Marine/Marine2") as GameObject;
        // The clone is created as a child of this panel, so the placement set below is relative to
        // it.
        _MARINE2                 = Instantiate(_object.GetComponent<Marine2>(), _parent);     

        // Position.
        RectTransform _rectTransform    = _MARINE2.GetComponent<RectTransform>();
        _rectTransform.localPosition    = new Vector2( -325, 165);
        _rectTransform.localScale       = new Vector2( 0.9f, 0.9f);

        // It is called after the position and scale are set, as on the main character panel, but
        // with two false arguments instead of one.
        _MARINE2.Initialize( false, false );

        // An empty slot shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;

        // 목걸이
        if( LocalDB.Instance._MARINE2._NO_NECKLACE != -1 )
        {
            // Any index other than -1 is used directly as the key into the shared _NECKLACES
            // table. The earring and ring slots below apply the same rule to their own tables.
            LDBNecklace _necklace = LocalDB.Instance._NECKLACES[ LocalDB.Instance._MARINE2._NO_NECKLACE ];
            _NECKLACE.sprite = _necklace._IMAGE;
        }

        // 귀걸이
        if( LocalDB.Instance._MARINE2._NO_EARRING1 != -1 )
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[ LocalDB.Instance._MARINE2._NO_EARRING1 ];
            _EARRNG1.sprite = _earring._IMAGE;
        }

        if( LocalDB.Instance._MARINE2._NO_EARRING2 != -1 )
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[ LocalDB.Instance._MARINE2._NO_EARRING2 ];
            _EARRNG2.sprite = _earring._IMAGE;
        }

        // 반지
        if( LocalDB.Instance._MARINE2._NO_RING1 != -1 )
        {
            LDBRing _ring = LocalDB.Instance._RINGS[ LocalDB.Instance._MARINE2._NO_RING1 ];
            _RING1.sprite = _ring._IMAGE;
        }

        if( LocalDB.Instance._MARINE2._NO_RING2 != -1 )
        {
            LDBRing _ring = LocalDB.Instance._RINGS[ LocalDB.Instance._MARINE2._NO_RING2 ];
            _RING2.sprite = _ring._IMAGE;
        }

        // 계급.
        _RANK.text = string.Format( "-" );

        // 레벨
        _LV.text = string.Format( "{0}", LocalDB.Instance._MARINE2_LEVEL );

        // 닉네임
        _UNAME.text = string.Format( "{0}", LeanLocalization.GetTranslationText("Msg-Marine2") );


        // 스텟.
        string _statName    = string.Empty;
        string _statValue   = string.Empty;
        _statName           = LeanLocalization.GetTranslationText("Stat-Sp");
        // For example, _SP 40 and _C_SP 6 show a gold 40 followed by "(+ 6)" in green. With a
        // bonus of 0 the second placeholder is empty and only a trailing space follows the base.
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._SP, LocalDB.Instance._MARINE2._STATVALUE._C_SP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE2._STATVALUE._C_SP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-As");
        // The value is shown in seconds and its bonus with a minus sign, so _AS 1.0 and _C_AS 0.2
        // read "1.0 s (- 0.2 s)".
        _statValue          = string.Format("<color=#FFD700>{0} s</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._AS, LocalDB.Instance._MARINE2._STATVALUE._C_AS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>- " + LocalDB.Instance._MARINE2._STATVALUE._C_AS + " s</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cr");
        // The remaining four rows share one unitless format. Only the translation key and the base
        // and _C_ fields change.
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._CR, LocalDB.Instance._MARINE2._STATVALUE._C_CR > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE2._STATVALUE._C_CR + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cd");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._CD, LocalDB.Instance._MARINE2._STATVALUE._C_CD > 0? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE2._STATVALUE._C_CD + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdi");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._CDI, LocalDB.Instance._MARINE2._STATVALUE._C_CDI > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE2._STATVALUE._C_CDI + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Di");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE2._STATVALUE._DI, LocalDB.Instance._MARINE2._STATVALUE._C_DI > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE2._STATVALUE._C_DI + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);
    }
            
    /// <summary>
    /// Empties the stat rows. The Marine2 clone and the slot sprites stay until the next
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
