/*
 * Builds the main character panel from LocalDB: it spawns a Marine prefab under this object and
 * sets its placement. It fills five accessory images from the slot indices in
 * LocalDB.Instance._MARINE, derives the rank text from the stored score and writes level and
 * player name. It then appends twenty stat rows to _STATLIST. Unlike the flag and second-character
 * panels, it has no ownership check, so every call rebuilds. Each row shows the base value in gold
 * and, when the bonus is positive, the bonus in green parentheses.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerMarine : MonoBehaviour
{
    /// <summary>
    /// Collects the twenty name/value rows built in Initialize and is cleared only by Release.
    /// </summary>
    public StatList _STATLIST   = null;

    /// <summary>
    /// Remembered across calls so a rebuild can call Destroy on the old Marine before spawning
    /// another.
    /// </summary>
    private
    Marine _MARINE;

    /// <summary>
    /// The five slot images are reset to null on each Initialize and filled only for slots whose
    /// stored index is not -1.
    /// </summary>
    public Image    _NECKLACE   = null;
    public Image    _EARRNG1    = null;
    public Image    _EARRNG2    = null;
    public Image    _RING1      = null;
    public Image    _RING2      = null;
    public Text     _RANK       = null;
    public Text     _LV         = null;
    public Text     _UNAME      = null;

    public void Initialize()
    {
        // On the first call this is null and nothing is destroyed. On later calls the previous
        // instance is handed to Destroy before the new one is made.
        if(_MARINE != null)
        {
            _MARINE.Destroy();
        }

        RectTransform _parent   = GetComponent<RectTransform>();
        GameObject _object      = null;

        // Load returns null when nothing exists at this path, and the following GetComponent then
        // throws.
        _object                 = Resources.Load("Prefabs/Marine/Marine") as GameObject;
        // Passing the parent makes the clone a child of this panel, so the position set below is
        // relative to the panel.
        _MARINE                 = Instantiate(_object.GetComponent<Marine>(), _parent);

        // Position.
        RectTransform _rectTransform = _MARINE.GetComponent<RectTransform>();
        // The position and 0.9 scale are applied before _MARINE.Initialize runs, and that order
        // matters for whatever Initialize does with its RectTransform.
        _rectTransform.localPosition = new Vector2(-325, 165);
        _rectTransform.localScale    = new Vector2(0.9f, 0.9f);

        _MARINE.Initialize(false);

        // An empty slot shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;

        // 목걸이
        if( LocalDB.Instance._MARINE._NO_NECKLACE != -1 )
        {
            // The index read from _MARINE._NO_NECKLACE keys the shared _NECKLACES table directly,
            // and -1 is the only value treated as empty.
            LDBNecklace _necklace = LocalDB.Instance._NECKLACES[ LocalDB.Instance._MARINE._NO_NECKLACE ];
            _NECKLACE.sprite = _necklace._IMAGE;
        }

        // 귀걸이
        if( LocalDB.Instance._MARINE._NO_EARRING1 != -1 )
        {
            // Two earring slots read separate indices but the same _EARRINGS table, so both may
            // point at the same entry.
            LDBEarring _earring = LocalDB.Instance._EARRINGS[ LocalDB.Instance._MARINE._NO_EARRING1 ];
            _EARRNG1.sprite = _earring._IMAGE;
        }

        if( LocalDB.Instance._MARINE._NO_EARRING2 != -1 )
        {
            LDBEarring _earring = LocalDB.Instance._EARRINGS[ LocalDB.Instance._MARINE._NO_EARRING2 ];
            _EARRNG2.sprite = _earring._IMAGE;
        }

        // 반지
        if( LocalDB.Instance._MARINE._NO_RING1 != -1 )
        {
            // The ring slots follow the same pattern against _RINGS: -1 leaves the sprite null,
            // and any other index must exist in the table.
            LDBRing _ring = LocalDB.Instance._RINGS[ LocalDB.Instance._MARINE._NO_RING1 ];
            _RING1.sprite = _ring._IMAGE;
        }

        if( LocalDB.Instance._MARINE._NO_RING2 != -1 )
        {
            LDBRing _ring = LocalDB.Instance._RINGS[ LocalDB.Instance._MARINE._NO_RING2 ];
            _RING2.sprite = _ring._IMAGE;
        }

        // The grade number from GetBorGrade is appended to a localisation key. A grade of 3, for
        // example, looks up "Msg-Rank3", so each possible grade needs a matching key.
        int _rank               = GlobalVariables.GetBorGrade(LocalDB.Instance._SCORE);

        // 계급.
        _RANK.text = string.Format( "{0}", LeanLocalization.GetTranslationText( "Msg-Rank" + _rank ) );

        // 레벨
        _LV.text = string.Format( "{0}", LocalDB.Instance._MARINE_LEVEL );

        // 닉네임
        _UNAME.text = string.Format( "{0}", LocalDB.Instance._UNAME );


        // 스텟.
        string _statName    = string.Empty;
        string _statValue   = string.Empty;
        // The stat blocks below differ from the flag panels: base and bonus are shown side by side
        // rather than summed, and a zero bonus yields an empty string instead of "-".
        _statName           = LeanLocalization.GetTranslationText("Stat-Hp");
        // For example, _HP 120 and _C_HP 15 give "<color=#FFD700>120</color>
        // <color=#FFFFFF>(<color=#7CFC00>+ 15</color>)</color>". With _C_HP 0 the result is the
        // gold 120 followed by a trailing space, because the format keeps the space before {1}.
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._HP, LocalDB.Instance._MARINE._STATVALUE._C_HP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_HP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Dp");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DP, LocalDB.Instance._MARINE._STATVALUE._C_DP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Sp");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._SP, LocalDB.Instance._MARINE._STATVALUE._C_SP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_SP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate(_statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-As");
        // The value is in seconds, and its bonus is printed with a minus sign. For example, _AS
        // 1.2 and _C_AS 0.1 show "1.2 s (- 0.1 s)". A bonus of 0 or below shows only the base.
        _statValue          = string.Format("<color=#FFD700>{0} s</color> {1}", LocalDB.Instance._MARINE._STATVALUE._AS, LocalDB.Instance._MARINE._STATVALUE._C_AS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>- " + LocalDB.Instance._MARINE._STATVALUE._C_AS + " s</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-As_pvp");
        // This is the PvP counterpart of the row above, with the same " s" suffix and minus-signed
        // bonus, but read from its own _AS_PVP and _C_AS_PVP fields.
        _statValue          = string.Format("<color=#FFD700>{0} s</color> {1}", LocalDB.Instance._MARINE._STATVALUE._AS_PVP, LocalDB.Instance._MARINE._STATVALUE._C_AS_PVP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>- " + LocalDB.Instance._MARINE._STATVALUE._C_AS_PVP + " s</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Av");
        // Rows for AV, CR, AM and AG add a percent sign to both the base and the bonus. For
        // example, _AV 10 and _C_AV 5 read "10% (+ 5%)".
        _statValue          = string.Format("<color=#FFD700>{0}%</color> {1}", LocalDB.Instance._MARINE._STATVALUE._AV, LocalDB.Instance._MARINE._STATVALUE._C_AV > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_AV + "%</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cr");
        _statValue          = string.Format("<color=#FFD700>{0}%</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CR, LocalDB.Instance._MARINE._STATVALUE._C_CR > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CR + "%</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cd");
        // From here on the rows print plain numbers with no unit, and the only change between them
        // is the translation key and the pair of fields read.
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CD, LocalDB.Instance._MARINE._STATVALUE._C_CD > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CD + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdi");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDI, LocalDB.Instance._MARINE._STATVALUE._C_CDI > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDI + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdd");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDD, LocalDB.Instance._MARINE._STATVALUE._C_CDD > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDD + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdi_pvp");
        // The _pvp and _boss rows are kept as separate fields in _STATVALUE. Each carries its own
        // _C_ bonus and is listed under its own translation key.
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDI_PVP, LocalDB.Instance._MARINE._STATVALUE._C_CDI_PVP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDI_PVP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdd_pvp");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDD_PVP, LocalDB.Instance._MARINE._STATVALUE._C_CDD_PVP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDD_PVP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdi_boss");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDI_BOSS, LocalDB.Instance._MARINE._STATVALUE._C_CDI_BOSS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDI_BOSS + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Cdd_boss");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._CDD_BOSS, LocalDB.Instance._MARINE._STATVALUE._C_CDD_BOSS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_CDD_BOSS + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Di");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DI, LocalDB.Instance._MARINE._STATVALUE._C_DI > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DI + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Dd");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DD, LocalDB.Instance._MARINE._STATVALUE._C_DD > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DD + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Di_pvp");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DI_PVP, LocalDB.Instance._MARINE._STATVALUE._C_DI_PVP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DI_PVP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Dd_pvp");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DD_PVP, LocalDB.Instance._MARINE._STATVALUE._C_DD_PVP > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DD_PVP + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Di_boss");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DI_BOSS, LocalDB.Instance._MARINE._STATVALUE._C_DI_BOSS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DI_BOSS + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Dd_boss");
        _statValue          = string.Format("<color=#FFD700>{0}</color> {1}", LocalDB.Instance._MARINE._STATVALUE._DD_BOSS, LocalDB.Instance._MARINE._STATVALUE._C_DD_BOSS > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_DD_BOSS + "</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Am");
        // The rows are appended in code order, so this order is the order in which Populate
        // receives them.
        _statValue          = string.Format("<color=#FFD700>{0}%</color> {1}", LocalDB.Instance._MARINE._STATVALUE._AM, LocalDB.Instance._MARINE._STATVALUE._C_AM > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_AM + "%</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);

        _statName           = LeanLocalization.GetTranslationText("Stat-Ag");
        _statValue          = string.Format("<color=#FFD700>{0}%</color> {1}", LocalDB.Instance._MARINE._STATVALUE._AG, LocalDB.Instance._MARINE._STATVALUE._C_AG > 0 ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._MARINE._STATVALUE._C_AG + "%</color>)</color>" : string.Empty);
        _STATLIST.Populate( _statName, _statValue);
    }

    /// <summary>
    /// Clears only the stat rows. The Marine instance and the slot sprites remain until the next
    /// Initialize replaces them.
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
