using UnityEngine;

/// <summary>
/// The reload shown while the magazine is empty. It counts its time down each frame, taps take
/// time off it, and when it runs out it tells GameManager (which refills the magazine) and goes.
/// </summary>
public class Reload : MonoBehaviour
{
    // Seconds each tap takes off the reload; the prefab may set it.
    public float _DEDUCT = 0.1f;

    private float _REMAIN;
    private bool _DONE;

    /// <summary>
    /// Starts a reload of the given seconds. Without it the reload ends on its first frame.
    /// </summary>
    public void Initialize(float seconds)
    {
        _REMAIN = seconds;
    }

    /// <summary>
    /// A tap during the reload shortens it.
    /// </summary>
    public void DeductCooltime()
    {
        _REMAIN -= _DEDUCT;
    }

    void Update()
    {
        if (_DONE)
            return;

        _REMAIN -= Time.deltaTime;

        // Completes once only, although Destroy waits for the end of the frame.
        if (_REMAIN <= 0f)
        {
            _DONE = true;
            GameManager.Instance.ReloadComplete();
            Destroy(gameObject);
        }
    }
}
