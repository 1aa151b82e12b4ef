/*
 * Fills the target customization list from LocalDB, listing only entries after the current custom
 * index. Only the next one is shown. Reload clears the list and rebuilds it from current values.
 */
using UnityEngine;

public class PBTarget : MonoBehaviour
{
    public PbTargetList                 _PBTARGETLIST;

	// 초기화
    public void Initialize()
    {
        // When the current index is the last one, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._TARGET._NO_CUSTOM == LocalDB.Instance._TARGETCUSTOMS.Length - 1)
        {            
            _PBTARGETLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._TARGET._NO_CUSTOM; i < LocalDB.Instance._TARGETCUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._TARGET._NO_CUSTOM == i)
                    continue;

                LDBCustomTarget ldbCustom = LocalDB.Instance._TARGETCUSTOMS[i];
                if (ldbCustom != null)
                {
                    // i is always above the current index here, so only the next entry is shown;
                    // with index 4, i=5 shows and later ones are hidden.
                    bool show = LocalDB.Instance._TARGET._NO_CUSTOM + 1 >= i;
                    _PBTARGETLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBTARGETLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBTARGETLIST.Clear();
        Initialize();
    }

    void Start()
    {        
    }

    void Update()
    {
    }
}
