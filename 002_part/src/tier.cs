/// <summary>
/// Sound tiers for SFXSpawn.PlaySound: sounds of one tier share its limit of sounds at once.
/// </summary>
public static class tier
{
	public const int Tier3 = 3;
}
