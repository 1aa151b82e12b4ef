/*
 * Fills the package store list from LocalDB._STORE_PACKAGE, passing the store and package types as
 * integers along with the image, the cash price and the name as stored, with no translation;
 * Release empties the list.
 */
using UnityEngine;

public class StorePackage : MonoBehaviour {

    public StorePackageList _STOREPACKAGELIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._STORE_PACKAGE.Length; i++)
        {
            LDBStorePackage lDBStorePackage = LocalDB.Instance._STORE_PACKAGE[i];
            if (lDBStorePackage != null)
            {
                _STOREPACKAGELIST.Populate((int)lDBStorePackage._STORETYPE, (int)lDBStorePackage._PACKAGETYPE, lDBStorePackage._NAME, lDBStorePackage._IMAGE, lDBStorePackage._PRICE_CASH);
            }
        }
    }

    public void Release()
    {
        _STOREPACKAGELIST.Clear();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
