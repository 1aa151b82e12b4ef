/*
 * Shows intro progress as a fill bar, a percentage label and a step caption. These are updated
 * through three Delegation events that Initialize subscribes, and Initialize also writes the app
 * version label.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroProgress : MonoBehaviour
{
    public Image Progress;
    public Text Percentage;
    public Text StepText;
    public Text Version;

    private int value = 0;

    public void Initialize()
    {
        Delegation.Get().OnIntroStep += OnIntroStep;
        Delegation.Get().OnIntroProgress += OnIntroProgress;
        Delegation.Get().OnIntroProgressReset += OnIntroProgressReset;

		Version.text = string.Format ("Ver.{0}",Application.version);
    }

    public void OnIntroStep(string step)
    {
        // Each UI reference is null-checked, so a display missing some of them still updates the
        // others.
        if (StepText != null)
        {
            StepText.text = step;
        }
    }

    public void OnIntroProgress(float progress)
    {
        if (Progress != null)
        {
            Progress.fillAmount = progress;
        }
        // Truncated to a whole percent: 0.4f gives 40, and 0.999f gives 99, not 100.
        value = (int)(progress * 100);
        if (Percentage != null)
        {
            Percentage.text = string.Format("{0}%", value);
        }
    }

    public void OnIntroProgressReset()
    {
        if (StepText != null)
        {
            StepText.text = string.Empty;
        }
        if (Progress != null)
        {
            Progress.fillAmount = 0f;
        }
        value = 0;
        if (Percentage != null)
        {
            Percentage.text = string.Format("{0}%", value);
        }
    }
}
