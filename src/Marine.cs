/*
 * Drives one marine, either in the normal game or in the one-on-one arena. Initialize sets it up
 * from LocalDB._MARINE and fires on a timer, using GameManager's shared bullet list and active
 * skills. InitializeArena sets up the local side or the opponent from LocalDB._OTHER, with its own
 * HP and a magazine of icons built by Load. ComputeStat and ComputeStatOther rebuild stats on the
 * shared LocalDB records, copy them into _STATVALUE and reset the attack delays. Incoming shots go
 * through GetDamage, which lowers HP and reports death to ArenaManager, and Update mirrors HP
 * changes to the arena bars.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DoozyUI;
using UnityEngine.Purchasing;
using Stores;

public class Marine : MonoBehaviour {

  /// <summary>
  /// Set by StartArenaBattle, cleared by StopArenaBattle and Die; the arena branch of Update fires
  /// only while it is true.
  /// </summary>
  private bool _AUTO_ARENA_ATTACK = false;
  /// <summary>
  /// Holds the Time.time at which the next arena shot may fire, not an interval; _ATTACK_TIME and
  /// _AUTOFIRETIME work the same way for normal mode.
  /// </summary>
  private float _ATTACK_PVP_TIME;
  private float _ATTACK_PVP_DELAY = 5.0f;

  private bool _AUTO_ATTACK = false;
  private float _ATTACK_TIME;
  private float _ATTACK_DELAY = 5.0f;
  private float _AUTOFIRETIME;
  /// <summary>
  /// Fixed AutoFire interval: while the skill is active a shot is tried every 0.1 seconds.
  /// </summary>
  private float _AUTOFIRE_DELAY = 0.1f;
  
  private bool _ARENA_MODE = false;
  /// <summary>
  /// True for the local player's marine; false for the arena opponent, which selects _OTHER data,
  /// the other HP bar and magazine panel, and a mirrored facing.
  /// </summary>
  private bool _IS_ME = true;
  /// <summary>
  /// Bullet prefab set by ChangeBullet; each shot instantiates a copy of it.
  /// </summary>
  [HideInInspector] public Bullet _BULLET;
  private StatValue _STATVALUE;

  public Image _HAIR;
	public Image _BODY;
	public Image _LEFTARM;
	public Image _RIGHTARM;
  public Image _WEAPON;

  private bool Reloading = false;
  /// <summary>
  /// Arena magazine: bullet icons created by Load and consumed from the end by ArenaAttack.
  /// </summary>
  private List<Bullet> BulletItems = new List<Bullet>();

  [SerializeField] private float HP;
  /// <summary>
  /// Last HP value pushed to the HP bar; Update compares it with HP so the bar refreshes only on
  /// change.
  /// </summary>
  [SerializeField] private float OLD_HP;
  [Space(10)]
  [SerializeField] private float MAX_HP = 100;
  /// <summary>
  /// 1 for the local marine; InitializeArena sets -1 for the opponent, and the value is passed to
  /// arena bullets.
  /// </summary>
  private int _direction = 1;
  public DamageText DamageText;
  public AnimationParams AnimationParams;

  public void Initialize(bool autoattack)
  {
    // Normal mode removes the BoxCollider2D from this object; the arena path keeps it.
    Destroy( GetComponent<BoxCollider2D>() );
    _STATVALUE = new StatValue( );
    // _STATVALUE must exist before ComputeStat, which copies the recomputed stats into it.
    _STATVALUE.Copy( LocalDB.Instance._MARINE._STATVALUE );

    ChangeCustom( LocalDB.Instance._MARINE._NO_CUSTOM );
    ChangeWeapon( LocalDB.Instance._MARINE._NO_WEAPON );
    ChangeBullet( LocalDB.Instance._BULLET._NO_CUSTOM );
    // Recomputes the stats and overwrites the copy above, then sets the attack delays that
    // SetAutoAttack sets again.
    ComputeStat( );
    if(autoattack) SetAutoAttack( );
  }

  public void InitializeArena(bool isMe) {
    _IS_ME = isMe;
    _ARENA_MODE = true;
    if(_IS_ME) {
      _STATVALUE = new StatValue( );
      _STATVALUE.Copy( LocalDB.Instance._MARINE._STATVALUE );

      ChangeCustom( LocalDB.Instance._MARINE._NO_CUSTOM );
      ChangeWeapon( LocalDB.Instance._MARINE._NO_WEAPON );
      ChangeBullet( LocalDB.Instance._BULLET._NO_CUSTOM );
      ComputeStat( );

      // HP starts full at base plus added HP, read after ComputeStat has refreshed the LocalDB
      // record; for example, 800 + 200 gives 1000.
      HP = MAX_HP = ( LocalDB.Instance._MARINE._STATVALUE._HP + LocalDB.Instance._MARINE._STATVALUE._C_HP );
      ArenaManager.Instance.SetMyHpbarMaxValue( MAX_HP );
    } else {
      _STATVALUE = new StatValue( );
      _STATVALUE.Copy( LocalDB.Instance._OTHER._MARINE._STATVALUE );

      ChangeCustom( LocalDB.Instance._OTHER._MARINE._NO_CUSTOM );
      ChangeWeapon( LocalDB.Instance._OTHER._MARINE._NO_WEAPON );
      ChangeBullet( LocalDB.Instance._OTHER._BULLET._NO_CUSTOM );
      ComputeStatOther( );

      HP = MAX_HP = ( LocalDB.Instance._OTHER._MARINE._STATVALUE._HP + LocalDB.Instance._OTHER._MARINE._STATVALUE._C_HP );
      ArenaManager.Instance.SetOtherHpbarMaxValue( MAX_HP );
    }

    // Builds the magazine before any firing. SetAutoAttack only primes the delays here, because
    // arena shots wait for StartArenaBattle to set _AUTO_ARENA_ATTACK.
    Load( );
    SetAutoAttack( );
    if(!_IS_ME) {
      // The opponent is mirrored: rotated 180 degrees around Y and shooting in the -1 direction.
      _direction = -1;
      ApplyDirection( );        
    }
  }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
    if(_ARENA_MODE) {
      // HP is changed by GetDamage and Die; the bar is refreshed here once per change instead of
      // at every hit.
      if(HP != OLD_HP) {
        OLD_HP = HP;
        RefreshHpBar( );
      }

      if(_AUTO_ARENA_ATTACK) {
        var diff = Time.time - _ATTACK_PVP_TIME;
        // A negative diff means the next shot time has not arrived yet.
        if(diff < 0) {
          return;
        }

        // Rescheduling from the current time rather than from the old due time means a late frame
        // never causes a burst of catch-up shots.
        _ATTACK_PVP_TIME = UnityEngine.Time.time + _ATTACK_PVP_DELAY;
        ArenaAttack( ); 
      }
    } else {
      // While AutoFire runs it replaces the normal timer: shots come every _AUTOFIRE_DELAY, and
      // the return skips the regular auto-attack, whose due time does not move meanwhile.
      if(GameManager.Instance._SKILLS[(int)SkillType.AutoFire]._DOING) {
        var diff = Time.time - _AUTOFIRETIME;
        if(diff < 0) {
          return;
        }
        _AUTOFIRETIME = UnityEngine.Time.time + _AUTOFIRE_DELAY;
        Attack();
        return ;       
      }

      if(_AUTO_ATTACK) {
        var diff = Time.time - _ATTACK_TIME;
        if(diff < 0) {
          return;
        }
        _ATTACK_TIME = UnityEngine.Time.time + _ATTACK_DELAY;
        Attack();
      }
    }
  }

  public float GetHp() {
    return HP;
  }

  /// <summary>
  /// Computes the damage this local marine takes from an attacker with the given stats; defence
  /// values come from LocalDB._MARINE. A crit is a roll from 0 to 100 against the attacker's total
  /// crit rate. Base damage is sp, plus cd on a crit, minus the defender's two crit-damage-decrease
  /// totals. Any shortfall below zero is taken out of the extra damage, which never drops below 0.
  /// </summary>
  public static void ComputeDamageForMe(StatValue statvalue, out int damage, out int adddamage, out bool iscr) {
    int dp = (int)(LocalDB.Instance._MARINE._STATVALUE._DP);
    int cdd = (int)(LocalDB.Instance._MARINE._STATVALUE._CDD + LocalDB.Instance._MARINE._STATVALUE._C_CDD );
    int cdd_pvp = (int)(LocalDB.Instance._MARINE._STATVALUE._CDD_PVP + LocalDB.Instance._MARINE._STATVALUE._C_CDD_PVP );

		float r = UnityEngine.Random.Range(0f, 100f);
		if(r <= statvalue._CR + statvalue._C_CR) {
			iscr = true;
		} else {
			iscr = false;
		}

		int sp = (int)(statvalue._SP + statvalue._C_SP);
		if(iscr) {
			adddamage = (int)(statvalue._CDI + statvalue._C_CDI );
			adddamage += (int)(statvalue._CDI_PVP + statvalue._C_CDI_PVP ); 

			int cd = (int)(statvalue._CD + statvalue._C_CD );
			// For example, with sp 50, cd 30, cdd totals 10 and CDI totals 8, cd becomes 20,
			// damage is 70 before dp, and adddamage is 8.
			cd -= cdd + cdd_pvp;
			if(cd < 0) {
				adddamage += cd;
				cd = 0;
			}
			if(adddamage < 0) adddamage = 0;
			damage = sp + cd;
		} else {
			adddamage = (int)(statvalue._DI + statvalue._C_DI );
			adddamage += (int)(statvalue._DI_PVP + statvalue._C_DI_PVP ); 
			// For example, with sp 50, DI totals 5 and cdd + cdd_pvp 60, d becomes -10 and
			// adddamage becomes 5 - 10 = -5, then 0; d becomes 0, and after dp the result is
			// floored to 1.
			int d = sp;
			d -= cdd + cdd_pvp;
			if(d < 0) {
				adddamage += d;
				d = 0;
			}
			if(adddamage < 0) adddamage = 0;
			damage = d;
		}

		// dp lowers only the base part. For example, 70 - 25 = 45, while a result of 0 or below
		// becomes 1, so every hit does at least 1 plus the extra damage.
		damage -= dp ;
    if(damage <= 0) {
      damage = 1;
    }
  }

  /// <summary>
  /// Uses the same formula for damage the opponent takes, with defence from LocalDB._OTHER. The
  /// attacker's sp is doubled after truncation to int; for example, 50.7 gives 100.
  /// </summary>
  public static void ComputeDamageForOther(StatValue statvalue, out int damage, out int adddamage, out bool iscr) {
    int dp = (int)(LocalDB.Instance._OTHER._MARINE._STATVALUE._DP);
    int cdd = (int)(LocalDB.Instance._OTHER._MARINE._STATVALUE._CDD + LocalDB.Instance._OTHER._MARINE._STATVALUE._C_CDD );
    int cdd_pvp = (int)(LocalDB.Instance._OTHER._MARINE._STATVALUE._CDD_PVP + LocalDB.Instance._OTHER._MARINE._STATVALUE._C_CDD_PVP );

		float r = UnityEngine.Random.Range(0f, 100f);
		if(r <= statvalue._CR + statvalue._C_CR) {
			iscr = true;
		} else {
			iscr = false;
		}

		int sp = (int)(statvalue._SP + statvalue._C_SP)*2;
		if(iscr) {
			adddamage = (int)(statvalue._CDI + statvalue._C_CDI );
			adddamage += (int)(statvalue._CDI_PVP + statvalue._C_CDI_PVP ); 

			int cd = (int)(statvalue._CD + statvalue._C_CD );
			cd -= cdd + cdd_pvp;
			if(cd < 0) {
				adddamage += cd;
				cd = 0;
			}
			if(adddamage < 0) adddamage = 0;
			damage = sp + cd;
		} else {
			adddamage = (int)(statvalue._DI + statvalue._C_DI );
			adddamage += (int)(statvalue._DI_PVP + statvalue._C_DI_PVP ); 
			int d = sp;
			d -= cdd + cdd_pvp;
			if(d < 0) {
				adddamage += d;
				d = 0;
			}
			if(adddamage < 0) adddamage = 0;
			damage = d;
		}

		damage -= dp ;
    if(damage <= 0) {
      damage = 1;
    }

  }

  /// <summary>
  /// Applies one incoming hit: chooses the formula by side, spawns floating texts, plays the hit
  /// animation and subtracts base plus extra damage from HP.
  /// </summary>
  public void  GetDamage(StatValue statvalue) {
    int damage = 0;
    int adddamage = 0;
    bool iscr = false;
    if(_IS_ME) {
      ComputeDamageForMe(statvalue, out damage, out adddamage, out iscr);
    } else {
      ComputeDamageForOther(statvalue, out damage, out adddamage, out iscr);
    }
    
    var rt = GetComponent<RectTransform>();
    var trp = rt.localPosition;
    trp.Set( trp.x, trp.y, trp.z);
		// A crit spawns two style-2 texts, the word and then the number; a normal hit spawns one
		// style-0 text. Extra damage above zero gets its own style-1 text with a plus sign.
		if(iscr) {
			DamageText damageText = Instantiate(DamageText, this.transform.parent);
			damageText.transform.localPosition = trp;
			damageText.Initialize(2, "Critical");
			damageText = Instantiate(DamageText, this.transform.parent);
			damageText.transform.localPosition = trp;
			damageText.Initialize(2, string.Format("{0}", damage));
		} else {
			DamageText damageText = Instantiate(DamageText, this.transform.parent);
			damageText.transform.localPosition = trp;
			damageText.Initialize(0, string.Format("{0}", damage));
		}
		if(adddamage > 0) {
			DamageText damageText = Instantiate(DamageText, this.transform.parent);
			damageText.transform.localPosition = trp;
			damageText.Initialize(1, string.Format("+{0}", adddamage));
		}

    var animator = GetComponent<Animator>();
    animator.Play( AnimationParams.Hit );
    
    // For example, damage 45 and adddamage 8 remove 53 HP; the bar catches up in the next Update.
    HP -= ( damage + adddamage);
    if(HP <= 0) {
      Die();
    }
  }

  /// <summary>
  /// Clamps HP to 0 for the bar, stops arena firing and tells ArenaManager which side fell.
  /// </summary>
  void Die() {
    HP = 0;
    _AUTO_ARENA_ATTACK = false;
    ArenaManager.Instance.Die(_IS_ME);
  }

  void RefreshHpBar() {
    if(_IS_ME) {
      ArenaManager.Instance.SetMyHpbarValue(HP);
    } else {    
      ArenaManager.Instance.SetOtherHpbarValue(HP);
    }
  }

  /// <summary>
  /// Fills the side's magazine panel with one icon per magazine slot of the equipped weapon, using
  /// the equipped bullet's prefab. Icons sit 20 apart in rows of 15, each row 35 lower; for
  /// example, size 32 gives rows of 15, 15 and 2, with the 16th icon at (0, -35).
  /// </summary>
  public void Load() {
    var mt = ArenaManager.Instance.MagazineRectTransform;
    var lw = LocalDB.Instance._WEAPONCUSTOMS[ LocalDB.Instance._MARINE._NO_WEAPON ];
    var lb = LocalDB.Instance._BULLETCUSTOMS[ LocalDB.Instance._BULLET._NO_CUSTOM ];
    // The opponent uses its own panel and its own weapon and bullet choices from _OTHER.
    if(!_IS_ME) {
      mt = ArenaManager.Instance.OtherMagazineRectTransform;
      lw = LocalDB.Instance._WEAPONCUSTOMS[ LocalDB.Instance._OTHER._MARINE._NO_WEAPON ];
      lb = LocalDB.Instance._BULLETCUSTOMS[ LocalDB.Instance._OTHER._BULLET._NO_CUSTOM ];
    }
    
    float x = 0f;
    float y = 0f;
    for(int i=0; i<lw._MAGZINE_SIZE; i++) {
      if(i != 0 && i%15 == 0) {
        x = 0f;
        y -= 35f;
      }
      var bullet = Instantiate(lb._BULLET, mt);
      bullet.Initialize(true);
      var rect = bullet.GetComponent<RectTransform>();
      rect.localPosition = new Vector3(x, y);      
      rect.Rotate(new Vector3(0f, 0f, 90f), Space.Self);
      BulletItems.Add(bullet);
      x += 20f;
    }
  }

  public void StartArenaBattle() {
    _AUTO_ARENA_ATTACK = true;
  }

  public void StopArenaBattle() {
    _AUTO_ARENA_ATTACK = false;
  }

  public void ApplyDirection() {
    if(_direction == 1) {
      transform.rotation = Quaternion.identity;
    } else {
      transform.rotation = Quaternion.Euler(0f, 180f, 0f);
    }
  }

  /// <summary>
  /// Fires one arena shot and removes the last magazine icon as the spent round; when no icons are
  /// left it reports MagazineEmpty and fires nothing.
  /// </summary>
  public void ArenaAttack() {

    if(BulletItems.Count <= 0) {
      ArenaManager.Instance.MagazineEmpty(_IS_ME);
      return ;
    }

    var b = BulletItems[BulletItems.Count-1];
    b.Destroy();
    BulletItems.RemoveAt( BulletItems.Count - 1 );

    var animator = GetComponent<Animator>();
    animator.Play( AnimationParams.Attack );

    
    // A fresh StatValue is filled for each shot. Bullets spawn in the parent, are aimed with
    // _direction and get the arena's RectTransform.
    var sv = new StatValue( );
    sv.Copy(_STATVALUE);
    int bullet_count = 1;
    for(int i=0; i<bullet_count; i++) {
      var bullet = Instantiate(_BULLET, transform.parent).GetComponent<Bullet>();
      var rt = bullet.GetComponent<RectTransform>();
      var rv = rt.localPosition;
      int yy = 0;
      if(i==1) yy = -45;
      else if(i==2) yy = 45;
      rv.Set(rv.x, rv.y+yy, rv.z);
      rt.localPosition = rv;
      bullet.Initialize(sv, _direction, ArenaManager.Instance.RectTransform);
    }
    
    UIManager.PlaySound( "Shot" );
  }

  /// <summary>
  /// Destroys every remaining magazine icon and empties the list, so the list holds no destroyed
  /// objects.
  /// </summary>
  private void ArenaDestroy() {

    for(int i=0; i<BulletItems.Count; i++) {
      var b = BulletItems[i];
      Destroy(b.gameObject);
    }
    BulletItems.RemoveRange(0, BulletItems.Count);
  }

  /// <summary>
  /// Turns on normal-mode auto fire and primes both timers; it does not start arena firing.
  /// </summary>
  public void SetAutoAttack() {
    _AUTO_ATTACK = true;
    SetAutoAttackDelay();
  }

  private void SetAutoAttackDelay() {
    // The interval is base speed minus added speed, so a larger _C_AS fires faster; for example, 5
    // - 1.5 = 3.5 seconds. The first shot waits one full interval from now.
    _ATTACK_DELAY = _STATVALUE._AS - _STATVALUE._C_AS;
    _ATTACK_PVP_DELAY = _STATVALUE._AS_PVP - _STATVALUE._C_AS_PVP;
    _ATTACK_TIME = UnityEngine.Time.time + _ATTACK_DELAY;
    _ATTACK_PVP_TIME = UnityEngine.Time.time + _ATTACK_PVP_DELAY;
  }

  /// <summary>
  /// Only swaps the weapon sprite; weapon stats enter through ComputeStat.
  /// </summary>
  public void ChangeWeapon(int no_custom) {
    var cw = LocalDB.Instance._WEAPONCUSTOMS[no_custom];
    _WEAPON.sprite = cw._IMAGE;
  }

  public void ChangeBullet(int no_custom) {
    var cb = LocalDB.Instance._BULLETCUSTOMS[no_custom];
    _BULLET = cb._BULLET;
  }

  public void ChangeCustom(int no_custom) {
    var cc = LocalDB.Instance._MARINECUSTOMS[no_custom];
    _HAIR.sprite = cc._HAIR;
    _BODY.sprite = cc._BODY;
    _LEFTARM.sprite = cc._LEFTARM;
    _RIGHTARM.sprite = cc._RIGHTARM;
  }

  /// <summary>
  /// Rebuilds the local marine's added stats on the shared LocalDB._MARINE record. It resets them,
  /// then adds the costume, any equipped necklace, earrings and rings (-1 skips a slot), the
  /// weapon, the bullet, the drone and flags when their flag is 1, and every medal weighted by its
  /// held count. ComputeAddedValue then totals them, the result is copied into _STATVALUE and the
  /// attack delays are reset.
  /// </summary>
  public void ComputeStat() {
		LocalDB.Instance._MARINE.ResetAddedValue();
    var marineCustom = LocalDB.Instance._MARINECUSTOMS[LocalDB.Instance._MARINE._NO_CUSTOM];
    LocalDB.Instance._MARINE.Accumulation(marineCustom._ADDEDVALUE, marineCustom._ADDEDPERCENT);

		if(LocalDB.Instance._MARINE._NO_NECKLACE != -1) {
			var cn = LocalDB.Instance._NECKLACES[LocalDB.Instance._MARINE._NO_NECKLACE];
			LocalDB.Instance._MARINE.Accumulation(cn._ADDEDVALUE, cn._ADDEDPERCENT);
		}
		if(LocalDB.Instance._MARINE._NO_EARRING1 != -1) {
			var ce = LocalDB.Instance._EARRINGS[LocalDB.Instance._MARINE._NO_EARRING1];
			LocalDB.Instance._MARINE.Accumulation(ce._ADDEDVALUE, ce._ADDEDPERCENT);
		}
		if(LocalDB.Instance._MARINE._NO_EARRING2 != -1) {
			var ce = LocalDB.Instance._EARRINGS[LocalDB.Instance._MARINE._NO_EARRING2];
			LocalDB.Instance._MARINE.Accumulation(ce._ADDEDVALUE, ce._ADDEDPERCENT);
		}
		if(LocalDB.Instance._MARINE._NO_RING1 != -1) {
			var cr = LocalDB.Instance._RINGS[LocalDB.Instance._MARINE._NO_RING1];
			LocalDB.Instance._MARINE.Accumulation(cr._ADDEDVALUE, cr._ADDEDPERCENT);
		}
		if(LocalDB.Instance._MARINE._NO_RING2 != -1) {
			var cr = LocalDB.Instance._RINGS[LocalDB.Instance._MARINE._NO_RING2];
			LocalDB.Instance._MARINE.Accumulation(cr._ADDEDVALUE, cr._ADDEDPERCENT);
		}
		var weaponCustom = LocalDB.Instance._WEAPONCUSTOMS[LocalDB.Instance._MARINE._NO_WEAPON];
    LocalDB.Instance._MARINE.Accumulation(weaponCustom._ADDEDVALUE, weaponCustom._ADDEDPERCENT);

		var ldbbullet = LocalDB.Instance._BULLET;
    // The bullet's own bonuses are computed before they are read.
    ldbbullet.ComputeStat();
    LocalDB.Instance._MARINE.Accumulation(ldbbullet._ADDEDVALUE, ldbbullet._ADDEDPERCENT);

		if(LocalDB.Instance._HAS_DRONE == 1) {
			var drone = LocalDB.Instance._DRONE;
			LocalDB.Instance._MARINE.Accumulation(drone._ADDEDVALUE, drone._ADDEDPERCENT);
		}
		if(LocalDB.Instance._HAS_FLAG1 == 1) {
			var flag = LocalDB.Instance._FLAG1;
			LocalDB.Instance._MARINE.Accumulation(flag._ADDEDVALUE, flag._ADDEDPERCENT);
		}
		if(LocalDB.Instance._HAS_FLAG2 == 1) {
			var flag = LocalDB.Instance._FLAG2;
			LocalDB.Instance._MARINE.Accumulation(flag._ADDEDVALUE, flag._ADDEDPERCENT);
		}
		for(int i=0; i<LocalDB.Instance._MEDAL_MAXSIZE; i++) {
			var medal_bronze = LocalDB.Instance._MEDAL_BRONZE[i];
			// AccumulationMultiple takes the held count; all three medal tables are read at the
			// same index i up to _MEDAL_MAXSIZE.
			LocalDB.Instance._MARINE.AccumulationMultiple(medal_bronze._ADDEDVALUE, medal_bronze._ADDEDPERCENT, medal_bronze._HAVE_COUNT);
			var medal_silver = LocalDB.Instance._MEDAL_SILVER[i];
			LocalDB.Instance._MARINE.AccumulationMultiple(medal_silver._ADDEDVALUE, medal_silver._ADDEDPERCENT, medal_silver._HAVE_COUNT);
			var medal_gold = LocalDB.Instance._MEDAL_GOLD[i];
			LocalDB.Instance._MARINE.AccumulationMultiple(medal_gold._ADDEDVALUE, medal_gold._ADDEDPERCENT, medal_gold._HAVE_COUNT);
		}
    LocalDB.Instance._MARINE.ComputeAddedValue();
    _STATVALUE.Copy( LocalDB.Instance._MARINE._STATVALUE );

    SetAutoAttackDelay();
  }

  /// <summary>
  /// Runs the same build for the opponent on LocalDB._OTHER._MARINE, using the shared item tables
  /// but the opponent's choices, ownership flags and _OTHER_HAVE_COUNT medal counts.
  /// </summary>
  public void ComputeStatOther() {
		LocalDB.Instance._OTHER._MARINE.ResetAddedValue();
    var marineCustom = LocalDB.Instance._MARINECUSTOMS[LocalDB.Instance._OTHER._MARINE._NO_CUSTOM];
    LocalDB.Instance._OTHER._MARINE.Accumulation(marineCustom._ADDEDVALUE, marineCustom._ADDEDPERCENT);

		if(LocalDB.Instance._OTHER._MARINE._NO_NECKLACE != -1) {
			var cn = LocalDB.Instance._NECKLACES[LocalDB.Instance._OTHER._MARINE._NO_NECKLACE];
			LocalDB.Instance._OTHER._MARINE.Accumulation(cn._ADDEDVALUE, cn._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._MARINE._NO_EARRING1 != -1) {
			var ce = LocalDB.Instance._EARRINGS[LocalDB.Instance._OTHER._MARINE._NO_EARRING1];
			LocalDB.Instance._OTHER._MARINE.Accumulation(ce._ADDEDVALUE, ce._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._MARINE._NO_EARRING2 != -1) {
			var ce = LocalDB.Instance._EARRINGS[LocalDB.Instance._OTHER._MARINE._NO_EARRING2];
			LocalDB.Instance._OTHER._MARINE.Accumulation(ce._ADDEDVALUE, ce._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._MARINE._NO_RING1 != -1) {
			var cr = LocalDB.Instance._RINGS[LocalDB.Instance._OTHER._MARINE._NO_RING1];
			LocalDB.Instance._OTHER._MARINE.Accumulation(cr._ADDEDVALUE, cr._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._MARINE._NO_RING2 != -1) {
			var cr = LocalDB.Instance._RINGS[LocalDB.Instance._OTHER._MARINE._NO_RING2];
			LocalDB.Instance._OTHER._MARINE.Accumulation(cr._ADDEDVALUE, cr._ADDEDPERCENT);
		}
		var weaponCustom = LocalDB.Instance._WEAPONCUSTOMS[LocalDB.Instance._OTHER._MARINE._NO_WEAPON];
    LocalDB.Instance._OTHER._MARINE.Accumulation(weaponCustom._ADDEDVALUE, weaponCustom._ADDEDPERCENT);

		var ldbbullet = LocalDB.Instance._OTHER._BULLET;
    ldbbullet.ComputeStat();
    LocalDB.Instance._OTHER._MARINE.Accumulation(ldbbullet._ADDEDVALUE, ldbbullet._ADDEDPERCENT);

		if(LocalDB.Instance._OTHER._HAS_DRONE == 1) {
			var drone = LocalDB.Instance._OTHER._DRONE;
			LocalDB.Instance._OTHER._MARINE.Accumulation(drone._ADDEDVALUE, drone._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._HAS_FLAG1 == 1) {
			var flag = LocalDB.Instance._OTHER._FLAG1;
			LocalDB.Instance._OTHER._MARINE.Accumulation(flag._ADDEDVALUE, flag._ADDEDPERCENT);
		}
		if(LocalDB.Instance._OTHER._HAS_FLAG2 == 1) {
			var flag = LocalDB.Instance._OTHER._FLAG2;
			LocalDB.Instance._OTHER._MARINE.Accumulation(flag._ADDEDVALUE, flag._ADDEDPERCENT);
		}
		for(int i=0; i<LocalDB.Instance._MEDAL_MAXSIZE; i++) {
			var medal_bronze = LocalDB.Instance._MEDAL_BRONZE[i];
			LocalDB.Instance._OTHER._MARINE.AccumulationMultiple(medal_bronze._ADDEDVALUE, medal_bronze._ADDEDPERCENT, medal_bronze._OTHER_HAVE_COUNT);
			var medal_silver = LocalDB.Instance._MEDAL_SILVER[i];
			LocalDB.Instance._OTHER._MARINE.AccumulationMultiple(medal_silver._ADDEDVALUE, medal_silver._ADDEDPERCENT, medal_silver._OTHER_HAVE_COUNT);
			var medal_gold = LocalDB.Instance._MEDAL_GOLD[i];
			LocalDB.Instance._OTHER._MARINE.AccumulationMultiple(medal_gold._ADDEDVALUE, medal_gold._ADDEDPERCENT, medal_gold._OTHER_HAVE_COUNT);
		}
    LocalDB.Instance._OTHER._MARINE.ComputeAddedValue();
    _STATVALUE.Copy( LocalDB.Instance._OTHER._MARINE._STATVALUE );

    SetAutoAttackDelay();
  }

  /// <summary>
  /// Fires one normal-mode shot, consuming the last bullet from GameManager's shared list; when
  /// that list is empty nothing happens, not even animation or sound.
  /// </summary>
  public void Attack() {
    if(GameManager.Instance.BulletItems.Count <= 0) return;

    var b = GameManager.Instance.BulletItems[GameManager.Instance.BulletItems.Count-1];
    b.Destroy();
    GameManager.Instance.BulletItems.RemoveAt( GameManager.Instance.BulletItems.Count - 1 );
    var animator = GetComponent<Animator>();
    animator.Play( AnimationParams.Attack );

    // Skill effects are applied to this per-shot StatValue, so they never alter _STATVALUE itself.
    var sv = new StatValue( );
    sv.Copy(_STATVALUE);
    int bullet_count = 1;
    if(GameManager.Instance._SKILLS[(int)SkillType.SteamPack]._DOING) {
      // SteamPack doubles both parts of the shot power.
      sv._SP = sv._SP * 2;
      sv._C_SP = sv._C_SP * 2;
    }
    if(GameManager.Instance._SKILLS[(int)SkillType.DropShip]._DOING) {
      // DropShip sets the total crit rate to 100, so every roll from 0 to 100 passes the crit
      // check.
      sv._CR = 100f; 
      sv._C_CR = 0f; 
    }
    if(GameManager.Instance._SKILLS[(int)SkillType.ThreeShot]._DOING) {
      bullet_count = 3;
    }

    // Shot i is shifted on Y: 0 for the first shot, -45 and +45 for the ThreeShot extras. Normal
    // bullets fly in direction 1 with no arena transform.
    for(int i=0; i<bullet_count; i++) {
      var bullet = Instantiate(_BULLET, transform.parent).GetComponent<Bullet>();
      var rt = bullet.GetComponent<RectTransform>();
      var rv = rt.localPosition;
      int yy = 0;
      if(i==1) yy = -45;
      else if(i==2) yy = 45;
      rv.Set(rv.x, rv.y+yy, rv.z);
      rt.localPosition = rv;
      bullet.Initialize(sv, 1, null);
    }
    
    UIManager.PlaySound( "Shot" );
  }

  /// <summary>
  /// Clears the magazine icons first, then destroys this object; Object.Destroy is named explicitly
  /// because this method hides the inherited Destroy.
  /// </summary>
  public void Destroy()
  {
    ArenaDestroy();
    Object.Destroy(this.gameObject);
  }
}
