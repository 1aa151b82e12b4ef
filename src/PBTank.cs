/*
 * Fills the tank customization list from LocalDB, listing entries after the current custom index.
 * The next one is shown only when _HAS_TANK is 1. Reload clears the list and rebuilds it.
 */
using UnityEngine;

public class PBTank : MonoBehaviour
{
    public PbTankList                   _PBTANKLIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._TANK._NO_CUSTOM == LocalDB.Instance._TANKCUSTOMS.Length - 1)
        {            
            _PBTANKLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._TANK._NO_CUSTOM; i < LocalDB.Instance._TANKCUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._TANK._NO_CUSTOM == i)
                    continue;

                LDBCustomTank ldbCustom = LocalDB.Instance._TANKCUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_TANK is 1; entries are still listed, just hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_TANK == 1)
                    {
                        // Only the entry right after the current index passes; with index 0, only
                        // i=1 is shown.
                        show = LocalDB.Instance._TANK._NO_CUSTOM + 1 >= i;
                    }
                    _PBTANKLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBTANKLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBTANKLIST.Clear();
        Initialize();
    }

    void Start()
    {        
    }

    void Update()
    {
    }
}
