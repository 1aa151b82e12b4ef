/*
 * Runs the main play scene. Awake publishes the static Instance and subscribes to server-response
 * events; Start spawns the player, the heroes, the marine, a magazine of bullet icons and the
 * target under RectTransform. Each frame, Update reads the first touch: with rounds shown it
 * counts the tap and makes the marine attack, and once BulletItems is empty it starts a Reload
 * whose taps shorten the cooldown until ReloadComplete refills the magazine. Spending and earning
 * go through the Pay and Increase helpers, which write both the LocalDB totals and the runtime
 * counters. Purchase, reward and mail callbacks grant resources or heroes, or swap customizations,
 * and then raise RefreshAsset for the UI.
 */
using System.Collections.Generic;
using UnityEngine;
using DoozyUI;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	[Header("-- Resource --")]
	public Text _MINERAL;
	public Text _GAS;
	public Text _MAGAZINE;

	/* object */
	[HideInInspector]
	public Player _PLAYER;
	[HideInInspector]
	public Marine _MARINE;
	[HideInInspector]
	public Marine2 _MARINE2;
	[HideInInspector]
	public Tank _TANK;
	[HideInInspector]
	public Flag _FLAG1;
	[HideInInspector]
	public Flag _FLAG2;
	[HideInInspector]
	public Drone _DRONE;
	/// <summary>
	/// Set in the Inspector or by ChangeCustomTarget, which destroys whatever target is held here
	/// before cloning the new one.
	/// </summary>
	public Target _TARGET;
	[HideInInspector]
	public Reload _RELOAD;

	[Header("-- Skill --")]
	public Skill[] _SKILLS;

	/// <summary>
	/// Assigned in Awake. The ChangeCustom helpers reach the units through this handle.
	/// </summary>
	public static GameManager Instance;

	[Header("-- Game Data --")]
	public RectTransform RectTransform;

	[HideInInspector]
	public List<Bullet> BulletItems = new List<Bullet>();

	/// <summary>
	/// Parent for the bullet icons; Load positions them in its local space.
	/// </summary>
	public RectTransform MagazineRectTransform;

	/// <summary>
	/// True from Reload until ReloadComplete. It blocks a second reload and sends taps to the
	/// cooldown instead of to attacks.
	/// </summary>
	bool Reloading = false;
	
	void Awake ()
	{
		Instance = this;

		// Each handler below receives a server response. OnDestroy releases these subscriptions
		// again.
		Delegation.Get().OnBUYCUSTOM += OnBUYCUSTOM;
		Delegation.Get().OnBUYHERO += OnBUYHERO;
		Delegation.Get().OnBUYCONSUME += OnBUYCONSUME;
		Delegation.Get().OnREWARDMISSION += OnREWARDMISSION;
		Delegation.Get().OnREWARDATTEND += OnREWARDATTEND;
		Delegation.Get().OnRENEW += OnRENEW;
		Delegation.Get().OnREADMAIL += OnREADMAIL;
	}

	void OnDestroy()
	{
		// Assigning null clears each event as a whole, so any other handlers on these Delegation
		// events are removed along with this object's.
		Delegation.Get().OnBUYCUSTOM = null;
		Delegation.Get().OnBUYHERO = null;
		Delegation.Get().OnBUYCONSUME = null;
		Delegation.Get().OnREWARDMISSION = null;
		Delegation.Get().OnREWARDATTEND = null;
		Delegation.Get().OnRENEW = null;
		Delegation.Get().OnREADMAIL = null;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Load Object

		// Player
		GameObject player = null;
		// The player is spawned first and given the stored user name; the rank and asset refresh
		// events are sent once it exists.
		player = Resources.Load("Prefabs/Player/Player") as GameObject;
		_PLAYER = Instantiate(player.GetComponent<Player>(), RectTransform);
		_PLAYER.Initialize(LocalDB.Instance._UNAME);

		// Update Rank
		UIManager.SendGameEvent("RefreshRank");
		// Update Asset
		UIManager.SendGameEvent("RefreshAsset");

		// Marine2
		LoadMarine2();

		// Tank
		LoadTank();

		// Drone
		LoadDrone();

		// Flag1
		LoadFlag1();

		// Flag2
		LoadFlag2();

		// Marine
		GameObject marine = null;
		// The marine is spawned after the heroes, and Initialize receives whether the drone is
		// owned (_HAS_DRONE == 1).
		marine = Resources.Load("Prefabs/Marine/Marine") as GameObject;
		_MARINE = Instantiate(marine.GetComponent<Marine>(), RectTransform);
		_MARINE.Initialize(LocalDB.Instance._HAS_DRONE == 1);

		// Load Bullet
		Load();

		// 타겟은 마지막에
		ChangeCustomTarget(LocalDB.Instance._TARGET._NO_CUSTOM);
	}
	 
	/// <summary>
	/// Starts a reload by spawning the Reload prefab and giving it the equipped weapon's reload
	/// time. The time is shortened only while AutoFire is running and its stored skill returns an
	/// item.
	/// </summary>
	public void Reload()
	{
		// Update calls this every frame while the magazine is empty, so the flag turns every call
		// after the first into a no-op.
		if(Reloading == true)
			return;

		Reloading = true;

		// Load Object
		LDBCustomWeapon weapon = LocalDB.Instance._WEAPONCUSTOMS[LocalDB.Instance._MARINE._NO_WEAPON];

		GameObject reload = null;
		reload = Resources.Load("Prefabs/Bullet/Reload") as GameObject;

		_RELOAD = Instantiate(reload.GetComponent<Reload>(), RectTransform);

		// The in-scene AutoFire skill's _DOING flag decides whether deceleration applies. If
		// GetSkillItem returns null, the full reload time is used.
		if(Instance._SKILLS[(int)SkillType.AutoFire]._DOING == true)
		{
			LDBSkill skill = LocalDB.Instance._SKILLS[(int)SkillType.AutoFire];
			LDBSkillItem item = skill.GetSkillItem();

			if(item != null)
			{
				// Dividing by 100f keeps the factor fractional. For example, _RELOAD_TIME 2 with
				// _DECELERATION 30 gives 2 × (70 / 100) = 1.4, and a deceleration of 100 gives 0.
				_RELOAD.Initialize(weapon._RELOAD_TIME*((100-item._DECELERATION)/100f));
			}
			else
			{
				_RELOAD.Initialize(weapon._RELOAD_TIME);
			}
		}
		else
		{
			_RELOAD.Initialize(weapon._RELOAD_TIME);
		}
	}

	/// <summary>
	/// Refills the magazine before clearing Reloading, so the next Update finds bullets and attacks
	/// again rather than starting another reload.
	/// </summary>
	public void ReloadComplete()
	{
		Load();

		Reloading = false;
	}

	/// <summary>
	/// Spawns one icon per round of the equipped weapon's magazine size, using the prefab of the
	/// equipped bullet custom. Icons go in rows of 15 spaced 20 apart, and each new row sits 35
	/// lower.
	/// </summary>
	public void Load()
	{
		// Load Object
		LDBCustomWeapon weapon = LocalDB.Instance._WEAPONCUSTOMS[LocalDB.Instance._MARINE._NO_WEAPON];
		LDBCustomBullet bulletcustom = LocalDB.Instance._BULLETCUSTOMS[LocalDB.Instance._BULLET._NO_CUSTOM];

		float row_distance = 0;
		float column_distance = 0;
		// Example: a size of 32 gives rows of 15, 15 and 2. Index 15 resets x to 0 and moves y to
		// -35, and index 16 sits at x 20. A size of zero spawns nothing.
		for(int i=0;i<weapon._MAGZINE_SIZE;i++)
		{
			// 첫번째줄이 아닌 15개가 되었을때 줄바꿈
			if(i != 0 && i % 15 == 0)
			{
				row_distance = 0;
				column_distance -= 35;
			}

			Bullet bullet = Instantiate(bulletcustom._BULLET, MagazineRectTransform);
			bullet.Initialize();

			RectTransform rt = bullet.GetComponent<RectTransform>();
			rt.localPosition = new Vector3(row_distance, column_distance);
			// Each icon is turned 90 degrees about its own Z axis.
			rt.Rotate(new Vector3(0, 0, 90), Space.Self);

			// Appends without clearing BulletItems. The callers here run Load at Start and after a
			// reload that began on an empty list.
			BulletItems.Add(bullet);

			row_distance += 20;
		}
	}

	// 연료 속행
	public bool PayableForGas(int cost)
	{
		// Subtracting and then comparing means an exact balance passes (100 - 100 = 0), while a
		// balance one short fails. A zero or negative cost always passes.
		if(LocalDB.Instance._GAS - cost >= 0)
		{
			return true;
		}

		return false;
	}

	// 광물 속행
	public bool PayableForMineral(int cost)
	{
		if(LocalDB.Instance._MINERAL - cost >= 0)
		{
			return true;
		}

		return false;
	}

	// 탄환 속행
	public bool PayableForMagazine(int cost)
	{
		if(LocalDB.Instance._MAGAZINE - cost >= 0)
		{
			return true;
		}

		return false;
	}

	// 광석 & 연료 속행
	public bool PayableForGasAndMineral(int mineral_cost, int gas_cost)
	{
		// Both balances must cover their costs; being short of either resource fails the whole
		// check.
		if(LocalDB.Instance._MINERAL - mineral_cost >= 0 
		   && LocalDB.Instance._GAS - gas_cost >= 0)
		{
			return true;
		}

		return false;
	}

	// 에너지 속행
	public bool PayableForEnergy(int cost)
	{
		// Energy is read from the runtime record rather than from a LocalDB balance field.
		if(LocalDB.Instance._RUNTIME.GetSkillEnergy() - cost >= 0)
		{
			return true;
		}

		return false;
	}

	// 광석 지불
	public bool PayForMineral(int cost)
	{
		// On success, the cost is added to _MINERAL_PAY and to the runtime spend counter, and the
		// asset UI is refreshed. Nothing changes when the check fails.
		if(PayableForMineral(cost))
		{
			LocalDB.Instance._MINERAL_PAY += cost;
			UIManager.SendGameEvent("RefreshAsset");

			LocalDB.Instance._RUNTIME.IncreaseMineralSpend(cost);

			return true;
		}

		return false;
	}

	// 연료 지불
	public bool PayForGas(int cost)
	{
		if(PayableForGas(cost))
		{
			LocalDB.Instance._GAS_PAY += cost;	
			UIManager.SendGameEvent("RefreshAsset");

			LocalDB.Instance._RUNTIME.IncreaseGasSpend(cost);

			return true;
		}

		return false;
	}

	// 탄환 지불
	public bool PayForMagazine(int cost)
	{
		if(PayableForMagazine(cost))
		{
			// Same pattern as minerals, recording into _MAGAZINE_PAY and the magazine spend
			// counter.
			LocalDB.Instance._MAGAZINE_PAY += cost;	
			UIManager.SendGameEvent("RefreshAsset");

			LocalDB.Instance._RUNTIME.IncreaseMagazineSpend(cost);

			return true;
		}
		
		return false;
	}

	// 광석 & 연료 지불
	public bool PayForGasAndMineral(int mineral_cost, int gas_cost)
	{
		// Both amounts are checked together before either is recorded, so this method never
		// records one resource without the other.
		if(PayableForGasAndMineral(mineral_cost, gas_cost))
		{
			LocalDB.Instance._MINERAL_PAY += mineral_cost;	
			LocalDB.Instance._GAS_PAY += gas_cost;
			UIManager.SendGameEvent("RefreshAsset");

			LocalDB.Instance._RUNTIME.IncreaseMineralSpend(mineral_cost);
			LocalDB.Instance._RUNTIME.IncreaseGasSpend(gas_cost);

			return true;
		}

		return false;
	}

	// 에너지 지불
	public bool PayForEnergy(int cost)
	{
		// Energy is deducted through the runtime record; no RefreshAsset event is sent.
		if(PayableForEnergy(cost))
		{
			LocalDB.Instance._RUNTIME.UseSkillEnergy(cost);

			return true;
		}
		
		return false;
	}

	// 에너지 게이지 가득
	public void FilledEnergyGauge()
	{
		// No amount is passed; IncreaseSkillEnergy decides how much energy is added.
		LocalDB.Instance._RUNTIME.IncreaseSkillEnergy();
	}

	// Update is called once per frame
	void Update ()
	{
		// On Android, the back button arrives as KeyCode.Escape and exits through
		// GlobalVariables.SystemExit.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				GlobalVariables.SystemExit();
			}
		}

		// Play time grows every frame by that frame's duration.
		LocalDB.Instance._RUNTIME.PlayTime(Time.deltaTime);

		// An empty magazine starts the reload before the tap is read, so a tap in that frame
		// counts as a reload touch.
		if(BulletItems.Count <= 0)
		{
			Reload();
		}

		if(Reloading == true)
		{
			// Only the first touch is read, and a tap counts when it ends. During a reload, the
			// tap is tallied as a reload touch and shortens the Reload cooldown.
			int touchCount = Input.touchCount;
			if (touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
			
				if(touch.phase == TouchPhase.Ended)
				{
					IncreaseTouch(true);

					_RELOAD.DeductCooltime();
				}
			}
		}
		else
		{
			// Outside a reload, each finished tap is counted and fires one marine attack.
			int touchCount = Input.touchCount;

			if (touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
			
				if(touch.phase == TouchPhase.Ended)
				{
					IncreaseTouch();

					_MARINE.Attack();
				}
			}
		}
	}

	/// <summary>
	/// skill_type is cast to SkillType and also used as an index into _SKILLS and LocalDB._SKILLS, so
	/// enum values must match array positions. Unknown values do nothing.
	/// </summary>
	public void DoSkill(int skill_type)
	{
		switch((SkillType)skill_type)
		{
		case SkillType.SteamPack:
			{
				// Each case raises its own _ANALYSIS counter and runtime counter. SteamPack,
				// DropShip, ThreeShot and Drilling do nothing more here.
				LocalDB.Instance._ANALYSIS._DO_SKILL0++;
				LocalDB.Instance._RUNTIME.IncreaseDoSkill0(1);
			}
			break;
		case SkillType.DropShip:
			{
				LocalDB.Instance._ANALYSIS._DO_SKILL1++;
				LocalDB.Instance._RUNTIME.IncreaseDoSkill1(1);
			}
			break;
		case SkillType.ThreeShot:
			{
				LocalDB.Instance._ANALYSIS._DO_SKILL2++;
				LocalDB.Instance._RUNTIME.IncreaseDoSkill2(1);
			}
			break;
		case SkillType.Infection:
			{
				LocalDB.Instance._ANALYSIS._DO_SKILL3++;

				// Infection is applied to the current target with the marine's stat value, for the
				// first item's duration. If there is no first item, only the counters change.
				LDBSkill skill = LocalDB.Instance._SKILLS[skill_type];
				LDBSkillItem item = skill.GetSkillFirstItem();

				if(item != null)
				{
					// 감염
					Infection.Set(_TARGET, LocalDB.Instance._MARINE._STATVALUE, item._DURATION);
				}
				
				LocalDB.Instance._RUNTIME.IncreaseDoSkill3(1);
			}
			break;
		case SkillType.Drilling:
			{
				LocalDB.Instance._ANALYSIS._DO_SKILL4++;
				LocalDB.Instance._RUNTIME.IncreaseDoSkill4(1);
			}
			break;
		case SkillType.AutoFire:
			{
				LocalDB.Instance._ANALYSIS._DO_SKILL5++;
				// AutoFire is the only case that triggers the scene Skill component, whose _DOING
				// flag Reload later checks.
				_SKILLS[skill_type].DoSkill();
				LocalDB.Instance._RUNTIME.IncreaseDoSkill5(1);
			}
			break;
		}
	}

	/// <summary>
	/// Only AutoFire has a reward version, and it feeds the same DoSkill5 runtime counter as a paid
	/// use.
	/// </summary>
	public void DoRewardSkill(int skill_type)
	{
		switch((SkillType)skill_type)
		{
		case SkillType.AutoFire:
			{
				// Uses the reward path on the Skill component and leaves the _ANALYSIS counter
				// untouched.
				_SKILLS[skill_type].DoRewardSkill();
				LocalDB.Instance._RUNTIME.IncreaseDoSkill5(1);
			}
			break;
		}
	}

	// 터치수 증가
	public void IncreaseTouch(bool reload = false)
	{
		// Every tap raises the instance and runtime touch counts. Reload taps also raise the
		// reload counts, so they appear in both totals.
		LocalDB.Instance._TOUCH_INST++;

		LocalDB.Instance._RUNTIME.IncreaseTouch(1);

		if(reload == true)
		{
			LocalDB.Instance._TOUCH_RELOAD_INST++;

			LocalDB.Instance._RUNTIME.IncreaseTouchReload(1);
		}
	}

	// 데미지 증가
	public void IncreaseDamage(int damage, int adddamage)
	{
		// Base and additional damage are summed before recording; for example, 12 and 3 add 15 to
		// both tallies.
		LocalDB.Instance._DAMAGE_INST += damage+adddamage;

		LocalDB.Instance._RUNTIME.IncreaseDamage(damage + adddamage);
	}

	// 광석 증가
	public void IncreaseMineral(long mineral)
	{
		// Earnings go to _MINERAL_INST and the runtime earn counter. Unlike the Pay methods, no
		// RefreshAsset is sent here, so the callbacks below raise it themselves.
		LocalDB.Instance._MINERAL_INST += mineral;

		LocalDB.Instance._RUNTIME.IncreaseMineralEarn(mineral);
	}

	// 연료 증가
	public void IncreaseGas(long gas)
	{
		LocalDB.Instance._GAS_INST += gas;

		LocalDB.Instance._RUNTIME.IncreaseGasEarn(gas);
	}

	// 탄환 증가
	public void IncreaseMagazine(long magazine)
	{
		LocalDB.Instance._MAGAZINE_INST += magazine;

		LocalDB.Instance._RUNTIME.IncreaseMagazineEarn(magazine);
	}

	#region All Delegation Function - 구매

	void OnBUYCUSTOM(BUYCUSTOM tr)
	{
		// Only a purchase without an error applies the chosen customization.
		if (tr.noError == true) 
		{
			ChangeCustom(tr.custom_type, tr.no_custom);
		}
	}

	void OnREWARDMISSION(REWARDMISSION tr)
	{
		if (tr.noError == true) 
		{
			// A mission number of 0 grants nothing. Otherwise all three resource amounts are
			// added, including any that are zero.
			if(tr.no != 0)
			{
				// 자원 추가
				IncreaseMineral(tr.mineral);
				IncreaseGas(tr.gas);
				IncreaseMagazine(tr.magazine);
				
				UIManager.SendGameEvent("RefreshAsset");
			}
		}
	}
	
	void OnREWARDATTEND(REWARDATTEND tr)
	{
		if (tr.noError == true) 
		{
			// Read once before the switch: the gas given in place of a hero the player already
			// owns.
			int gas = LocalDB.Instance._REWARDATTEND_GAS_HERO;
			
			// Types not listed here do nothing.
			switch((EventAttendType)tr.type)
			{
			case EventAttendType.Mineral:// 광석
				{
					IncreaseMineral(tr.count);
					
					UIManager.SendGameEvent("RefreshAsset");
				}
				break;
			case EventAttendType.Gas:// 연료
				{
					IncreaseGas(tr.count);
					
					UIManager.SendGameEvent("RefreshAsset");
				}
				break;
			case EventAttendType.Magazie:// 탄환
				{
					IncreaseMagazine(tr.count);
					
					UIManager.SendGameEvent("RefreshAsset");
				}
				break;
			case EventAttendType.Marine2:// 마린2
				{
					// A hero not yet owned is marked owned and reloaded as the full prefab. An
					// owned hero becomes the gas reward, with a toast naming it. Tank, Drone,
					// Flag1 and Flag2 follow the same pattern.
					if(LocalDB.Instance._HAS_MARINE2 == 0)
					{
						LocalDB.Instance._HAS_MARINE2 = 1;

						LoadMarine2();

						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Marine2")));
					}
					else
					{
						IncreaseGas(gas);
						
						UIManager.SendGameEvent("RefreshAsset");
											
						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("HeroReward"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Marine2"), gas));
					}
				}
				break;
			case EventAttendType.Tank:// 탱크
				{
					if(LocalDB.Instance._HAS_TANK == 0)
					{
						LocalDB.Instance._HAS_TANK = 1;
						
						LoadTank();

						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Tank")));
					}
					else
					{
						IncreaseGas(gas);
						
						UIManager.SendGameEvent("RefreshAsset");
										
						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("HeroReward"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Tank"), gas));
					}
				}
				break;
			case EventAttendType.Drone:// 드론
				{
					if(LocalDB.Instance._HAS_DRONE == 0)
					{
						LocalDB.Instance._HAS_DRONE = 1;

						LoadDrone();

						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Drone")));
					}
					else
					{
						IncreaseGas(gas);
						
						UIManager.SendGameEvent("RefreshAsset");
										
						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("HeroReward"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Drone"), gas));
					}
				}
				break;
			case EventAttendType.Flag1:// 기사1
				{
					if(LocalDB.Instance._HAS_FLAG1 == 0)
					{
						LocalDB.Instance._HAS_FLAG1 = 1;

						LoadFlag1();

						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag1")));
					}
					else
					{
						IncreaseGas(gas);
						
						UIManager.SendGameEvent("RefreshAsset");
						
						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("HeroReward"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag1"), gas));
					}
				}
				break;
			case EventAttendType.Flag2:// 기사2
				{
					if(LocalDB.Instance._HAS_FLAG2 == 0)
					{
						LocalDB.Instance._HAS_FLAG2 = 1;

						LoadFlag2();

						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag2")));
					}
					else
					{
						IncreaseGas(gas);
						
						UIManager.SendGameEvent("RefreshAsset");
										
						GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("HeroReward"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag2"), gas));
					}
				}
				break;
			}
		}
	}

	void OnBUYCONSUME(BUYCONSUME tr)
	{
		if (tr.noError == true) 
		{
			// Consumable purchases grant minerals and magazines only.
			IncreaseMineral(tr.mineral);
			IncreaseMagazine(tr.magazine);

			UIManager.SendGameEvent("RefreshAsset");
		}
	}

	void OnBUYHERO(BUYHERO tr)
	{
		if (tr.noError == true) 
		{
			// Store purchases set ownership and reload the hero without checking whether it was
			// already owned, unlike the attendance reward.
			switch((StoreHeroType)tr.storeherotype)
			{
			case StoreHeroType.Marine2://마린2
				{
					LocalDB.Instance._HAS_MARINE2 = 1;

					LoadMarine2();

					GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Marine2")));
				}
				break;
			case StoreHeroType.Tank://탱크
				{
					LocalDB.Instance._HAS_TANK = 1;

					LoadTank();

					GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Tank")));
				}
				break;
			case StoreHeroType.Drone://드론
				{
					LocalDB.Instance._HAS_DRONE = 1;

					LoadDrone();

					GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Drone")));
				}
				break;
			case StoreHeroType.Flag1://기사1
				{
					LocalDB.Instance._HAS_FLAG1 = 1;

					LoadFlag1();

					GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag1")));
				}
				break;
			case StoreHeroType.Flag2://기사2
				{
					LocalDB.Instance._HAS_FLAG2 = 1;

					LoadFlag2();

					GlobalVariables.ShowToastMessage(string.Format(Lean.Localization.LeanLocalization.GetTranslationText("JoinHero"), Lean.Localization.LeanLocalization.GetTranslationText("Msg-Flag2")));
				}
				break;
			}
		}
	}

	void OnREADMAIL(READMAIL tr)
	{
		if (tr.noError == true) 
		{
			// A count of zero or less is ignored. The item name is compared case-sensitively with
			// GAS, MINERAL and MAGAZINE, and any other name still raises RefreshAsset without
			// granting anything.
			if(tr.count > 0)
			{
				if(tr.item.Equals("GAS"))
				{
					IncreaseGas(tr.count);
				}

				if(tr.item.Equals("MINERAL"))
				{
					IncreaseMineral(tr.count);
				}

				if(tr.item.Equals("MAGAZINE"))
				{
					IncreaseMagazine(tr.count);
				}
				
				UIManager.SendGameEvent("RefreshAsset");
			}
		}
	}

	// 툴임 - 커스텀 교체
	void ChangeCustom(int custom_type, int no_custom)
	{
		// Dispatches on the customization type. A type not listed changes nothing, but
		// RefreshAsset is still sent.
		switch((CustomType)custom_type)
		{
		case CustomType.Target:
			{
				ChangeCustomTarget(no_custom);
			}
			break;
		case CustomType.Marine:
			{
				ChangeCustomMarine(no_custom);
			}
			break;
		case CustomType.Marine2:
			{
				ChangeCustomMarine2(no_custom);
			}
			break;
		case CustomType.Tank:
			{
				ChangeCustomTank(no_custom);
			}
			break;
		case CustomType.Weapon:
			{
				ChangeCustomWeapon(no_custom);
			}
			break;
		case CustomType.Bullet:
			{
				ChangeCustomBullet(no_custom);
			}
			break;
		case CustomType.Grenade:
			{
				ChangeCustomGrenade(no_custom);
			}
			break;
		case CustomType.CannonBall:
			{
				ChangeCustomCannonBall(no_custom);
			}
			break;
		case CustomType.Drone:
			{
				ChangeCustomDrone(no_custom);
			}
			break;
		case CustomType.Flag1:
			{
				ChangeCustomFlag1(no_custom);
			}
			break;
		case CustomType.Flag2:
			{
				ChangeCustomFlag2(no_custom);
			}
			break;
		}

		// 자주 업데이트 - 어세트
		UIManager.SendGameEvent("RefreshAsset");
	}

	// 문화재 변경
	void ChangeCustomTarget(int no_custom)
	{
		// The old target is destroyed before its replacement is cloned, so replacing it does not
		// leave the previous target in the scene.
		if(_TARGET != null)
		{
			Destroy(_TARGET.gameObject);
		}
		
		Target custom = null;
		// Settings come from the target custom table by number: localized name, required level,
		// max HP, and the mineral and gas drop percentages with their minimum and maximum rewards.
		LDBCustomTarget historyCustom = LocalDB.Instance._TARGETCUSTOMS[no_custom];
		custom = historyCustom._TARGET;
		_TARGET = Instantiate(custom, RectTransform);
		_TARGET.Initialize(Lean.Localization.LeanLocalization.GetTranslationText(historyCustom._NAME), historyCustom._REQUIRE_LEVEL, historyCustom.MAX_HP, historyCustom.PERCENTAGE_MINERAL, historyCustom.MIN_REWARD_MINERAL, historyCustom.MAX_REWARD_MINERAL, historyCustom.PERCENTAGE_GAS, historyCustom.MIN_REWARD_GAS, historyCustom.MAX_REWARD_GAS);
	}

	// 마린 변경
	void ChangeCustomMarine(int no_custom)
	{
		// Stats are recomputed right after each equipment change so the new custom takes effect.
		GameManager.Instance._MARINE.ChangeCustom(no_custom);
		GameManager.Instance._MARINE.ComputeStat();
	}

	// 무기 변경
	void ChangeCustomWeapon(int no_custom)
	{
		GameManager.Instance._MARINE.ChangeWeapon(no_custom);
		GameManager.Instance._MARINE.ComputeStat();
	}

	// 총알 변경
	void ChangeCustomBullet(int no_custom)
	{
		GameManager.Instance._MARINE.ChangeBullet(no_custom);
		GameManager.Instance._MARINE.ComputeStat();
	}

	/// <summary>
	/// Rebuilds this hero. It destroys any existing instance, loads the full prefab when the hero
	/// is owned or the _Shadow prefab otherwise, and passes (not owned, owned) to Initialize. The
	/// Tank, Drone and Flag loaders follow the same pattern.
	/// </summary>
	public void LoadMarine2()
	{
		if(_MARINE2 != null)
		{
			Destroy(_MARINE2.gameObject);
		}
		
		GameObject marine2 = null;
		if(LocalDB.Instance._HAS_MARINE2 == 1)
		{
			marine2 = Resources.Load("Prefabs/Marine/Marine2") as GameObject;
		}
		else
		{
			marine2 = Resources.Load("Prefabs/Marine/Marine2_Shadow") as GameObject;
		}
		_MARINE2 = Instantiate(marine2.GetComponent<Marine2>(), RectTransform);
		_MARINE2.Initialize(LocalDB.Instance._HAS_MARINE2 == 0, LocalDB.Instance._HAS_MARINE2 == 1);
	}

	public void LoadTank()
	{
		if(_TANK != null)
		{
			Destroy(_TANK.gameObject);
		}
		
		GameObject tank = null;
		if(LocalDB.Instance._HAS_TANK == 1)
		{
			tank = Resources.Load("Prefabs/Tank/Tank") as GameObject;
		}
		else
		{
			tank = Resources.Load("Prefabs/Tank/Tank_Shadow") as GameObject;
		}
		_TANK = Instantiate(tank.GetComponent<Tank>(), RectTransform);
		_TANK.Initialize(LocalDB.Instance._HAS_TANK == 0, LocalDB.Instance._HAS_TANK == 1);
	}

	public void LoadDrone()
	{
		if(_DRONE != null)
		{
			Destroy(_DRONE.gameObject);
		}
		
		GameObject drone = null;
		if(LocalDB.Instance._HAS_DRONE == 1)
		{
			drone = Resources.Load("Prefabs/Drone/Drone") as GameObject;
		}
		else
		{
			drone = Resources.Load("Prefabs/Drone/Drone_Shadow") as GameObject;
		}
		_DRONE = Instantiate(drone.GetComponent<Drone>(), RectTransform);
		_DRONE.Initialize(LocalDB.Instance._HAS_DRONE == 0, LocalDB.Instance._HAS_DRONE == 1);
	}

	public void LoadFlag1()
	{
		if(_FLAG1 != null)
		{
			Destroy(_FLAG1.gameObject);
		}
		
		GameObject flag = null;
		if(LocalDB.Instance._HAS_FLAG1 == 1)
		{
			flag = Resources.Load("Prefabs/Flag/Flag1") as GameObject;
		}
		else
		{
			flag = Resources.Load("Prefabs/Flag/Flag1_Shadow") as GameObject;
		}
		_FLAG1 = Instantiate(flag.GetComponent<Flag>(), RectTransform);
		// The third argument tells the flag which slot it fills: 1 here, 2 in LoadFlag2.
		_FLAG1.Initialize(LocalDB.Instance._HAS_FLAG1 == 0, LocalDB.Instance._HAS_FLAG1 == 1, 1);
	}

	public void LoadFlag2()
	{
		if(_FLAG2 != null)
		{
			Destroy(_FLAG2.gameObject);
		}
		
		GameObject flag = null;
		if(LocalDB.Instance._HAS_FLAG2 == 1)
		{
			flag = Resources.Load("Prefabs/Flag/Flag2") as GameObject;
		}
		else
		{
			flag = Resources.Load("Prefabs/Flag/Flag2_Shadow") as GameObject;
		}
		_FLAG2 = Instantiate(flag.GetComponent<Flag>(), RectTransform);
		_FLAG2.Initialize(LocalDB.Instance._HAS_FLAG2 == 0, LocalDB.Instance._HAS_FLAG2 == 1, 2);
	}

	// 마린2 변경
	void ChangeCustomMarine2(int no_custom)
	{
		// no_custom is not passed on; the unit's ChangeCustom is called without arguments, as in
		// the Grenade, Tank, CannonBall, Drone and Flag helpers.
		GameManager.Instance._MARINE2.ChangeCustom();
		GameManager.Instance._MARINE2.ComputeStat();
	}

	// 수류탄 변경
	void ChangeCustomGrenade(int no_custom)
	{
		GameManager.Instance._MARINE2.ChangeGrenade();
		GameManager.Instance._MARINE2.ComputeStat();
	}

	// 탱크 변경
	void ChangeCustomTank(int no_custom)
	{
		GameManager.Instance._TANK.ChangeCustom();
		GameManager.Instance._TANK.ComputeStat();
	}

	// 포탄 변경
	void ChangeCustomCannonBall(int no_custom)
	{
		GameManager.Instance._TANK.ChangeCannonBall();
		GameManager.Instance._TANK.ComputeStat();
	}

	// 드론 변경
	void ChangeCustomDrone(int no_custom)
	{
		// Drone, Flag1 and Flag2 changes also recompute the marine's stats after their own.
		GameManager.Instance._DRONE.ChangeCustom();
		GameManager.Instance._DRONE.ComputeStat();

		// 데이터 다시 계산
		GameManager.Instance._MARINE.ComputeStat();
	}

	// Flag1 변경
	void ChangeCustomFlag1(int no_custom)
	{
		GameManager.Instance._FLAG1.ChangeCustom();
		GameManager.Instance._FLAG1.ComputeStat();

		// 데이터 다시 계산
		GameManager.Instance._MARINE.ComputeStat();
	}

	// Flag2 변경
	void ChangeCustomFlag2(int no_custom)
	{
		GameManager.Instance._FLAG2.ChangeCustom();
		GameManager.Instance._FLAG2.ComputeStat();

		// 데이터 다시 계산
		GameManager.Instance._MARINE.ComputeStat();
	}
	#endregion

	void OnApplicationPause(bool pauseStatus)
	{
		// On resume (pauseStatus false), a RENEW request is sent to the game server; its response
		// reaches OnRENEW.
		if(pauseStatus == false)
		{
			RENEW tr = new RENEW();
			
			HttpProcess.Get().Request(tr, "https://game-server.example:843/api", true);
		}
	}

	/// <summary>
	/// Subscribed in Awake for RENEW responses; it takes no action.
	/// </summary>
	void OnRENEW(RENEW tr)
	{

	}
}
