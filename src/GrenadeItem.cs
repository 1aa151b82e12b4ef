/*
 * Fills one grenade row: clones the given Grenade into the _GRENADE slot, then shows its name or,
 * when show is false, shades it and shows the localized unopened label.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GrenadeItem : MonoBehaviour
{
	public Text _TXT_NAME;
	public GameObject _GRENADE;
    void Start()
    {

    }

    void Update()
    {
        
    }
	public void Initialize(string name, Grenade grenade, bool show)
	{
		RectTransform rt = _GRENADE.GetComponent<RectTransform>();
		Grenade gr = Instantiate<Grenade>(grenade, rt);
		RectTransform gr_rt = gr.GetComponent<RectTransform>();
		// Puts the clone at the slot's pivot.
		gr_rt.localPosition = new Vector3(0, 0, 0);
		gr.Initialize(true);

		if(show == false)
		{
			gr.SetShadow();
			_TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
		}
		else
		{
			_TXT_NAME.text = name;
		}
		
	}
}
