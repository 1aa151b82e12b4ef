/*
 * Applies damage over time to a Target. The static Set attaches one Infection per target, or
 * restarts an existing one with a new stat value and duration. Every 0.5 s until the duration
 * ends, Update damages the target, calls its infection reward hook and spawns an effect, then the
 * component destroys itself.
 */
using UnityEngine;

public class Infection : MonoBehaviour {
    private float _duration;
    private float _time_start;

    private float _time_period;
    private float _period = 0.5f;

    private StatValue _statvalue;

    public static void Set(Target target, StatValue statvalue, float duration) {
        Infection infection = target.GetComponent<Infection>();
        if(infection == null) {
            infection = target.gameObject.AddComponent<Infection>();
        }
        // Reusing the existing component means a new infection replaces the running one instead of
        // stacking with it.
        infection.Set(statvalue, duration);
    }

    private void Set(StatValue statvalue, float duration) {
        _statvalue = statvalue;
        _duration = duration;
        _time_start = Time.time;
    }

    public void Update() {
        Target target = GetComponent<Target>();

        if(Time.time < (_time_start + _duration)) {

            float sec = Time.time - _time_period;
            if(sec < 0) {
                return;
            }

            _time_period = Time.time + _period;

            target.GetDamage(_statvalue);
            target.RewardInfectionSkill();

            Instantiate(LocalDB.Instance._INFECTION_EFFECT, GameManager.Instance.RectTransform);
        } else {
            Destroy(this);
        }
    }
}
