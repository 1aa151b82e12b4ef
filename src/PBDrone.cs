/*
 * Fills the drone customization list from LocalDB, listing entries after the current custom index.
 * The next one is shown only when _HAS_DRONE is 1. Reload clears the list and rebuilds it.
 */
using UnityEngine;

public class PBDrone : MonoBehaviour
{
    public PbDroneList                  _PBDRONELIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._DRONE._NO_CUSTOM == LocalDB.Instance._DRONECUSTOMS.Length - 1)
        {
            _PBDRONELIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._DRONE._NO_CUSTOM; i < LocalDB.Instance._DRONECUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._DRONE._NO_CUSTOM == i)
                    continue;

                LDBCustomDrone ldbCustom = LocalDB.Instance._DRONECUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_DRONE is 1; entries are still listed, just hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_DRONE == 1)
                    {
                        // Only the entry right after the current index passes; with index 3, only
                        // i=4 is shown.
                        show = LocalDB.Instance._DRONE._NO_CUSTOM + 1 >= i;
                    }
                    _PBDRONELIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBDRONELIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBDRONELIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
