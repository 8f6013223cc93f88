namespace MinoLix.DataCache
{
    /// <summary>
    /// Where the web side keeps its data cache: the factories build their loaders for the Application state.
    /// </summary>
    public enum DataCacheContainerType
    {
        Application
    }
}
