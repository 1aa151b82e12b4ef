/*
 * Shows one tank customization's body and gun-barrel sprites, and blacks both out as a silhouette
 * when the customization is not to be shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankCustom : MonoBehaviour
{
    public Image _BODY;
    public Image _GUNBARREL;

    public AnimationParams AnimationParams;
    public virtual void Initialize(LDBCustomTank ldbCustomTank, bool show)
    {
        _BODY.sprite = ldbCustomTank._BODY;
        _GUNBARREL.sprite = ldbCustomTank._GUNBARREL;

        if (!show)
        {
            SetShadow();
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only the tint changes and the sprites stay, so the tank reads as a black outline.
    /// </summary>
    public void SetShadow()
    {
        _BODY.color = Color.black;
        _GUNBARREL.color = Color.black;
    }
}
