/*
 * Shows a reward board: ChangeBoard sets the sprite and the formatted count, plays "Drawing", then
 * waits one second and spawns chest prefabs under the board. Ready cancels a pending spawn and
 * returns the animator to "Idle".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CouponBoard : MonoBehaviour
{
    public Text _COUNT;
    public Image _ITEM;

    /// <summary>
    /// The pending delay coroutine, kept so Ready can stop it. It stays assigned after the
    /// coroutine finishes.
    /// </summary>
    IEnumerator coroutine;

    void Awake()
    {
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
    /// Call before reusing the board so that a delayed reward from an earlier ChangeBoard cannot
    /// spawn chests later.
    /// </summary>
    public void Ready()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }

        Animator anim = GetComponent<Animator>();
        anim.Play("Idle");
    }

    public void ChangeBoard(Sprite image, int type, int count)
    {
        // The format adds thousands separators, so 1234567 shows as "1,234,567" and 0 shows as
        // "0".
        _COUNT.text = string.Format("{0:#,##0}", count);
        _ITEM.sprite = image;

        Animator anim = GetComponent<Animator>();
        anim.Play("Drawing");

        // 보상을 지급한다.
        coroutine = Ready_CoolTime(type, count);
        // A second ChangeBoard before Ready replaces the stored reference, so only the newest
        // coroutine can then be stopped by Ready.
        StartCoroutine(coroutine);
    }

    private IEnumerator Ready_CoolTime(int type, int count)
    {
        yield return new WaitForSeconds(1.0f);

        // 보상 지급
        Reward(type, count);
    }

    private void Reward(int type, int count)
    {
        // A zero or negative count spawns nothing.
        if (count <= 0)
        {
            return;
        }
                
        RectTransform parent = GetComponent<RectTransform>();        

        for (int i = 0; i < count; i++)
        {   
            
            // The break fires when i reaches 11, so at most 11 chests appear: count 50 gives 11
            // and count 5 gives 5.
            if (i > 10)
            {
                break;
            }
            
            // The prefab is loaded from Resources on each pass. Only type Item.Gas gets the Gas
            // prefab; every other type gets Mineral.
            GameObject prefab = Resources.Load("Prefabs/Chest/Mineral") as GameObject;
            if (type == (int)Item.Gas)
            {
                prefab = Resources.Load("Prefabs/Chest/Gas") as GameObject;
            }
            Treasure treasure = Instantiate(prefab.GetComponent<Treasure>(), parent);

            RectTransform rect = treasure.GetComponent<RectTransform>();
            // The chest takes the parent's own localPosition value as its position relative to the
            // parent.
            rect.localPosition = parent.localPosition;
            treasure.Initialize(type);
        }
    }
}
