/*
 * Fills the bullet customization list from LocalDB, listing only entries after the current custom
 * index. Only the next one is shown. Reload clears the list and rebuilds it from current values.
 */
using UnityEngine;

public class PBBullet : MonoBehaviour
{
    public PbBulletList                 _PBBULLETLIST;

    // 초기화
    public void Initialize()
    {
        // When the current index is the last one, nothing follows it, so the empty-list view is
        // used instead.
        if (LocalDB.Instance._BULLET._NO_CUSTOM == LocalDB.Instance._BULLETCUSTOMS.Length - 1)
        {
            _PBBULLETLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._BULLET._NO_CUSTOM; i < LocalDB.Instance._BULLETCUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._BULLET._NO_CUSTOM == i)
                    continue;

                LDBCustomBullet ldbCustom = LocalDB.Instance._BULLETCUSTOMS[i];
                if (ldbCustom != null)
                {
                    // i is always above the current index here, so only the next entry is shown;
                    // with index 2, i=3 shows and i=4, 5 stay hidden.
                    bool show = LocalDB.Instance._BULLET._NO_CUSTOM + 1 >= i;
                    _PBBULLETLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBBULLETLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        // The list is cleared before Initialize runs, so the rebuild starts from an empty list.
        _PBBULLETLIST.Clear();
        Initialize();
    }
	
	void Start()
	{		
	}
	
	void Update()
	{	
	}
}
