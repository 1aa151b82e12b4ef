using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no fields or logic.
/// </summary>
public class Medal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
