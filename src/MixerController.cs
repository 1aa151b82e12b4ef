/*
 * Links two sliders to exposed parameters of an AudioMixer and keeps them across sessions in
 * PlayerPrefs. Start restores the sliders from saved values, or 0 when none is saved; the Set
 * methods write slider values into the mixer; OnDisable reads the mixer back and saves it.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class MixerController : MonoBehaviour
{
    public AudioMixer audioMixer;
    [Space(10f)]
    public Slider musicSlider;
    public Slider sfxSlider;

    void Start()
    {
        musicSlider.value = 0;
        if (PlayerPrefs.HasKey("musicVolume"))
        {
            musicSlider.value = PlayerPrefs.GetFloat("musicVolume");
        }

        sfxSlider.value = 0;
        if (PlayerPrefs.HasKey("sfxVolume"))
        {
            sfxSlider.value = PlayerPrefs.GetFloat("sfxVolume");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetMusicVolume(float volume)
    {
        audioMixer.SetFloat("musicVolume", volume);
    }

    public void SetSfxVolume(float volume)
    {
        audioMixer.SetFloat("sfxVolume", volume);
    }
	
	void OnDisable()
    {
		// What gets saved is the mixer's current value, not the slider's, so a slider change only
		// persists if it reached the mixer through the Set methods.
		float musicVolume = 0;
        float sfxVolume = 0;

		audioMixer.GetFloat("musicVolume", out musicVolume);
        audioMixer.GetFloat("sfxVolume", out sfxVolume);

		PlayerPrefs.SetFloat("musicVolume", musicVolume);
        PlayerPrefs.SetFloat("sfxVolume", sfxVolume);
        // Writes the preferences to disk now rather than waiting for the application to quit.
        PlayerPrefs.Save();
    }
}
