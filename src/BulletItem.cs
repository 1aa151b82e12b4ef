/*
 * Builds one row of a bullet catalogue. Initialize copies the given bullet into the centre of the
 * _BULLET slot and labels the row with its name. When show is false, the bullet is shaded and the
 * row shows the localized Unopened-item text instead.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class BulletItem : MonoBehaviour
{
	public Text _TXT_NAME;
	public GameObject _BULLET;

	public void Initialize(string name, Bullet bullet, bool show)
	{
		// 추가적으로 쏠수있는 탄환
		RectTransform rt = _BULLET.GetComponent<RectTransform>();
		Bullet waiting = Instantiate(bullet, rt);
		RectTransform w_rt = waiting.GetComponent<RectTransform>();
		w_rt.localPosition = new Vector3(0, 0, 0);
		waiting.Initialize();

		// Only the hidden case shades the bullet; a shown bullet keeps its normal look.
		if(show == false)
		{
			waiting.SetShadow();

			_TXT_NAME.text = LeanLocalization.GetTranslationText("Unopened-item");
		}
		else
		{
			_TXT_NAME.text = name;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
