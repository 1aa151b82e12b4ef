/*
 * Shows one drawn medal and pays its reward. ChangeBoard sets the translated name and image, plays
 * "Drawing" and starts a one-second coroutine that spawns chest effects and credits minerals or
 * gas through GameManager. Ready cancels that pending coroutine and puts the Animator back to
 * "Idle", and MedalLottery calls it before every draw.
 */
using Lean.Localization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MedalBoard : MonoBehaviour
{
    public Text _NAME;
    public Image _MEDAL;

    /// <summary>
    /// Holds the pending Ready_CoolTime so Ready can stop it; it is not cleared after the reward
    /// runs.
    /// </summary>
    IEnumerator coroutine = null;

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
    /// If this runs within the one-second wait after ChangeBoard, that board's chests and currency
    /// are never given.
    /// </summary>
    public void Ready()
    {
        if (coroutine != null)
            StopCoroutine(coroutine);

        Animator animator;
        animator = GetComponent<Animator>();

        animator.Play("Idle");
    }

    public void ChangeBoard(string name, Sprite image, int type, int count)
    {
        _NAME.text = LeanLocalization.GetTranslationText(name);
        _MEDAL.sprite = image;

        Animator animator;
        animator = GetComponent<Animator>();

        animator.Play("Drawing");

        coroutine = Ready_CoolTime(type, count);
        StartCoroutine(coroutine);
    }

    /// <summary>
    /// The reward arrives one second after ChangeBoard started the drawing animation.
    /// </summary>
    IEnumerator Ready_CoolTime(int type, int count)
    {
        yield return new WaitForSeconds(1f);

        Reward(type, count);
    }

    /// <summary>
    /// A count of zero or less gives nothing, which is how a medal already at its cap is shown
    /// without reward.
    /// </summary>
    void Reward(int type, int count)
    {
        if (count <= 0)
            return;

        RectTransform rectTransform = GetComponent<RectTransform>();

        for (int i = 0; i < count; i++)
        {
            // Caps the effect at eleven chests (i from 0 to 10) while the full count is still
            // credited below; for a count of 1000, eleven Treasure objects spawn and 1000 is
            // added.
            if (i > 10)
                break;

            GameObject prefab = default;

            // Mineral is the default prefab, so any type other than Gas spawns mineral chests.
            prefab = Resources.Load("Prefabs/Chest/Mineral") as GameObject;

            if (type == (int)Item.Gas)
            {
                prefab = Resources.Load("Prefabs/Chest/Gas") as GameObject;
            }

            // Each chest is parented under this board and placed at the board's own localPosition
            // before being told its type.
            Treasure treasure = Instantiate(prefab.GetComponent<Treasure>(), rectTransform);
            RectTransform rectTransformRew = treasure.GetComponent<RectTransform>();
            rectTransformRew.localPosition = rectTransform.localPosition;

            treasure.Initialize(type);
        }

        // Types other than Mineral and Gas credit nothing.
        switch (type)
        {
            case (int)Item.Mineral:
                GameManager.Instance.IncreaseMineral(count);
                break;
            case (int)Item.Gas:
                GameManager.Instance.IncreaseGas(count);
                break;
        }
    }
}
