/*
 * Preview of one drone custom: copies its three sprites and, when show is false, tints them black.
 */
using UnityEngine;
using UnityEngine.UI;

public class DroneCustom : MonoBehaviour
{
    public Image _BODY;
    public Image _LEFTWING;
    public Image _RIGHTWING;   
    
    public AnimationParams AnimationParams;

    public virtual void Initialize(LDBCustomDrone ldbCustomDrone, bool show)
    {
        _BODY.sprite = ldbCustomDrone._BODY;
        _LEFTWING.sprite = ldbCustomDrone._LEFTWING;
        _RIGHTWING.sprite = ldbCustomDrone._RIGHTWING;

        if (show == false)
        {
            SetShadow();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Image color multiplies the sprite, so black hides all detail while keeping alpha. Nothing in
    /// this class restores the color.
    /// </summary>
    public void SetShadow()
    {
        _BODY.color = Color.black;
        _LEFTWING.color = Color.black;
        _RIGHTWING.color = Color.black;
    }
}
