/*
 * Coupon entry: EnterCoupon sends the typed code through HttpProcess, and the reply arrives
 * through Delegation's OnENTERCOUPON event. The handler clears the field and shows a translated
 * result. A gas reward also shows the board and adds the gas.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class EventCoupon : MonoBehaviour
{
    public InputField _IF;
    public Text _IF_PH;
    public Sprite _GAS_SPRITE;

    public CouponBoard _COUPONBOARD;

    /// <summary>
    /// Subscribes here and unsubscribes in OnDestroy so that replies arriving after destruction are
    /// not delivered to this object.
    /// </summary>
    void Awake()
    {
        Delegation.Get().OnENTERCOUPON += OnENTERCOUPON;
    }

    void OnDestroy()
    {
        Delegation.Get().OnENTERCOUPON -= OnENTERCOUPON;
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void EnterCoupon()
    {
        // Only exactly empty text is skipped; whitespace is sent as typed.
        if (!_IF.text.Equals(string.Empty))
        {
            ENTERCOUPON request = new ENTERCOUPON();
            request.ccode = _IF.text;
            HttpProcess.Get().Request(request, "https://api.game.example:843/api", true);
        }
    }

    private void OnENTERCOUPON(ENTERCOUPON tr)
    {
        // Any reason other than these three changes nothing, and the typed code stays in the
        // field.
        switch (tr.reason)
        {
            case (int)ResultCode.Result_EnterCoupon.Complete:
                _IF.text = string.Empty;
                _IF_PH.text = LeanLocalization.GetTranslationText("CouponComplete");

                // Only the reward string "GAS" runs the board and adds gas; any other reward only
                // clears the field and shows the message. Local gas rises at once, while the
                // board's chests appear one second later.
                if (tr.reward_item.Equals("GAS"))
                {
                    _COUPONBOARD.ChangeBoard(_GAS_SPRITE, (int)Item.Gas, tr.reward_count);

                    GameManager.Instance.IncreaseGas(tr.reward_count);
                    DoozyUI.UIManager.SendGameEvent("RefreshAsset");
                }
                break;

            case (int)ResultCode.Result_EnterCoupon.CouponNotFound:
                _IF.text = string.Empty;
                _IF_PH.text = LeanLocalization.GetTranslationText("CouponNotFound");
                break;

            case (int)ResultCode.Result_EnterCoupon.CouponUsed:
                _IF.text = string.Empty;
                _IF_PH.text = LeanLocalization.GetTranslationText("CouponUsed");
                break;
        }
    }
}
