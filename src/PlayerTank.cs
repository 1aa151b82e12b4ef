/*
 * Builds a preview panel of the player's tank. It spawns a Tank prefab under this object, shows
 * the sprites of the equipped necklace, earrings and rings, and fills the level and name labels.
 * It then appends six stat rows to a StatList. Initialize does nothing when LocalDB reports no
 * tank. Initialize only appends rows; clearing them is left to Release.
 */
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerTank : MonoBehaviour {
    public StatList _STATLIST;

    Tank _TANK;

    public Image _NECKLACE;
    public Image _EARRNG1;
    public Image _EARRNG2;
    public Image _RING1;
    public Image _RING2;

    public Text _RANK;
    public Text _LV;
    public Text _UNAME;

    public void Initialize() {
        if( LocalDB.Instance._HAS_TANK == 0 ) {
            return;
        }

        // Any preview tank from an earlier call is handed to its own Destroy before a new one is
        // created.
        if( _TANK != null ) {
            _TANK.Destroy();
        }

        RectTransform rectTankParent = GetComponent<RectTransform>();

        // The prefab is loaded from Resources by path on every call. Its Tank component is what
        // gets cloned, parented to this panel's RectTransform.
        GameObject gObj = (Resources.Load( "Prefabs/Tank/Tank" ) as GameObject);
        _TANK = Instantiate( gObj.GetComponent<Tank>(), rectTankParent );
        _TANK.Initialize( false, false );

        RectTransform rectTank = _TANK.GetComponent<RectTransform>();
        // Places the tank left of and above the panel's pivot at half size, in local UI units.
        rectTank.localPosition = new Vector2( -330f, 100f );
        rectTank.localScale = new Vector2( 0.5f, 0.5f );

        // An index of -1 means the slot is empty; any other value indexes straight into the
        // LocalDB array. An empty slot shows no image, not the accessory it held before.
        _NECKLACE.sprite = _EARRNG1.sprite = _EARRNG2.sprite = _RING1.sprite = _RING2.sprite = null;
        if( LocalDB.Instance._TANK._NO_NECKLACE != -1 ) {
            LDBNecklace necklace = LocalDB.Instance._NECKLACES[LocalDB.Instance._TANK._NO_NECKLACE];
            _NECKLACE.sprite = necklace._IMAGE;
        }

        if( LocalDB.Instance._TANK._NO_EARRING1 != -1 ) {
            LDBEarring earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._TANK._NO_EARRING1];
            _EARRNG1.sprite = earring._IMAGE;
        }

        if( LocalDB.Instance._TANK._NO_EARRING2 != -1 ) {
            LDBEarring earring = LocalDB.Instance._EARRINGS[LocalDB.Instance._TANK._NO_EARRING2];
            _EARRNG2.sprite = earring._IMAGE;
        }

        if( LocalDB.Instance._TANK._NO_RING1 != -1 ) {
            LDBRing ring = LocalDB.Instance._RINGS[LocalDB.Instance._TANK._NO_RING1];
            _RING1.sprite = ring._IMAGE;
        }

        if( LocalDB.Instance._TANK._NO_RING2 != -1 ) {
            LDBRing ring = LocalDB.Instance._RINGS[LocalDB.Instance._TANK._NO_RING2];
            _RING2.sprite = ring._IMAGE;
        }

        // Rank is always a dash here; only the level number and the localized tank name come from
        // data.
        _RANK.text = string.Format( "-" );
        _LV.text = string.Format( "{0}", LocalDB.Instance._TANK_LEVEL );
        _UNAME.text = string.Format( "{0}", LeanLocalization.GetTranslationText( "Msg-Tank" ) );

        {
            string key = string.Empty;
            string value = string.Empty;

            key = LeanLocalization.GetTranslationText( "Stat-Sp" );
            // Each row shows the base stat in gold, followed by the matching _C_ bonus in green
            // only when that bonus is above zero. Example: base 120 with bonus 15 renders as "120
            // (+ 15)". With bonus 0 it renders as "120" plus a trailing space.
            value = string.Format( "<color=#FFD700>{0}</color> {1}", LocalDB.Instance._TANK._STATVALUE._SP, LocalDB.Instance._TANK._STATVALUE._C_SP > 0f ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._TANK._STATVALUE._C_SP + "</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );

            key = LeanLocalization.GetTranslationText( "Stat-As" );
            // This row adds an "s" unit and shows its bonus with a minus sign: base 1.2 with bonus
            // 0.3 reads "1.2 s (- 0.3 s)".
            value = string.Format( "<color=#FFD700>{0} s</color> {1}", LocalDB.Instance._TANK._STATVALUE._AS, LocalDB.Instance._TANK._STATVALUE._C_AS > 0f ? "<color=#FFFFFF>(<color=#7CFC00>- " + LocalDB.Instance._TANK._STATVALUE._C_AS + " s</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );

            key = LeanLocalization.GetTranslationText( "Stat-Cr" );
            value = string.Format( "<color=#FFD700>{0}</color> {1}", LocalDB.Instance._TANK._STATVALUE._CR, LocalDB.Instance._TANK._STATVALUE._C_CR > 0f ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._TANK._STATVALUE._C_CR + "</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );

            key = LeanLocalization.GetTranslationText( "Stat-Cd" );
            value = string.Format( "<color=#FFD700>{0}</color> {1}", LocalDB.Instance._TANK._STATVALUE._CD, LocalDB.Instance._TANK._STATVALUE._C_CD > 0f ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._TANK._STATVALUE._C_CD + "</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );

            key = LeanLocalization.GetTranslationText( "Stat-Cdi" );
            value = string.Format( "<color=#FFD700>{0}</color> {1}", LocalDB.Instance._TANK._STATVALUE._CDI, LocalDB.Instance._TANK._STATVALUE._C_CDI > 0f ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._TANK._STATVALUE._C_CDI + "</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );

            key = LeanLocalization.GetTranslationText( "Stat-Di" );
            value = string.Format( "<color=#FFD700>{0}</color> {1}", LocalDB.Instance._TANK._STATVALUE._DI, LocalDB.Instance._TANK._STATVALUE._C_DI > 0f ? "<color=#FFFFFF>(<color=#7CFC00>+ " + LocalDB.Instance._TANK._STATVALUE._C_DI + "</color>)</color>" : string.Empty );
            _STATLIST.Populate( key, value );
        }
    }

    public void Release() {
        _STATLIST.Clear();
    }

    void Awake() {

    }

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
