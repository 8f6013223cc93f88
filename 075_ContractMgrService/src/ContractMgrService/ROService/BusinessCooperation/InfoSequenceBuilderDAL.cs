/*
 * Reads rows from the database through the inherited ParamList and DataAccess members.
 * GetTemplateXML fetches the TemplateXML column from EMSLInfoSequenceBuilder by ID, and GetData
 * selects all columns from a view or table the caller names, filtered on a key field the caller
 * also names. Both clear the shared ParamList before adding their single parameter, so values are
 * bound as parameters while the caller's view and field names are bracket-quoted into the SQL
 * text.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.Util;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.BusinessCooperation
{
    public class InfoSequenceBuilderDAL: DAOBase
    {
        public InfoSequenceBuilderDAL()
	    {
	    }
        
        #region 信息排序生成器
        /// <summary>
        /// 获取模板XML
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetTemplateXML(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            //初始化值
            string value=null;
            //创建数据集
            DataSet ds1 = new DataSet();
            //数据库操作: 
            string sql = SqlUtil.GetSelSql("TemplateXML", "EMSLInfoSequenceBuilder", " ID=@ID");
            // ParamList is inherited and reused across calls, so clearing it drops any parameters
            // left over from an earlier query.
            ParamList.Clear();
            ParamList.Add("@ID", id);
            ds1 = DataAccess.GetDBDataSet(sql, ParamList);

            if (ds1.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is read; when no row matches, value stays null and
                // null is returned.
                value = ds1.Tables[0].Rows[0]["TemplateXML"].ToString();
            }
            //返回值
            return  value;
        }
        /// <summary>
        /// 通用SQL操作
        /// </summary>        
        /// <param name="strViewName">视图名称</param>
        /// <param name="strKeyFieldName">关键字名称</param>
        /// <param name="strKeyFieldVal">关键字值</param>
        /// <returns>返回记录集</returns>
        public DataSet GetData(string strViewName, string strKeyFieldName, string strKeyFieldVal)
        {
            //创建数据集
            DataSet ds = new DataSet();               
            //数据库操作: 
            string strsql = SqlUtil.GetSelSql("*", QuoteIdentifier(strViewName), QuoteIdentifier(strKeyFieldName) + "=@Val");
            ParamList.Clear();
            ParamList.Add("@Val", strKeyFieldVal);
            //执行SQL语句，获取要显示的数据集
            ds = DataAccess.GetDBDataSet(CommandType.Text, strsql, ParamList);
            return ds;
        }

        /// <summary>
        /// Bracket-quotes each dot-separated part, e.g. "dbo.My]View" becomes "[dbo].[My]]View]"; a
        /// part already written as "[x]" is unwrapped and unescaped first, so it comes out as "[x]"
        /// instead of being wrapped twice.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
        #endregion     
    }   
}
