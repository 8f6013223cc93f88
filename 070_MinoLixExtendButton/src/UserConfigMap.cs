/*
 * Builds a new dictionary on each call that maps three display labels for the logged-in user to
 * the names of matching CurrentLoginUser properties; CurrentCompanyId has no entry.
 */
using System.Collections.Generic;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 当前登录用户与站点用户配置类
    /// </summary>
    public class UserConfigMap
    {
        /// <summary>
        /// 用户配置
        /// </summary>
        /// <returns>字典</returns>
        public static Dictionary<string, string> UserConfigMapDic()
        {
            Dictionary<string, string> configDic = new Dictionary<string, string>();
            configDic.Add("登录用户编号", "UserID");
            configDic.Add("登录用户部门编号", "DepartmentID");
            configDic.Add("登录用户岗位编号", "PostID");

            return configDic;
           
        }
       
    }
}
