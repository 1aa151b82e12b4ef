/*
 * Fills one medal row by copying the four given strings into its text fields and the sprite into
 * its image, with no formatting of its own.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedalItem : MonoBehaviour
{
	public Image _MEDAL;
	public Text _TXT_NAME;
	public Text _TXT_ATTR;
	public Text _TXT_VALUE;
	public Text _TXT_COUNT;

    void Start()
    {

    }

    void Update()
    {
        
	}
	public void Initialize(string name, string attr, string value, string count, Sprite sprite)
	{
		_TXT_NAME.text = name;
		_TXT_ATTR.text = attr;
		_TXT_VALUE.text = value;
		_TXT_COUNT.text = count;
		_MEDAL.sprite = sprite;
	}
}
