public enum ItemType
{
    Chest
}
