/*
 * Fills the marine customization list from LocalDB, listing only entries after the current custom
 * index. Only the next one is shown. Reload clears the list and rebuilds it from current values.
 */
using UnityEngine;

public class PBMarine : MonoBehaviour
{
    public PbMarineList                 _PBMARINELIST;

    // 초기화
    public void Initialize()
    {
        // When the current index is the last one, nothing follows, so the empty-list view is used.
        if (LocalDB.Instance._MARINE._NO_CUSTOM == LocalDB.Instance._MARINECUSTOMS.Length - 1)
        {
            _PBMARINELIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._MARINE._NO_CUSTOM; i < LocalDB.Instance._MARINECUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._MARINE._NO_CUSTOM == i)
                    continue;

                LDBCustomMarine ldbCustom = LocalDB.Instance._MARINECUSTOMS[i];
                if (ldbCustom != null)
                {
                    // i is always above the current index here, so only the next entry is shown;
                    // with index 0, i=1 shows and later ones are hidden.
                    bool show = LocalDB.Instance._MARINE._NO_CUSTOM + 1 >= i;
                    _PBMARINELIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBMARINELIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBMARINELIST.Clear();
        Initialize();
    }
	
	void Start()
	{		
	}
	
	void Update()
	{	
	}
}
