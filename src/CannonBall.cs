/// <summary>
/// A cannonball fired by the tank, or shown in a shop row.
/// </summary>
public class CannonBall : Shell
{
    protected override CollisionEffect HitEffect
    {
        get { return LocalDB.Instance._CANNONBALL_EFFECT; }
    }
}
