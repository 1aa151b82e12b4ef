/*
 * Fills a MedalList with one row per non-null gold medal in LocalDB, and Release clears it. Rows
 * hold the translated name and acquisition text, a translated template filled with _ACQ_VALUE, the
 * owned count over the gold cap, and the image.
 */
using Lean.Localization;
using UnityEngine;

public class MedalGold : MonoBehaviour
{
    public MedalList _MEDALLIST;

    public void Initialize()
    {
        for (int i = 0; i < LocalDB.Instance._MEDAL_GOLD.Length; i++)
        {
            LDBMedal ldbMedal = LocalDB.Instance._MEDAL_GOLD[i];

            if (ldbMedal != null)
            {

                string name = LeanLocalization.GetTranslationText(ldbMedal._NAME);
                string description1 = LeanLocalization.GetTranslationText(ldbMedal._NAME + "-Acq");
                // The "-Acq-Value" translation is a format string; {0} in it becomes the medal's
                // acquisition value.
                string description2 = string.Format(LeanLocalization.GetTranslationText(ldbMedal._NAME + "-Acq-Value"), ldbMedal._ACQ_VALUE);
                // Green owned count against the gold cap, for example "1 / 5" for one owned out of
                // five.
                string description3 = string.Format("<color=\"#00FF00\">{0}</color> / {1}", ldbMedal._HAVE_COUNT, LocalDB.Instance._MEDAL_GOLD_MAXCOUNT);
                Sprite image = ldbMedal._IMAGE;

                _MEDALLIST.Populate(name, description1, description2, description3, image);
            }
        }
    }

    public void Release()
    {
        _MEDALLIST.Clear();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
