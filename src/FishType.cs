/// <summary>
/// Kinds of fish that SchoolFishChild and score board rows are tagged with.
/// </summary>
public enum FishType
{
    GoldFish,
    DragonFish,
    SeaDragon
}
