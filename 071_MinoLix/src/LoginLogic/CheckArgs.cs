/*
 * Carries the token under check, plus a name-to-object bag, to the before and after handlers that
 * LoginAdapter raises.
 */
using System.Collections.Generic;

namespace MinoLix.LoginLogic
{
    /// <summary>
    /// 参数
    /// </summary>
    public class CheckArgs
    {
        IDictionary<string, object> m_Args;
        Token token;

        /// <summary>
        /// 验证Token
        /// </summary>
        public Token Token
        {
            get { return token; } set { token = value; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public IDictionary<string, object> Args
        {
            get
            {
                return m_Args;
            }
            set
            {
                m_Args = value;
            }
        }

        public CheckArgs()
        {
            // Starts with an empty dictionary so handlers can add entries without a null check;
            // the Args setter can still replace it with null.
            m_Args = new Dictionary<string, object>();
        }
    }
    
}
