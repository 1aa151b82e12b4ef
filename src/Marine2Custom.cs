/*
 * Fills the Image parts of a marine portrait from an LDBCustomMarine2 record and, when show is
 * false, paints all eight parts black so the portrait reads as a silhouette. Only hair, body, left
 * arm and both right arm sprites come from the record; head, face and weapon keep the sprites
 * already set on their components.
 */
using UnityEngine;
using UnityEngine.UI;

public class Marine2Custom : MonoBehaviour
{
    public Image _HAIR, _HEAD, _FACE, _BODY, _LEFTARM, _RIGHTARM, _RIGHTARM1, _WEAPON;

    public AnimationParams AnimationParams;

    public virtual void Initialize(LDBCustomMarine2 ldbCustomMarine2, bool show)
    {
        _HAIR.sprite = ldbCustomMarine2._HAIR;
        _BODY.sprite = ldbCustomMarine2._BODY;
        _LEFTARM.sprite = ldbCustomMarine2._LEFTARM;
        _RIGHTARM.sprite = ldbCustomMarine2._RIGHTARM;
        _RIGHTARM1.sprite = ldbCustomMarine2._RIGHTARM1;

        if (!show)
            SetShadow();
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
    /// Only colour changes here, so each part keeps its sprite shape; no method in this class sets
    /// the colour back.
    /// </summary>
    public void SetShadow()
    {
        // 모조리 까맣게
        _HAIR.color = Color.black;
        _HEAD.color = Color.black;
        _FACE.color = Color.black;
        _BODY.color = Color.black;
        _LEFTARM.color = Color.black;
        _RIGHTARM.color = Color.black;
        _WEAPON.color = Color.black;
        _RIGHTARM1.color = Color.black;
    }
}
