/*
 * Mirrors one of LocalDB's event status flags (attend, event or coupon) onto an alarm object,
 * chosen by the component's enum. It rechecks at most every 0.5 s of game time, with the first
 * check on the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnEventStatus : MonoBehaviour {

    public BtnEventStatusType _BTN_STATUS_TYPE;

    public GameObject _ALARM;

    float _TIME;
    float _DELAY = 0.5f;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        float sec = Time.time - _TIME;
        if(sec < 0) {
            return;
        }

        _TIME = Time.time + _DELAY;

        switch(_BTN_STATUS_TYPE) {
            case BtnEventStatusType.Attend: _ALARM.SetActive( LocalDB.Instance.STATUS_EVENT_ATTEND ); break;
            case BtnEventStatusType.Event: _ALARM.SetActive( LocalDB.Instance.STATUS_EVENT_EVENT ); break;
            case BtnEventStatusType.Coupon: _ALARM.SetActive( LocalDB.Instance.STATUS_EVENT_COUPON ); break;
        }
    }
}
