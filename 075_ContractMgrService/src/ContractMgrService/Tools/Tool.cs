/*
 * Static helpers: one joins any sequence into a comma-separated string, and one turns a count into
 * a success flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ContractMgrService.Tools
{
    /// <summary>
    /// 工具类　包括转换函数
    /// </summary>
    public static class Tool
    {
        #region 将IEnumerable对象中元素使用逗号连接的方法
        /// <summary>
        /// 将IEnumerable对象中元素使用逗号连接的方法
        /// </summary>
        /// <param name="list">要转换的目标</param>
        /// <param name="hasWhitespace">连接的逗号是否带有空格</param>
        /// <returns></returns>
        public static string ConcatToCSV(System.Collections.IEnumerable list, bool hasWhitespace)
        {
            // A null sequence yields an empty string rather than an exception.
            if (list == null)
            {
                return string.Empty;
            }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (var item in list)
            {
                // Elements must be non-null, since ToString is called on each one.
                builder.Append(item.ToString());

                builder.Append(",");

                if (hasWhitespace)
                {
                    builder.Append(" ");
                }
            }

            // Removes the separator after the last element. For example, items 1, 2, 3 with
            // hasWhitespace true build 1, 2, 3, plus a trailing space, and removeCount 2 leaves 1,
            // 2, 3. An empty sequence leaves length 0, so nothing is removed.
            if (builder.Length > 0)
            {
                int removeCount = 1 + (hasWhitespace ? 1 : 0);
                builder.Remove(builder.Length - removeCount, removeCount);
            }

            return builder.ToString();
        }

        /// <summary>
        /// 返回确认是否删除成功
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static bool GetRetVal(int count)
        {
            // True only for a positive count; zero or a negative count gives false.
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #endregion
    }
}
