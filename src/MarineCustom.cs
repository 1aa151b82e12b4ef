/*
 * Fills a seven-part marine portrait from an LDBCustomMarine record: hair, body and both arm
 * sprites come from the record, head, face and weapon keep the sprites set on their components,
 * and SetShadow blacks out every part when show is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarineCustom : MonoBehaviour
{
    public Image _HAIR, _HEAD, _FACE, _BODY, _LEFTARM, _RIGHTARM, _WEAPON;

    public AnimationParams AnimationParams;

    public virtual void Initialize(LDBCustomMarine ldbCustomMarine, bool show)
    {
        _HAIR.sprite = ldbCustomMarine._HAIR;
        _BODY.sprite = ldbCustomMarine._BODY;
        _LEFTARM.sprite = ldbCustomMarine._LEFTARM;
        _RIGHTARM.sprite = ldbCustomMarine._RIGHTARM;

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
    /// Tinting keeps the sprite shapes visible as a silhouette; nothing here restores the colour.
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
    }
}
