/*
 * Drives the grenade-throwing second marine. It takes appearance, grenade prefab and stats from
 * LocalDB._MARINE2 and LocalDB._GRENADE, and once SetAutoAttack runs, Update throws a grenade each
 * time the delay elapses. Stats live on the shared LocalDB._MARINE2 record, which both the delay
 * and every grenade read.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DoozyUI;
using UnityEngine.Purchasing;
using Stores;

public class Marine2 : MonoBehaviour {

  private bool _AUTO_ATTACK = false;
  private float _ATTACKTIME;
  private float _ATTACK_DELAY = 5.0f;

  public Image _HAIR;
  public Image _BODY;
  public Image _LEFTARM;
  public Image _RIGHTARM;
  public Image _RIGHTARM1;
  public Image _WEAPON;
  [HideInInspector] public Grenade _GRENADE;
  public AnimationParams AnimationParams;

  // Use this for initialization
  void Start () {
  }
  
  // Update is called once per frame
  void Update () {
    if(_AUTO_ATTACK) {
      var diff = Time.time - _ATTACKTIME;
      if(diff < 0) {
        return;
      }
      // Rescheduled from now, so a late frame never throws twice.
      _ATTACKTIME = UnityEngine.Time.time + _ATTACK_DELAY;
      Attack();
    }
  }

  /// <summary>
  /// A shadow skips appearance, grenade and stat setup; has_marine alone decides whether it throws.
  /// </summary>
  public void Initialize(bool shadow, bool has_marine) {
    if(!shadow) {
      ChangeCustom( );
      ChangeGrenade( );
      ComputeStat( );
    }
    if(has_marine) {
      SetAutoAttack( );
    }
  }

  public void SetAutoAttack() {
    _AUTO_ATTACK = true;
    // The delay is base minus added attack speed, for example 4 - 1 = 3 seconds; the first throw
    // waits one full delay.
    _ATTACK_DELAY = LocalDB.Instance._MARINE2._STATVALUE._AS - LocalDB.Instance._MARINE2._STATVALUE._C_AS;
    _ATTACKTIME = UnityEngine.Time.time + _ATTACK_DELAY;
  }

  public void ChangeWeapon() {
  }

  public void ChangeGrenade() {
    var cg = LocalDB.Instance._GRENADECUSTOMS[ LocalDB.Instance._GRENADE._NO_CUSTOM ];
    _WEAPON.sprite = cg._WEAPON;
    _GRENADE = cg._GRENADE;
  }

  public void ChangeCustom() {
    var cc = LocalDB.Instance._MARINE2CUSTOMS[LocalDB.Instance._MARINE2._NO_CUSTOM];
    _HAIR.sprite = cc._HAIR;
    _BODY.sprite = cc._BODY;
    _LEFTARM.sprite = cc._LEFTARM;
    _RIGHTARM.sprite = cc._RIGHTARM;
    _RIGHTARM1.sprite = cc._RIGHTARM1;
  }

  /// <summary>
  /// Resets, adds the costume and then the grenade bonuses, computing the grenade's own bonuses
  /// first, then totals them.
  /// </summary>
  public void ComputeStat() {
    LocalDB.Instance._MARINE2.ResetAddedValue();
    var customMarine2 = LocalDB.Instance._MARINE2CUSTOMS[LocalDB.Instance._MARINE2._NO_CUSTOM];
    LocalDB.Instance._MARINE2.Accumulation(customMarine2._ADDEDVALUE, customMarine2._ADDEDPERCENT);
    
    var ldbgrenade = LocalDB.Instance._GRENADE;
    ldbgrenade.ComputeStat();
    LocalDB.Instance._MARINE2.Accumulation(ldbgrenade._ADDEDVALUE, ldbgrenade._ADDEDPERCENT);

    LocalDB.Instance._MARINE2.ComputeAddedValue();
  }

  public void Attack() {
    var animator = GetComponent<Animator>();
    animator.Play( AnimationParams.Attack );

    var grenade = Instantiate(_GRENADE, transform.parent).GetComponent<Grenade>();
    // Passes the shared stats object itself, unlike Marine's per-shot StatValue.
    grenade.Initialize(LocalDB.Instance._MARINE2._STATVALUE);
    UIManager.PlaySound("Draw");
  }

  public void Destroy()
  {
    Object.Destroy(this.gameObject);
  }
}
