/*
 * Fills the gas store list from each non-null LocalDB._STORE_GAS entry, passing its type as an
 * integer plus quantity, bonus and cash price; no text is translated, and Release empties the
 * list.
 */
using UnityEngine;

public class StoreGas : MonoBehaviour {
    public StoreGasList _STOREGASLIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._STORE_GAS.Length; i++)
        {
            LDBStoreGas lDBStoreGas = LocalDB.Instance._STORE_GAS[i];
            if (lDBStoreGas != null)
            {
                _STOREGASLIST.Populate((int)lDBStoreGas._STORETYPE, lDBStoreGas._QUANTITY, lDBStoreGas._BONUS, lDBStoreGas._PRICE_CASH);
            }
        }
    }

    public void Release()
    {
        _STOREGASLIST.Clear();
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
