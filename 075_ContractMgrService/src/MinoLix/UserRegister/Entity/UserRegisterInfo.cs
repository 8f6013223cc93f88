namespace MinoLix.UserRegister.Entity
{
    /// <summary>
    /// 用户注册信息: the licensed user number and the user and registration codes of one
    /// registration (table SysEMR: xh, sa/sb/sc, ra/rb/rc).
    /// </summary>
    public class UserRegisterInfo
    {
        /// <summary>授权数</summary>
        public int AuthNum { get; set; }
        /// <summary>用户码A</summary>
        public string UserCodeA { get; set; }
        /// <summary>用户码B: the company name</summary>
        public string UserCodeB { get; set; }
        /// <summary>用户码C: the dongle UID or the MAC address</summary>
        public string UserCodeC { get; set; }
        public string RegCodeA { get; set; }
        public string RegCodeB { get; set; }
        public string RegCodeC { get; set; }
    }
}
