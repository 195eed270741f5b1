/// <summary>
/// Kinds of item; Chest, value 0, is its only member.
/// </summary>
public enum ItemType
{
    Chest
}
