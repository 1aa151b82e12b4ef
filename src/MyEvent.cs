/*
 * Handles string-keyed game events that settle pending resource changes, refresh the rank display
 * and refresh skill slots, and it applies server asset replies to the local store. Settling reads
 * each pending counter in LocalDB and zeroes it at once. It then folds the gains and spends into
 * the totals and the analysis statistics and updates the on-screen resource labels. A request goes
 * to the server only when some gain or activity counter is positive. Server replies arrive through
 * the Delegation OnREFRESHASSET event subscribed in Awake. Each case reaches scene objects through
 * the GameManager or ArenaManager singleton, so the matching manager must exist when the event
 * fires.
 */
using RewardAd;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyEvent : MonoBehaviour
{
    private void Awake()
    {
        // From here on, server asset replies are routed to OnREFRESHASSET. The object survives
        // scene loads, so a scene change does not drop this subscription.
        Delegation.Get().OnREFRESHASSET += OnREFRESHASSET;

        DontDestroyOnLoad(gameObject);
    }

    public void OnMyEvent(string value)
    {
        switch (value)
        {
            // Each pending counter is copied and reset to zero before it is used, so a later
            // refresh never applies the same amounts a second time.
            case "RefreshAsset":
                long mineral_inst = LocalDB.Instance._MINERAL_INST;
                LocalDB.Instance._MINERAL_INST = 0;
                long gas_inst = LocalDB.Instance._GAS_INST;
                LocalDB.Instance._GAS_INST = 0;
                long magazine_inst = LocalDB.Instance._MAGAZINE_INST;
                LocalDB.Instance._MAGAZINE_INST = 0;

                long mineral_pay = LocalDB.Instance._MINERAL_PAY;
                LocalDB.Instance._MINERAL_PAY = 0;
                long gas_pay = LocalDB.Instance._GAS_PAY;
                LocalDB.Instance._GAS_PAY = 0;
                long magazine_pay = LocalDB.Instance._MAGAZINE_PAY;
                LocalDB.Instance._MAGAZINE_PAY = 0;

                long touch_inst = LocalDB.Instance._TOUCH_INST;
                LocalDB.Instance._TOUCH_INST = 0;
                long touch_reload_inst = LocalDB.Instance._TOUCH_RELOAD_INST;
                LocalDB.Instance._TOUCH_RELOAD_INST = 0;
                long damage_inst = LocalDB.Instance._DAMAGE_INST;
                LocalDB.Instance._DAMAGE_INST = 0;

                // The net change per resource is gains minus spends. For example, 30 minerals
                // gained and 10 paid move _MINERAL from 100 to 120.
                LocalDB.Instance._MINERAL += mineral_inst;
                LocalDB.Instance._GAS += gas_inst;
                LocalDB.Instance._MAGAZINE += magazine_inst;

                LocalDB.Instance._MINERAL -= mineral_pay;
                LocalDB.Instance._GAS -= gas_pay;
                LocalDB.Instance._MAGAZINE -= magazine_pay;

                // The analysis statistics accumulate the same batch, with earnings and spends kept
                // as separate running totals rather than netted.
                LocalDB.Instance._ANALYSIS._TOUCH += touch_inst;
                LocalDB.Instance._ANALYSIS._TOUCH_RELOAD += touch_reload_inst;
                LocalDB.Instance._ANALYSIS._DAMAGE += damage_inst;

                LocalDB.Instance._ANALYSIS._MINERAL_EARN += mineral_inst;
                LocalDB.Instance._ANALYSIS._GAS_EARN += gas_inst;
                LocalDB.Instance._ANALYSIS._MAGAZINE_EARN += magazine_inst;

                LocalDB.Instance._ANALYSIS._MINERAL_SPEND += mineral_pay;
                LocalDB.Instance._ANALYSIS._GAS_SPEND += gas_pay;
                LocalDB.Instance._ANALYSIS._MAGAZINE_SPEND += magazine_pay;

                // The "#,##0" format adds group separators and no decimals, so 1234567 shows as
                // "1,234,567".
                GameManager.Instance._MINERAL.text = string.Format("{0:#,##0}", LocalDB.Instance._MINERAL);
                GameManager.Instance._GAS.text = string.Format("{0:#,##0}", LocalDB.Instance._GAS);
                GameManager.Instance._MAGAZINE.text = string.Format("{0:#,##0}", LocalDB.Instance._MAGAZINE);

                // Only gains and activity counters trigger a request. A batch that holds only
                // spends changes the local totals but sends nothing, and the request carries no
                // spend fields.
                if (mineral_inst > 0 || gas_inst > 0 || magazine_inst > 0 || touch_inst > 0 || touch_reload_inst > 0 || damage_inst > 0)
                {
                    REFRESHASSET data = new REFRESHASSET();
                    data.mineral = mineral_inst;
                    data.gas = gas_inst;
                    data.magazine = magazine_inst;
                    data.damage = damage_inst;
                    data.touch = touch_inst;
                    data.touch_reload = touch_reload_inst;

                    HttpProcess.Get().Request(data, "https://game-api.example:843/api", true);
                }
                break;
            // Uses the same settlement steps as RefreshAsset but writes the results to
            // ArenaManager's labels instead of GameManager's.
            case "RefreshAssetArena":
                long mineral_inst_arena = LocalDB.Instance._MINERAL_INST;
                LocalDB.Instance._MINERAL_INST = 0;
                long gas_inst_arena = LocalDB.Instance._GAS_INST;
                LocalDB.Instance._GAS_INST = 0;
                long magazine_inst_arena = LocalDB.Instance._MAGAZINE_INST;
                LocalDB.Instance._MAGAZINE_INST = 0;

                long mineral_pay_arena = LocalDB.Instance._MINERAL_PAY;
                LocalDB.Instance._MINERAL_PAY = 0;
                long gas_pay_arena = LocalDB.Instance._GAS_PAY;
                LocalDB.Instance._GAS_PAY = 0;
                long magazine_pay_arena = LocalDB.Instance._MAGAZINE_PAY;
                LocalDB.Instance._MAGAZINE_PAY = 0;

                long touch_inst_arena = LocalDB.Instance._TOUCH_INST;
                LocalDB.Instance._TOUCH_INST = 0;
                long touch_reload_inst_arena = LocalDB.Instance._TOUCH_RELOAD_INST;
                LocalDB.Instance._TOUCH_RELOAD_INST = 0;
                long damage_inst_arena = LocalDB.Instance._DAMAGE_INST;
                LocalDB.Instance._DAMAGE_INST = 0;

                LocalDB.Instance._MINERAL += mineral_inst_arena;
                LocalDB.Instance._GAS += gas_inst_arena;
                LocalDB.Instance._MAGAZINE += magazine_inst_arena;

                LocalDB.Instance._MINERAL -= mineral_pay_arena;
                LocalDB.Instance._GAS -= gas_pay_arena;
                LocalDB.Instance._MAGAZINE -= magazine_pay_arena;

                LocalDB.Instance._ANALYSIS._TOUCH += touch_inst_arena;
                LocalDB.Instance._ANALYSIS._TOUCH_RELOAD += touch_reload_inst_arena;
                LocalDB.Instance._ANALYSIS._DAMAGE += damage_inst_arena;

                LocalDB.Instance._ANALYSIS._MINERAL_EARN += mineral_inst_arena;
                LocalDB.Instance._ANALYSIS._GAS_EARN += gas_inst_arena;
                LocalDB.Instance._ANALYSIS._MAGAZINE_EARN += magazine_inst_arena;

                LocalDB.Instance._ANALYSIS._MINERAL_SPEND += mineral_pay_arena;
                LocalDB.Instance._ANALYSIS._GAS_SPEND += gas_pay_arena;
                LocalDB.Instance._ANALYSIS._MAGAZINE_SPEND += magazine_pay_arena;

                ArenaManager.Instance._GAS.text = string.Format("{0:#,##0}", LocalDB.Instance._GAS);
                ArenaManager.Instance._MAGAZINE.text = string.Format("{0:#,##0}", LocalDB.Instance._MAGAZINE);

                if (mineral_inst_arena > 0 || gas_inst_arena > 0 || magazine_inst_arena > 0 || touch_inst_arena > 0 || touch_reload_inst_arena > 0 || damage_inst_arena > 0)
                {
                    REFRESHASSET data = new REFRESHASSET();
                    data.mineral = mineral_inst_arena;
                    data.gas = gas_inst_arena;
                    data.magazine = magazine_inst_arena;
                    data.damage = damage_inst_arena;
                    data.touch = touch_inst_arena;
                    data.touch_reload = touch_reload_inst_arena;

                    HttpProcess.Get().Request(data, "https://game-api.example:843/api", true);
                }
                break;
            case "RefreshRank":
                // GlobalVariables.GetBorGrade maps the stored score to a grade id, and the player
                // object then redraws its rank from that id.
                int id = GlobalVariables.GetBorGrade(LocalDB.Instance._SCORE);
                GameManager.Instance._PLAYER.RefreshRank(id);
                break;
            // Each key refreshes one fixed slot of GameManager's skill array, so these keys need
            // the array to hold at least six entries. UnityAds sends "Skill_5_Refresh" after an
            // AutoFire level-up.
            case "Skill_0_Refresh":
                GameManager.Instance._SKILLS[0].Refresh();
                break;
            case "Skill_1_Refresh":
                GameManager.Instance._SKILLS[1].Refresh();
                break;
            case "Skill_2_Refresh":
                GameManager.Instance._SKILLS[2].Refresh();
                break;
            case "Skill_3_Refresh":
                GameManager.Instance._SKILLS[3].Refresh();
                break;
            case "Skill_4_Refresh":
                GameManager.Instance._SKILLS[4].Refresh();
                break;
            case "Skill_5_Refresh":
                GameManager.Instance._SKILLS[5].Refresh();
                break;
        }
    }

    /// <summary>
    /// The unread mail count is copied on its own before REFRESHASSETtoLocalDB applies the rest of
    /// the reply.
    /// </summary>
    void OnREFRESHASSET(REFRESHASSET tr)
    {
        LocalDB.Instance._UNREAD_MAIL_COUNT = tr.unread_mail_count;
        LocalDB.Instance.REFRESHASSETtoLocalDB(tr);
    }

    /// <summary>
    /// Steps a value from 0 toward target over 0.5 seconds, one step per frame, and truncates it to
    /// a whole number each time. For example, at timer 0.25 with target 100 the value is 50.
    /// </summary>
    IEnumerator CountTo(int target)
    {
        float duration = 0.5f;

        float score = 0;
        float start = 0;
        for (float timer = 0; timer < duration; timer += Time.deltaTime)
        {
            float progress = timer / duration;
            score = (int)Mathf.Lerp(start, target, progress);
            yield return null;
        }
    }
}
