using DoozyUI;
using Lean.Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StatItem : MonoBehaviour
{
    public Text _LABEL;
    public Text _VALUE;

    // Use this for initialization
    public void Initialize(string label, string value)
    {
        _LABEL.text  = label;
        _VALUE.text = value;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
