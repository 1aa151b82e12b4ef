/// <summary>
/// A grenade thrown by Marine2, or shown in a shop row.
/// </summary>
public class Grenade : Shell
{
    protected override CollisionEffect HitEffect
    {
        get { return LocalDB.Instance._GRENADE_EFFECT; }
    }
}
