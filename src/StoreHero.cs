/*
 * Fills the hero store list from LocalDB._STORE_HERO, translating each entry's name and its
 * "-Desc" key through Lean Localization and passing the gas price; Release clears the list.
 */
using UnityEngine;
using Lean.Localization;

public class StoreHero : MonoBehaviour {
    public StoreHeroList _STOREHEROLIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._STORE_HERO.Length; i++)
        {
            LDBStoreHero lDBStoreHero = LocalDB.Instance._STORE_HERO[i];
            // BtnStatus scans this same array for the store marker, so the heroes listed here are
            // the ones it weighs.
            if (lDBStoreHero != null)
            {
              
                string name = LeanLocalization.GetTranslationText(lDBStoreHero._NAME);
                string desc = LeanLocalization.GetTranslationText(lDBStoreHero._NAME + "-Desc");               
                _STOREHEROLIST.Populate(lDBStoreHero._STOREHEROTYPE, lDBStoreHero._IMAGE, name, desc, lDBStoreHero._PRICE_GAS);
            }
        }
    }

    public void Release()
    {
        _STOREHEROLIST.Clear();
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
