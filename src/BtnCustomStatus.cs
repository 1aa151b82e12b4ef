/*
 * Shows or hides one button's alarm object from a custom-status flag in LocalDB. The enum set on
 * the component picks which flag is read. Update polls at most every half second, not every frame,
 * and each poll copies the chosen flag straight into the alarm's active state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnCustomStatus : MonoBehaviour {

    public BtnCustomStatusType _BTN_STATUS_TYPE;

    public GameObject _ALARM;

    float _TIME;
    float _DELAY = 0.5f;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        // _TIME holds the next time a poll is allowed. It starts at zero, so the first frame polls
        // at once. Example: a poll at 3.2 s sets _TIME to 3.7 s, and every frame before then
        // returns here.
        float sec = Time.time - _TIME;
        if(sec < 0) {
            return;
        }

        _TIME = Time.time + _DELAY;

        // An enum value with no matching case leaves the alarm in whatever state it already had.
        switch(_BTN_STATUS_TYPE) {
            case BtnCustomStatusType.Target: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_TARGET ); break;
            case BtnCustomStatusType.Bullet: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_BULLET ); break;
            case BtnCustomStatusType.CannonBall: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_CANNONBALL ); break;
            case BtnCustomStatusType.Drone: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_DRONE ); break;
            case BtnCustomStatusType.Flag1: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_FLAG1 ); break;
            case BtnCustomStatusType.Flag2: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_FLAG2 ); break;
            case BtnCustomStatusType.Grenade: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_GRENADE ); break;
            case BtnCustomStatusType.Marine: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_MARINE ); break;
            case BtnCustomStatusType.Marine2: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_MARINE2 ); break;
            case BtnCustomStatusType.Tank: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_TANK ); break;
            case BtnCustomStatusType.Weapon: _ALARM.SetActive( LocalDB.Instance.STATUS_CUSTOM_WEAPON ); break;
        }
    }
}
