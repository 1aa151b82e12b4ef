/*
 * Every half second, copies LocalDB.STATUS_STORE_HERO or STATUS_STORE_CONSUME onto one store
 * sub-tab marker. BtnStatus.CheckBtnStatus recomputes these flags on each Store check; this script
 * only reads them.
 */
using UnityEngine;

public class BtnStoreStatus : MonoBehaviour {

    public BtnStoreStatusType _BTN_STATUS_TYPE;
    public GameObject _ALARM;

    private float _TIME;
    private float _DELAY = 0.5f;

    void Start()
    {

    }

    void Update()
    {
        float diff = Time.time - _TIME;

        if (diff < 0)
        {
            return;
        }
        _TIME = Time.time + _DELAY;


        switch (_BTN_STATUS_TYPE)
        {
            case BtnStoreStatusType.Hero:
                _ALARM.SetActive(LocalDB.Instance.STATUS_STORE_HERO);
                break;
            case BtnStoreStatusType.Consumable:
                _ALARM.SetActive(LocalDB.Instance.STATUS_STORE_CONSUME);
                break;
        }
        
    }



}
