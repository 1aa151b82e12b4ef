/*
 * Fills the second marine's customization list from LocalDB, listing entries after the current
 * custom index. The next one is shown only when _HAS_MARINE2 is 1. Reload clears the list and
 * rebuilds it.
 */
using UnityEngine;

public class PBMarine2 : MonoBehaviour
{
    public PbMarine2List                _PBMARINE2LIST;

    // 초기화
    public void Initialize()
    {
        // If the current index is the last, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._MARINE2._NO_CUSTOM == LocalDB.Instance._MARINE2CUSTOMS.Length - 1)
        {            
            _PBMARINE2LIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._MARINE2._NO_CUSTOM; i < LocalDB.Instance._MARINE2CUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._MARINE2._NO_CUSTOM == i)
                    continue;

                LDBCustomMarine2 ldbCustom = LocalDB.Instance._MARINE2CUSTOMS[i];
                if (ldbCustom != null)
                {
                    // Stays false unless _HAS_MARINE2 is 1, so entries are still listed but all
                    // are hidden.
                    bool show = false;
                    if (LocalDB.Instance._HAS_MARINE2 == 1)
                    {
                        // Only the entry right after the current index passes; with index 2, only
                        // i=3 is shown.
                        show = LocalDB.Instance._MARINE2._NO_CUSTOM + 1 >= i;
                    }
                    _PBMARINE2LIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBMARINE2LIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBMARINE2LIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
