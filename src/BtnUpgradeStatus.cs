/*
 * Every half second, copies the matching STATUS_UPGRADE_ flag onto one upgrade sub-tab marker.
 * BtnStatus.CheckBtnStatus sets these flags on LocalDB for the Upgrade type, so they change only
 * when such a check runs.
 */
using UnityEngine;

public class BtnUpgradeStatus : MonoBehaviour {
    public BtnUpgradeStatusType _BTN_STATUS_TYPE;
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

        // Types not listed here leave the marker as it was.
        switch (_BTN_STATUS_TYPE)
        {
            case BtnUpgradeStatusType.Hero:
                _ALARM.SetActive(LocalDB.Instance.STATUS_UPGRADE_HERO);
                break;
            case BtnUpgradeStatusType.Consumable:
                _ALARM.SetActive(LocalDB.Instance.STATUS_UPGRADE_CONSUME);
                break;
            case BtnUpgradeStatusType.Target:
                _ALARM.SetActive(LocalDB.Instance.STATUS_UPGRADE_TARGET);
                break;
            case BtnUpgradeStatusType.Skill:
                _ALARM.SetActive(LocalDB.Instance.STATUS_UPGRADE_SKILL);
                break;
        }

    }

}
