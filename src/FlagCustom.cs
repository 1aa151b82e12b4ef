using UnityEngine;
using UnityEngine.UI;

public class FlagCustom : MonoBehaviour
{
    public Image _BODY;
    public Image _FLAG;   
    
    public AnimationParams AnimationParams;

    /// <summary>
    /// With show false both parts turn black as a silhouette; show true leaves the colours as they
    /// were.
    /// </summary>
    public virtual void Initialize(LDBCustomFlag ldbCustomFlag, bool show)
    {
        _BODY.sprite = ldbCustomFlag._BODY;
        _FLAG.sprite = ldbCustomFlag._FLAG;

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

    public void SetShadow()
    {
        _BODY.color = Color.black;
        _FLAG.color = Color.black;
    }
}
