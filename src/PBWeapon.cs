/*
 * Fills the weapon customization list from LocalDB, using the marine's _NO_WEAPON as the current
 * index and listing only later entries. Only the next one is shown. Reload clears the list and
 * rebuilds it.
 */
using UnityEngine;

public class PBWeapon : MonoBehaviour
{
    public PbWeaponList                 _PBWEAPONLIST;

    // 초기화
    public void Initialize()
    {
        // When the marine's weapon index is the last one, nothing follows, so the empty-list view
        // is used.
        if (LocalDB.Instance._MARINE._NO_WEAPON == LocalDB.Instance._WEAPONCUSTOMS.Length - 1)
        {            
            _PBWEAPONLIST.PopulateEmpty();
        }
        else
        {
            for (int i = LocalDB.Instance._MARINE._NO_WEAPON; i < LocalDB.Instance._WEAPONCUSTOMS.Length; i++)
            {
                if(LocalDB.Instance._MARINE._NO_WEAPON == i)
                {
                    continue;
                }

                LDBCustomWeapon ldbCustom = LocalDB.Instance._WEAPONCUSTOMS[i];

                if (ldbCustom != null)
                {
                    // i is always above the weapon index here, so only the next entry is shown;
                    // with index 1, i=2 shows and later ones are hidden.
                    bool show = LocalDB.Instance._MARINE._NO_WEAPON + 1 >= i;
                    _PBWEAPONLIST.Populate(this, ldbCustom, show);
                }
            }
        }
    }

    // 종료
    public void Release()
    {
        _PBWEAPONLIST.Clear();
    }

    // 재시도
    public void Reload()
    {
        _PBWEAPONLIST.Clear();
        Initialize();
    }

    void Start()
    {
    }

    void Update()
    {		
	}
}
