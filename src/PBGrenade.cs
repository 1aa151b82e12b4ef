/*
 * Fills the grenade customization list from LocalDB, listing entries after the current custom
 * index. The next one is shown only when _HAS_MARINE2 is 1. Reload clears the list and rebuilds
 * it.
 */
using UnityEngine;

public class PBGrenade : MonoBehaviour
{
    public PbGrenadeList                _PBGRENADELIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._GRENADE._NO_CUSTOM == LocalDB.Instance._GRENADECUSTOMS.Length - 1)
        {
            _PBGRENADELIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._GRENADE._NO_CUSTOM; i < LocalDB.Instance._GRENADECUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._GRENADE._NO_CUSTOM == i)
                    continue;

                LDBCustomGrenade ldbCustom = LocalDB.Instance._GRENADECUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_MARINE2 is 1; entries are still listed, just hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_MARINE2 == 1)
                    {
                        // Only the entry right after the current index passes; with index 2, only
                        // i=3 is shown.
                        show = LocalDB.Instance._GRENADE._NO_CUSTOM + 1 >= i;
                    }
                    _PBGRENADELIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBGRENADELIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBGRENADELIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
