/*
 * Drives the player's tank. When the tank is not a shadow, initialization applies the chosen
 * custom sprites, picks the cannonball prefab and recomputes tank stats in LocalDB. It can then
 * fire automatically on a timer. Each shot plays the attack animation, spawns a cannonball beside
 * the tank carrying the current tank stat values, and plays a sound.
 */
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;

public class Tank : MonoBehaviour
{
    private bool _AUTO_ATTACK;
    private float _ATTACK_DELAY = 5.0f;
    private float _ATTACKTIME;

    public Image _BODY;
    public Image _GUNBARREL;
    public Image _WEAPON;

    [HideInInspector]
    public CannonBall _CANNONBALL;

    public AnimationParams AnimationParams;
    /// <summary>
    /// Shadow only skips the setup. has_tank alone decides auto-attack, so a shadow tank can still
    /// fire.
    /// </summary>
    public void Initialize(bool shadow, bool has_tank)
    {
        if (!shadow)
        {
            ChangeCustom();
            ChangeCannonBall();
            ComputeStat();
        }
        
        if (has_tank)
        {
            SetAutoAttack();
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (_AUTO_ATTACK)
        {
            float diff = Time.time - _ATTACKTIME;
            // A shot fires once Time.time reaches _ATTACKTIME. For example, a delay of 5 set at
            // time 10 gives shots at 15, then 20.
            if (diff < 0) return;
            _ATTACKTIME = Time.time + _ATTACK_DELAY;
            Attack();
        }
    }

    public void SetAutoAttack()
    {
        _AUTO_ATTACK = true;

        // The interval is the attack-speed stat minus its bonus. For example, _AS 5 and _C_AS 1.5
        // give a shot every 3.5 seconds.
        _ATTACK_DELAY = LocalDB.Instance._TANK._STATVALUE._AS - LocalDB.Instance._TANK._STATVALUE._C_AS;
        _ATTACKTIME = Time.time + _ATTACK_DELAY;
    }

    public void ChangeWeapon()
    {
    }

    public void ChangeCannonBall()
    {
        LDBCustomCannonBall ldbCustomCannonBall = LocalDB.Instance._CANNONBALLCUSTOMS[LocalDB.Instance._CANNONBALL._NO_CUSTOM];
        _CANNONBALL = ldbCustomCannonBall._CANNONBALL;
    }
    public void ChangeCustom()
    {
        LDBCustomTank ldbCustomTank = LocalDB.Instance._TANKCUSTOMS[LocalDB.Instance._TANK._NO_CUSTOM];
        _BODY.sprite = ldbCustomTank._BODY;
        _GUNBARREL.sprite = ldbCustomTank._GUNBARREL;
    }

    public void ComputeStat()
    {
        // The order matters: added values are reset first, then the custom and cannonball
        // contributions are accumulated, and only then are the final values computed.
        LocalDB.Instance._TANK.ResetAddedValue();

        // custom area
        LDBCustomTank ldbCustomTank = LocalDB.Instance._TANKCUSTOMS[LocalDB.Instance._TANK._NO_CUSTOM];
        LocalDB.Instance._TANK.Accumulation(ldbCustomTank._ADDEDVALUE, ldbCustomTank._ADDEDPERCENT);

        // cannonball area
        LDBCannonBall ldbCannonBall = LocalDB.Instance._CANNONBALL;
        // The cannonball's own stats are recomputed before its added values are read.
        ldbCannonBall.ComputeStat();
        LocalDB.Instance._TANK.Accumulation(ldbCannonBall._ADDEDVALUE, ldbCannonBall._ADDEDPERCENT);

        LocalDB.Instance._TANK.ComputeAddedValue();
    }
    public void Attack()
    {
        Animator animator = GetComponent<Animator>();
        animator.Play(AnimationParams.Attack);

        // The cannonball is spawned under the tank's parent, as a sibling of the tank.
        CannonBall cannonBall = Instantiate(_CANNONBALL, transform.parent);
        cannonBall.Initialize(LocalDB.Instance._TANK._STATVALUE);

        UIManager.PlaySound("TankShot");
    }

    /// <summary>
    /// This public Destroy removes the whole game object, not just this component.
    /// </summary>
    public void Destroy()
    {
        Destroy(this.gameObject);
    }
}
