/*
 * Owns the arena leaderboard rows. Populate clones the RankArenaItem prefab under this object and
 * records it, and Clear destroys every recorded row, so calling Populate without Clear appends to
 * the rows already shown.
 */
using DoozyUI;
using Lean.Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankArenaList : MonoBehaviour
{
    public RankArenaItem prefab;
    public ScrollRect myScrollRect;

    [HideInInspector]
    public List<RankArenaItem> ListItems = new List<RankArenaItem>();

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Clear()
    {
        for (int i = 0; i < ListItems.Count; ++i)
        {
            var item = ListItems[i];
            Destroy(item.gameObject);
        }
        // Emptying the list after the loop drops the destroyed rows, so a later Clear does not
        // destroy them again.
        ListItems.RemoveRange(0, ListItems.Count);
    }

    public void Populate(string rank, string name, int level, int arena_win, int arena_lose, int score, bool self = false)
    {
        var item = Instantiate(prefab, transform);
        item.Initialize(rank, name, level, arena_win, arena_lose, score, self);
        ListItems.Add(item);
    }
}
