/*
 * Fills the consumable store list from LocalDB._STORE_CONSUME. Each entry's name and its "-Desc"
 * key are translated through Lean Localization, then passed to the list with the type, image,
 * quantity and gas price; Release empties the list.
 */
using UnityEngine;
using Lean.Localization;

public class StoreConsume : MonoBehaviour {

    public StoreConsumeList _STORECONSUMELIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._STORE_CONSUME.Length; i++)
        {
            LDBStoreConsume lDBStoreConsume = LocalDB.Instance._STORE_CONSUME[i];
            // Null catalog slots are skipped, so they produce no Populate call.
            if (lDBStoreConsume != null)
            {
                string name = LeanLocalization.GetTranslationText(lDBStoreConsume._NAME);
                string desc = LeanLocalization.GetTranslationText(lDBStoreConsume._NAME + "-Desc");
                _STORECONSUMELIST.Populate(lDBStoreConsume._CONSUMETYPE, lDBStoreConsume._IMAGE, name, desc, lDBStoreConsume._QUANTITY, lDBStoreConsume._PRICE_GAS);
            }
        }
    }

    public void Release()
    {
        _STORECONSUMELIST.Clear();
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
