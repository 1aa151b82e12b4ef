using UnityEngine;
using UnityEngine.UI;

public class WeaponCustom : MonoBehaviour {

	public Image		_IMAGE;
	public AnimationParams AnimationParams;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// When show is false the image is tinted black. When it is true, the existing colour is left
	/// as it is.
	/// </summary>
	public virtual void Initialize(LDBCustomWeapon ldbCustomWeapon, bool show){
		this._IMAGE.sprite = ldbCustomWeapon._IMAGE;
		if(!show) {
			this.SetShadow();
		}
	}

	public void SetShadow(){
		this._IMAGE.color = Color.black;
	}
}
