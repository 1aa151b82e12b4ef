using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Red-dot alarm for the mail button, polled every 0.5 s.
/// </summary>
public class BtnMailStatus : MonoBehaviour {

    public BtnMailType _BTN_STATUS_TYPE;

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
            case BtnMailType.Mail: _ALARM.SetActive( LocalDB.Instance.STATUS_MAIL_MAIL ); break;
        }
    }
}
