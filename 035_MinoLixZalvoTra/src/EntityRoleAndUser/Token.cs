/*
 * Carries a user identifier back from the server to the client as a plain property with no change
 * notification.
 */
using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// 用于从服务端回传客户端的数据
    /// </summary>
    public class Token
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Token()
        {
        }

        private string _userID;

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
    }
}
