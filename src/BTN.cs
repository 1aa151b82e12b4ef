/*
 * Holds a scroll view's content RectTransform and snaps it back to the origin on request.
 */
using UnityEngine;

public class BTN : MonoBehaviour
{
    public RectTransform                _CONTENT;

	void Start()
	{
		
	}
	
	void Update()
	{
		
	}

    // 스크롤 위치 초기화
    public void ScrollInitialize()
    {
        _CONTENT.localPosition = new Vector3(0f, 0f, 0f);
    }
}
