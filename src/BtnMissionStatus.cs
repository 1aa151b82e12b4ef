using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Red-dot alarm for the mission buttons, polled every 0.5 s.
/// </summary>
public class BtnMissionStatus : MonoBehaviour {

    public BtnMissionType _BTN_STATUS_TYPE;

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

        // Types not listed leave the alarm unchanged.
        switch(_BTN_STATUS_TYPE) {
            case BtnMissionType.Daily: _ALARM.SetActive( LocalDB.Instance.STATUS_MISSION_DAILY ); break;
            case BtnMissionType.Achive: _ALARM.SetActive( LocalDB.Instance.STATUS_MISSION_ACHIVE ); break;
        }
    }
}
