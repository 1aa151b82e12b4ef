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
		Grenade cb = Instantiate<Grenade>(grenade, rt);
		RectTransform gp = cb.GetComponent<RectTransform>();
		gp.localPosition = new Vector3(0, 0, 0);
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
