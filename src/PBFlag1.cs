/*
 * Fills the first flag's customization list from LocalDB, listing entries after the current custom
 * index. The next one is shown only when _HAS_FLAG1 is 1. Reload clears the list and rebuilds it.
 */
using UnityEngine;

public class PBFlag1 : MonoBehaviour
{
    public PbFlag1List                  _PBFLAGLIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._FLAG1._NO_CUSTOM == LocalDB.Instance._FLAG1CUSTOMS.Length - 1)
        {
            _PBFLAGLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._FLAG1._NO_CUSTOM; i < LocalDB.Instance._FLAG1CUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._FLAG1._NO_CUSTOM == i)
                    continue;

                LDBCustomFlag ldbCustom = LocalDB.Instance._FLAG1CUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_FLAG1 is 1; entries are still listed, just hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_FLAG1 == 1)
                    {
                        // Only the entry right after the current index passes; with index 1, only
                        // i=2 is shown.
                        show = LocalDB.Instance._FLAG1._NO_CUSTOM + 1 >= i;
                    }
                    _PBFLAGLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBFLAGLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBFLAGLIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
