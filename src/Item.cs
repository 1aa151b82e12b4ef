/// <summary>
/// Reward currencies as the reward boards number them: 0 mineral, 1 gas.
/// </summary>
public enum Item
{
    Mineral,
    Gas
}
