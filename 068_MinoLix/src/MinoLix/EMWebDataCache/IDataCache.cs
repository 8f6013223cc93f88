namespace MinoLix.EMWebDataCache
{
    /// <summary>
    /// The web side's data cache (EMClientDataCache implements it; no caller reaches it through this type).
    /// </summary>
    public interface IDataCache
    {
    }
}
