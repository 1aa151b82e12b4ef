/*
 * Keeps an alarm object's active state equal to one of LocalDB's medal status flags (drawing,
 * bronze, silver or gold), picked by the enum field. Update rechecks every 0.5 s of game time and
 * returns early in between, so a flag change can show up to half a second late.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnMedalStatus : MonoBehaviour {

    public BtnMedalStatusType _BTN_STATUS_TYPE;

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
            case BtnMedalStatusType.Drawing: _ALARM.SetActive( LocalDB.Instance.STATUS_MEDAL_DRAWING ); break;
            case BtnMedalStatusType.Bronze: _ALARM.SetActive( LocalDB.Instance.STATUS_MEDAL_BRONZE ); break;
            case BtnMedalStatusType.Silver: _ALARM.SetActive( LocalDB.Instance.STATUS_MEDAL_SILVER ); break;
            case BtnMedalStatusType.Gold: _ALARM.SetActive( LocalDB.Instance.STATUS_MEDAL_GOLD ); break;
        }
    }
}
