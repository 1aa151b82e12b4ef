/*
 * Update prints the current skill energy every frame. When energy is below LocalDB's maximum and
 * no cycle is running, it starts a coroutine that fills _FILTER from 0 to 1. Fill speed scales
 * with _SKILL_ENERGY_RATE, which the SteamPack skill raises to 7.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current skill energy and fills a bar; each full cycle adds energy through
/// FilledEnergyGauge.
/// </summary>
public class SkillEnergyBar : MonoBehaviour {

    [Header( "Filter" )]
    public Text _COUNTER;
    public Image _FILTER;

    bool _DOING = false;

    void Start() {
        _FILTER.fillAmount = 0;
    }

    // Update is called once per frame
    void Update() {
        int energy = LocalDB.Instance._RUNTIME.GetSkillEnergy();
        _COUNTER.text = string.Format("{0}", energy);

        if(_DOING) {
            return;
        }

        if(energy < LocalDB.Instance._SKILL_ENERGY_MAX) {
            _DOING = true;
            StartCoroutine("Energy_CoolTime");
        }
    }

    IEnumerator Energy_CoolTime() {

        while(_FILTER.fillAmount < 1f) {
            // At rate 1 a full cycle takes _SKILL_ENERGY_DURATION seconds. Example: a 5 s duration
            // at rate 7 fills in about 0.7 s.
            _FILTER.fillAmount += (1f * (Time.smoothDeltaTime * LocalDB.Instance._SKILL_ENERGY_RATE)) / LocalDB.Instance._SKILL_ENERGY_DURATION;

            // A pending one-off boost adds 5% of the bar a single time, then clears its flag.
            if(LocalDB.Instance._SKILL_ENERGY_RATE_INSTANCE) {
                _FILTER.fillAmount += 0.05f;
                LocalDB.Instance._SKILL_ENERGY_RATE_INSTANCE = false;
            }

            yield return null;
        }

        GameManager.Instance.FilledEnergyGauge();

        _FILTER.fillAmount = 0f;
        _DOING = false;
    }
}
