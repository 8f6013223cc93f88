/*
 * Builds the people to remind for one record. The given users are appended to the config's
 * RemindPostUserList, and when the row has the reference column, FilterEmployees narrows that list
 * according to ReferenceMode.
 */
using System;
using System.Collections.Generic;
using MinoLix.BaseBusiness;
using System.Data;
using System.Linq;
using MinoLix.Util.Collection;

namespace MinoLix.Remind
{
    /// <summary>
    /// 提醒人助手
    /// </summary>
    public class RemindUserHelper
    {
        /// <summary>
        /// 过滤人员
        /// </summary>
        /// <param name="config">提醒配置</param>
        /// <param name="row">行</param>
        /// <param name="userList">人员列表</param>
        /// <returns>过滤后的人员列表</returns>
        public List<string> Filter(EMRemindConfig config, DataRow row, List<string> userList)
        {
            if (config == null)
            {
                return null;
            }
            if (userList != null)
            {
                foreach (string user in userList)
                {
                    // Appends to the config's own list, so the config object itself is modified by
                    // this call.
                    config.RemindPostUserList.Add(user);
                }
            }
            if (row == null)
            {
                // Without a row, no filtering happens and the list is returned as is.
                return config.RemindPostUserList;
            }

            // An exception during filtering is swallowed, and the list is returned as it stood
            // before filtering.
            try
            {
                if (config.ReferenceMode >=0 && row.Table.Columns.Contains(config.ReferenceField))
                {
                    FilterEmployees filter = new FilterEmployees();
                    config.RemindPostUserList = filter.GetFilterEMP(config.RemindPostUserList, row[config.ReferenceField].ToString(), config.ReferenceMode);
                }
            }
            catch (Exception)
            {
            }

            return config.RemindPostUserList;

        }
    }
}
