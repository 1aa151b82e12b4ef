/*
 * Fills one list row: clones the given CannonBall into the _CANNONBALL slot, then shows its name
 * or, when show is false, shades it and shows the localized unopened label.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CannonBallItem : MonoBehaviour
{
	public Text _TXT_NAME;
	public GameObject _CANNONBALL;
    void Start()
    {

    }

    void Update()
    {
        
    }
	public void Initialize(string name, CannonBall cannonBall, bool show)
	{
		RectTransform rt = _CANNONBALL.GetComponent<RectTransform>();
		CannonBall cb = Instantiate<CannonBall>(cannonBall, rt);
		RectTransform cb_rt = cb.GetComponent<RectTransform>();
		// Puts the clone at the slot's pivot.
		cb_rt.localPosition = new Vector3(0, 0, 0);
		cb.Initialize(true);

		if(show == false)
		{
			cb.SetShadow();
			_TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
		}
		else
		{
			_TXT_NAME.text = name;
		}
		
	}
}
