/*
 * Wraps Unity Ads. It initializes the service on Start, exposes itself through a static Instance
 * set on Awake, and shows rewarded or plain videos only when their placement is ready. Finishing a
 * rewarded video adds one experience to the AutoFire skill item, levels it up to a cap of 10,
 * posts the level and experience to the server, and grants the skill reward through GameManager. A
 * skipped or failed video grants nothing.
 */
using RewardAd;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    /// <summary>
    /// The last UnityAds object to run Awake becomes the shared instance.
    /// </summary>
    public static UnityAds Instance;

    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";
    private const string rewarded_video_id = "rewardedVideo";
    private const string video_id = "video";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void Initialize()
    {
        Advertisement.Initialize(android_game_id);
    }

    public void ShowRewardedAd()
    {
        // When the placement is not ready, the call does nothing: no ad, no callback and no
        // reward.
        if (Advertisement.IsReady(rewarded_video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
        }
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady(video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResultNormal };
            Advertisement.Show(video_id, options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                LDBSkill skill = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire];
                LDBSkillItem skillItem = skill.GetSkillItem();
                if (skillItem != null)
                {
                    skillItem._EXP++;
                    // The check is an exact match. For example, experience 4 of 5 becomes 5, the
                    // level rises and experience resets to 0. At level 10 the experience steps
                    // back, so it stays one short of full.
                    if (skillItem._EXP == skillItem._MAX_EXP)
                    {
                        if (skill._LEVEL + 1 <= 10)
                        {
                            skill._LEVEL++;
                            skillItem._EXP = 0;
                            // MyEvent handles this event by refreshing skill slot 5.
                            DoozyUI.UIManager.SendGameEvent("Skill_5_Refresh");
                        }
                        else
                        {
                            skillItem._EXP--;
                        }
                    }

                    // The sync is sent after every finished ad that has a skill item, even when
                    // the level did not change.
                    UPGRADESKILLEX data = new UPGRADESKILLEX();
                    data.level = skill._LEVEL;
                    data.exp = skillItem._EXP;

                    HttpProcess.Get().Request(data, "https://game-api.example:843/api", true);
                }

                // The reward is granted even when no skill item exists.
                GameManager.Instance.DoRewardSkill((int)SkillType.AutoFire);

                break;
            case ShowResult.Skipped:
                // Do not reward the user for skipping the ad.
                break;
            case ShowResult.Failed:
                break;
        }
    }

    private void HandleShowResultNormal(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                // Do not reward the user for skipping the ad.
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
