/*
 * Fills the cannonball customization list from LocalDB, listing entries after the current custom
 * index. The next one is shown only when _HAS_TANK is 1. Reload clears the list and rebuilds it.
 */
using UnityEngine;

public class PBCannonBall : MonoBehaviour
{
    public PbCannonBallList                 _PBCANNONBALLLIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._CANNONBALL._NO_CUSTOM == LocalDB.Instance._CANNONBALLCUSTOMS.Length - 1)
        {
            _PBCANNONBALLLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._CANNONBALL._NO_CUSTOM; i < LocalDB.Instance._CANNONBALLCUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._CANNONBALL._NO_CUSTOM == i)
                    continue;

                LDBCustomCannonBall ldbCustom = LocalDB.Instance._CANNONBALLCUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_TANK is 1, so entries are still listed but all are
                    // hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_TANK == 1)
                    {
                        // Only i equal to the current index plus one passes; with index 0, only
                        // i=1 is shown.
                        show = LocalDB.Instance._CANNONBALL._NO_CUSTOM + 1 >= i;
                    }
                    _PBCANNONBALLLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBCANNONBALLLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        // Cleared first so Initialize rebuilds from an empty list.
        _PBCANNONBALLLIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
