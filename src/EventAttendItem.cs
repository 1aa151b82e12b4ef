/*
 * Shows one attendance reward row and sends its claim. Initialize copies the reward type and count
 * from the LDBEventAttend entry and sets the claimed marker and button. Claim records receipt in
 * LocalDB, posts a REWARDATTEND request, and swaps the button for the claimed marker.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EventAttendItem : MonoBehaviour
{
	public Text _TXT_TIMES;
	public Image _ITEM;
	public Text _TXT_COUNT;
	public GameObject _BTN;
	public GameObject _CLAIMEMD;

	private int	_count = 0;
	private int _type = 0;
	/// <summary>
	/// Guards only against repeat clicks on this instance; the claimed argument of Initialize sets
	/// the marker, not this flag.
	/// </summary>
	private bool _claimed = false;
    void Start()
    {

    }

    void Update()
    {
        
    }
	public void Initialize(int times, LDBEventAttend ldbEventAttend, bool claimed, bool showBtn)
	{
		_type = (int)ldbEventAttend._EVENTATTENDTYPE;
		_count = ldbEventAttend._COUNT;

		_TXT_TIMES.text = string.Format("{0}", times);
		_ITEM.sprite = ldbEventAttend._IMAGE;
		_TXT_COUNT.text = string.Format("{0}", _count);

		_CLAIMEMD.SetActive(claimed);
		_BTN.SetActive(showBtn);

	}
	public void Claim()
	{
		if(_claimed == true)
		{
			return ;
		}
		_claimed = true;

		LocalDB.Instance._EVENT_ATTEND_RECEIVE = 1;

		REWARDATTEND req = new REWARDATTEND();
		req.type = _type;
		req.count = _count;
		HttpProcess.Get().Request(req, "https://api.game.example:843/api", true);
        _BTN.SetActive(false);
		_CLAIMEMD.SetActive(true);
	}
}
