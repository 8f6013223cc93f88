/*
 * Holds the credentials and client details of one login attempt, the object an IPasswordCheck
 * receives. Every constructor starts ComputerName as an empty string and OtherInfomation as an
 * empty dictionary, so neither is null unless a caller assigns null. Properties that no
 * constructor sets, such as UserId, AppGuid and DomainAddress, stay null until assigned.
 */
using System.Collections.Generic;

namespace MinoLix.LoginLogic
{
    /// <summary>
    /// 登录对象。
    /// </summary>
    public class Token
    {
        #region 构造

        /// <summary>
        /// Only the user name is set here, so PassWord and IPAddress stay null.
        /// </summary>
        public Token(string userName)
        {
            m_computerName = string.Empty;
            m_OtherInfomation = new Dictionary<string, object>();
            this.LoginUserName = userName;
        }

        public Token(string userName, string passWord)
        {
            m_computerName = string.Empty;
            m_OtherInfomation = new Dictionary<string, object>();
            this.LoginUserName = userName;
            this.PassWord = passWord;
        }

        public Token(string userName, string passWord, string ipAddress)
        {
            m_computerName = string.Empty;
            m_OtherInfomation = new Dictionary<string, object>();
            this.LoginUserName = userName;
            this.PassWord = passWord;
            this.IPAddress = ipAddress;
        }

        #endregion 构造

        #region 属性

        public string LoginUserName { get; set; }

        /// <summary>
        /// No constructor sets this, so it is null until assigned.
        /// </summary>
        public string UserId { get; set; }

        public string PassWord { get; set; }
        public string IPAddress { get; set; }

        private string m_computerName;
        public string ComputerName
        {
            get { return this.m_computerName; }
            set { this.m_computerName = value; }
        }

        public string AppGuid { get; set; }
        public string DomainAddress { get; set; }

        private IDictionary<string, object> m_OtherInfomation;
        /// <summary>
        /// The setter replaces the whole dictionary and accepts null.
        /// </summary>
        public IDictionary<string, object> OtherInfomation
        {
            get { return this.m_OtherInfomation; }
            set { this.m_OtherInfomation = value; }
        }

        #endregion 属性
    }
}
