/*
 * Shows one custom-bullet offer and buys it. Initialize with data stores the level requirement and
 * prices, then marks the row hidden, locked by bullet level, or buyable; the parameterless form
 * builds a coming-soon placeholder. Update keeps the label on hidden or locked rows and otherwise
 * re-checks affordability every half second. BuyCustom pays, bumps the local custom-bullet number,
 * posts a BUYCUSTOM request and reloads the parent PBBullet.
 */
using UnityEngine;
using UnityEngine.UI;
public class PbBulletItem : MonoBehaviour
{
	private float	_TIME = 0.0f;
	private float   _DELAY = 0.5f;

	private bool	_possible = false;
	private int	_mineral_cost;
	private int	_gas_cost;

	public Text _TXT_NAME;
	public Text _TXT_DESC;
	public Text _TXT_MINERAL;
	public GameObject _CUSTOM;
	public Image _BULLET;

	public Text _BTN_LABEL;
	public Image _BTN_FILTER;
	private bool _show;
    /// <summary>
    /// Starts true and is cleared only when Initialize gets a shown row whose required level is
    /// met, so every other row keeps the level or unopened label.
    /// </summary>
    private bool _lessthan = true;
	private int _require_level;
	private PBBullet _parent;

    void Start()
    {

    }

    void Update()
    {
		// Hidden and locked rows rewrite their label every frame and never reach the payment
		// check, so _possible stays false and BuyCustom does nothing for them.
		if(_show == false)
		{
			_BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
			return ;
		}
		if(_lessthan == true)
		{
			_BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-BulletLevel"), _require_level);
			return ;
		}
		
        Color filterColor = _BTN_FILTER.color;
		float delayTime = Time.time - _TIME;
		if(delayTime < 0.0f)
		{
			return ;
		}
		_TIME = Time.time + _DELAY;
		
		// This only checks whether the player can pay; the payment itself happens in BuyCustom.
		if(GameManager.Instance.PayableForGasAndMineral(_mineral_cost, _gas_cost))
		{
			_possible = true;
			filterColor.a = 0.0f;
		}
		else
		{
			_possible = false;
			filterColor.a = 0.5f;
		}
		_BTN_FILTER.color = filterColor;
	}
	public void Initialize()
	{	
		_show = false;
		_mineral_cost = 0;
		_gas_cost = 0;
		_CUSTOM.gameObject.SetActive(false);
		_TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
		_TXT_DESC.text = Lean.Localization.LeanLocalization.GetTranslationText("Comingsoon-item");

		_BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
		// The placeholder has zero costs, which #,##0 shows as 0.
		_TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);
	}
	public void Initialize(PBBullet parent, LDBCustomBullet ldbCustomBullet, bool show)
	{
		_parent = parent;
		_require_level = ldbCustomBullet._REQUIRE_LEVEL;
		_mineral_cost = ldbCustomBullet._PRICE_MINERAL;
		_gas_cost = ldbCustomBullet._PRICE_GAS;
		_show = show;
		_BULLET.sprite = ldbCustomBullet._BULLET.image.sprite;
		
		string itemName = Lean.Localization.LeanLocalization.GetTranslationText(ldbCustomBullet._NAME);
		string desc = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Bullet-Desc-Format"), ldbCustomBullet._ADDEDPERCENT._AP_SP);
		if(_show == false)
		{
			// A black tint hides the bullet sprite on an unopened row.
			_BULLET.color = Color.black;
			_TXT_NAME.text = Lean.Localization.LeanLocalization.GetTranslationText("Unopened-item");
			_TXT_DESC.text = string.Empty;
			_BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Unopened-item");
		}
		else
		{
			_TXT_NAME.text = itemName;
			_TXT_DESC.text = desc;

			// With a required level of 3 and a bullet level of 2, the row stays locked and shows
			// the level message for 3; at bullet level 3 or higher it shows Buy.
			if(_require_level <= LocalDB.Instance._BULLET_LEVEL)
			{
				_lessthan = false;
				_BTN_LABEL.text = Lean.Localization.LeanLocalization.GetTranslationText("Msg-Buy");
			}
			else
			{
				_BTN_LABEL.text = string.Format(Lean.Localization.LeanLocalization.GetTranslationText("Msg-Lessthan-BulletLevel"), _require_level);
			}
		}
		_TXT_MINERAL.text = string.Format("{0:#,##0}", _mineral_cost);

	}
	public void BuyCustom()
	{
		if(_show == false)
		{
			return;
		}
		if(_possible == true)
		{
			if(GameManager.Instance.PayForGasAndMineral(_mineral_cost, _gas_cost) == true)
			{
				// Cleared once paid, so a repeated click returns early; a failed payment
				// leaves the row buyable.
				_show = false;
				LocalDB.Instance._BULLET._NO_CUSTOM += 1;
				BUYCUSTOM req = new BUYCUSTOM();
				req.custom_type = (int)CustomType.Bullet;
				// Sends the already incremented number, so a local count of 4 becomes 5 and the
				// request carries 5.
				req.no_custom = LocalDB.Instance._BULLET._NO_CUSTOM;
				req.mineral = _mineral_cost;
				req.gas = _gas_cost;
				
				HttpProcess.Get().Request(req, "https://api.game.example:843/api", true);
				_parent.Reload();
			}
		}
	}
}
