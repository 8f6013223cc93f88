/*
 * Carries a user's ID, login time and client IP as event data; the constructor sets all three,
 * each property can be reassigned later, and no value is checked for null or empty.
 */
namespace ContractMgrService.Logic
{
    using System;

    class UserEventArgs : EventArgs
    {
        string userID;
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        DateTime loginTime;
        public DateTime LoginTime
        {
            get { return loginTime; }
            set { loginTime = value; }
        }
        string clientIP;
        public string ClientIP
        {
            get { return clientIP; }
            set { clientIP = value; }
        }

        public UserEventArgs(string userID, DateTime loginTime, string clientIP)
        {
            this.userID = userID;
            this.loginTime = loginTime;
            this.clientIP = clientIP;
        }
    }
}
