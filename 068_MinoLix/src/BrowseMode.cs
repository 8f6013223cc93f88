/// <summary>
/// How a record page is opened; the pages pass the name as their OpenType parameter ("Add", "Browse", ...).
/// </summary>
public enum BrowseMode
{
    Add,
    CopyAdd,
    RelationAdd,
    Browse
}
