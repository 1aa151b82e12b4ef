using UnityEngine;
using UnityEngine.UI;

public class CountDownText : MonoBehaviour
{
    public Text _COUNT;
    
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void Destroy()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets the text, then restarts the "Count" state; the Animator must have states named "Count"
    /// and "Go".
    /// </summary>
    public void Count(string count)
    {
        _COUNT.text = string.Format("{0}", count);
        Animator anim = GetComponent<Animator>();
        anim.Play("Count");
    }

    public void Go(string go)
    {
        _COUNT.text = string.Format("{0}", go);
        Animator anim = GetComponent<Animator>();
        anim.Play("Go");
    }
}
