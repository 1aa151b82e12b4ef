/*
 * Shows the drone and keeps its stats in LocalDB current. Initialize applies the sprites and
 * recomputes stats unless shadow is true, and sets bMoving when has_drone is true. Start reads
 * bMoving once, so Initialize must run before Start for the looping flight path to begin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Drone : MonoBehaviour
{
    public Image _BODY;
    public Image _LEFTWING;
    public Image _RIGHTWING;

    /// <summary>
    /// Read only in Start, so setting it after Start has run starts no movement.
    /// </summary>
    bool bMoving = false;

    public void Initialize(bool shadow, bool has_drone)
    {
        if (shadow == false)
        {
            ChangeCustom();
            ComputeStat();
        }

        if (has_drone == true)
        {
            bMoving = true;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if (bMoving == true)
        {
            // The first and last points are equal, so each lap ends where it began.
            Vector3[] wayPoints =
            {
                new Vector3(-6.7f,116,0),
                new Vector3(568,202,0),
                new Vector3(266,249,0),
                new Vector3(336,49,0),
                new Vector3(-6.7f,116,0),
            };
            // Uses DOTween: each lap takes 5 seconds on a smooth CatmullRom curve with path
            // resolution 10. SetLookAt(0.001f) faces the path just ahead, and SetLoops(-1) repeats
            // forever.
            transform.DOLocalPath(wayPoints, 5.0f, PathType.CatmullRom, PathMode.Ignore, 10).SetOptions(false).SetLookAt(0.001f).SetLoops(-1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCustom()
    {
        // The custom table is indexed by the drone's current _NO_CUSTOM; a number outside the
        // table throws.
        LDBCustomDrone customDrone = LocalDB.Instance._DRONECUSTOMS[LocalDB.Instance._DRONE._NO_CUSTOM];
        _BODY.sprite = customDrone._BODY;
        _LEFTWING.sprite = customDrone._LEFTWING;
        _RIGHTWING.sprite = customDrone._RIGHTWING;
    }

    /// <summary>
    /// The order is reset, then accumulate the selected custom's bonuses, then compute. Skipping
    /// the reset would stack the bonuses of a previous custom on top of the new one.
    /// </summary>
    public void ComputeStat()
    {
        LocalDB.Instance._DRONE.ResetAddedValue();

        LDBCustomDrone customDrone = LocalDB.Instance._DRONECUSTOMS[LocalDB.Instance._DRONE._NO_CUSTOM];
        LocalDB.Instance._DRONE.Accumulation(customDrone._ADDEDVALUE, customDrone._ADDEDPERCENT);
        LocalDB.Instance._DRONE.ComputeAddedValue();
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
