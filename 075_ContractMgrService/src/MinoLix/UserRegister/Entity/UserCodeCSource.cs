namespace MinoLix.UserRegister.Entity
{
    /// <summary>
    /// Where 用户码C is read from (UserCodeCSource in DBConfig.xml).
    /// </summary>
    public enum UserCodeCSource
    {
        MAC,
        USBDOG
    }
}
