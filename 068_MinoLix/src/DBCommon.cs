/*
 * Extends DAOBase with generic table access that builds SQL through SqlUtil and runs it through
 * DataAccess or DaoService. Several methods clear the inherited ParamList and refill it, so each
 * call's parameters replace the previous ones, and a method must finish with ParamList before
 * another method uses it. Function numbers are mapped through module records to a view or table
 * name, and user department and rights data come from the employee and rights views. GetBatchData
 * copies a stored search condition under a fresh GUID, rewrites its field list, and loads grid
 * data through the remote grid service.
 */
using MinoLix.CommonService;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.EMGeneral;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;

/// <summary>
/// 对原有DBCommon类的扩展
///  此类对数据库的操作时不涉及EMDataSetAutoDeal动态实体类
/// </summary>
public class DBCommon : DAOBase
{
     /// <summary>
    /// 根据输入值获取新的DataSet数据集，输入指定需返回字段名称、参数
    /// 数据集内容不包含动态字段
    /// 备注：目前只支持两个条件下的查询
    /// </summary>
    /// <param name="outFields">返回字段集合以，隔开</param>
    /// <param name="firstKey">第一个条件参数变量名</param>
    /// <param name="firstValue">第一个条件参数值</param>
    /// <param name="secondKey">第二个条件参数变量名</param>
    /// <param name="secondValue">第二个条件参数值</param>
    /// <returns>得出来的DataSet集</returns>
    public DataSet GetDBDataByField(string outFields, string tableName, string firstKey = null, string firstValue = null, string secondKey = null, string secondValue = null,string orderField=null)
    {
        DataSet ds = new DataSet();
        string strSqlCmd;
        // ParamList is shared by this instance's methods, so leftover parameters from an earlier
        // call would otherwise be sent along.
        ParamList.Clear();
        // With no firstKey, no WHERE clause is built and secondKey/secondValue are ignored, so all
        // rows come back ordered by orderField.
        if (firstKey == null)
        {
            strSqlCmd = SqlUtil.GetSelSql(outFields, tableName,null,orderField);
        }
        else
        {
            string strWhere = "";
            if (secondKey == null)
            {
                // Key names go straight into the SQL text, and each value is bound to a parameter
                // of the same name; for example, firstKey 员工编号 gives 员工编号=@员工编号.
                strWhere = firstKey + "=@" + firstKey;
            }
            else
            {
                // The two conditions are joined with And; secondKey is used only when firstKey is
                // also given.
                ParamList.Add("@" + secondKey, secondValue);
                strWhere = firstKey + "=@" + firstKey + " And " + secondKey + "=@" + secondKey;
            }
            ParamList.Add("@" + firstKey, firstValue);
            strSqlCmd = SqlUtil.GetSelSql(outFields, tableName, strWhere, orderField);
        }
        ds = DataAccess.GetDBDataSet(strSqlCmd, ParamList);
        return ds;
    }

    /// <summary>
    /// 返回删除数据集合所影响行数
    /// </summary>
    public int DeleteTableDataByKeyField(string tableName, string keyField, string keyValue)
    {
        // keyField serves as both the column and the parameter name; every row whose column equals
        // keyValue is deleted, and ExecuteNonQuery's count is returned.
        string strSql = SqlUtil.GetDelsql(tableName, keyField + "=@" + keyField);
        ParamList.Clear();
        ParamList.Add("@" + keyField, keyValue);
        return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
    }

    /// <summary>
    /// 更新数据库一个字段，输入表名、更新字段名、更新字段值、条件字段名、条件字段值
    /// </summary>
    public int UpdateTableOneFieldByKeyField(string tableName, string updateField, string updateValue, string keyField, string keyValue)
    {
        // Both fields become parameters named after their columns; for example, updating 状态 where
        // 编号 matches gives 状态=@状态 and 编号=@编号.
        string strSql = SqlUtil.GetUpdatesql(tableName, updateField + "=@" + updateField, keyField + "=@" + keyField);
        ParamList.Clear();
        ParamList.Add("@" + keyField, keyValue);
        ParamList.Add("@" + updateField, updateValue);
        return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
    }

    /// <summary>
    /// 更新数据库。SQL语句 + 数据集参数
    /// </summary>
    /// <param name="sqlSearch"></param>
    /// <param name="ds"></param>
    /// <returns></returns>
    public bool UpdataDbFramework(string sqlSearch, DataSet ds)
    {
        // SqlCommandBuilder reads the adapter's select text to learn the table and columns from
        // which it derives commands.
        SqlDataAdapter myAdapter = new SqlDataAdapter(sqlSearch, (SqlConnection)DataAccess.GetDbConn());
        SqlCommandBuilder cb = new SqlCommandBuilder(myAdapter);
        // The builder's insert command is set on the adapter before Update runs, so new rows in ds
        // are written as inserts.
        myAdapter.InsertCommand = cb.GetInsertCommand();
        // Update returns the rows written, and AcceptChanges marks all rows unchanged; two new
        // rows give 2 and true, while nothing pending gives 0 and false.
        int rows = myAdapter.Update(ds);
        ds.AcceptChanges();
        //rows>0时代表事务成功，否则不成功
        if (rows > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取对应表名的结构
    /// </summary>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataSet GetDbFramework(string tableName)
    {
        // The condition 1<>1 matches no rows, so only the table's column schema comes back, mapped
        // into the DataSet.
        string strSql = SqlUtil.GetSelSql("*", tableName, "1<>1");
        return DataAccess.GetDBDataSetWithSchema(strSql, null, SchemaType.Mapped);
    }

    /// <summary>
    /// 根据表名获取数据
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="searchField"></param>
    /// <returns></returns>
    public DataSet GetDataByTableName(string tableName, string searchField)
    {
        // There is no condition and no parameters, so every row of the table comes back with the
        // fields listed in searchField.
        string strSql = SqlUtil.GetSelSql(searchField, tableName);
        return DataAccess.GetDBDataSet(strSql, null);
    }

    /// <summary>
    /// 函数调用存储过程
    /// </summary>
    /// <param name="procedureName">存储过程名</param>
    /// <param name="paramList">参数表</param>
    /// <returns></returns>
    public DataSet GetProcedureData(string procedureName, EMParameterList paramList)
    {
        // The connection from GetDbConn is opened before the fill and closed after it; the command
        // is built from the procedure name and paramList, then switched to stored-procedure mode.
        DataAccess.GetDbConn().Open();
        DataSet ds = new DataSet();

        SqlDataAdapter adapter = (SqlDataAdapter)DataAccess.GetDBDataAdapter();
        SqlCommand cmd = (SqlCommand)DataAccess.GetDbCommand(procedureName,paramList);
        cmd.CommandType = CommandType.StoredProcedure;
        adapter.SelectCommand = cmd;
        adapter.Fill(ds);
        DataAccess.GetDbConn().Close();
        return ds;
    }


    /// <summary>
    /// 根据查询语句获取数据对象
    /// </summary>
    /// <param name="createQuerySql"></param>
    /// <param name="appendSql"></param>
    /// <returns></returns>
    public DataSet GetTbDataByPopedomQuery(EMPopedomQueryBuilder createQuerySql, string appendSql = "")
    {
        ParamList.Clear();
        // Names and values are paired by index, so StrParamsNameList and ParamsValueList must have
        // the same length and order.
        for (int i = 0; i < createQuerySql.StrParamsNameList.Count; i++)
        {
            ParamList.Add(createQuerySql.StrParamsNameList[i].ToString(), createQuerySql.ParamsValueList[i]);
        }
        // appendSql is added verbatim to the end of the built SQL, such as an ORDER BY clause, and
        // defaults to empty.
        DataSet ds = DataAccess.GetDBDataSet(createQuerySql.StrOutSQL + appendSql, ParamList);
        return ds;
    }

    /// <summary>
    /// 根据功能编号获取视图或者表的数据结果集
    /// </summary>
    /// <param name="outFields">输出字段 多个以逗号隔开 默认为*号</param>
    /// <param name="gnid">功能编号</param>
    /// <param name="orderField">排序字段</param>
    /// <param name="firstKey">第一个条件参数变量名</param>
    /// <param name="firstValue">第一个条件参数值</param>
    /// <param name="secondKey">第二个条件参数变量名</param>
    /// <param name="secondValue">第二个条件参数值</param>
    /// <returns></returns>
    public DataSet GetViewOrTableDataByGnid(string outFields, string gnid,  string firstKey = null, string firstValue = null, string secondKey = null, string secondValue = null, string orderField = null)
    {
        string dataName = GetViewOrTableNameByGnid(gnid);
        // An unknown gnid, or one with neither a view name nor a table name, raises an exception
        // instead of running a query.
        if (string.IsNullOrEmpty(dataName))
        {
            throw new Exception("此功能编号未找到视图或者表,请检查数据库");
        }
        return GetDBDataByField(outFields, dataName, firstKey, firstValue, secondKey, secondValue, orderField);
    }

    /// <summary>
    /// 根据功能编号获取视图或者表名称
    /// </summary>
    /// <param name="gnid">功能编号</param>
    /// <returns></returns>
    public string GetViewOrTableNameByGnid(string gnid)
    {
        string strViewOrTableName = string.Empty;
        // The view name wins when it is set, the table name is the fallback, and an empty string
        // comes back when neither is set or no module row exists.
        DataSet ds = GetDBDataByField("*", DBTableName.TB_SML, "功能编号", gnid);
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            DataRow dr = ds.Tables[0].Rows[0];
            if (DBNull.Value != dr["数据视图名称"] && !string.IsNullOrEmpty(dr["数据视图名称"].ToString()))
                strViewOrTableName = dr["数据视图名称"].ToString();
            else if (DBNull.Value != dr["数据表名称"] && !string.IsNullOrEmpty(dr["数据表名称"].ToString()))
                strViewOrTableName = dr["数据表名称"].ToString();
        }
        return strViewOrTableName;
    }

    /// <summary>
    /// 获取用户信息
    /// </summary>
    public void GetUserInfo(string userID, string gnid, ref string DeptCode, ref string UpDeptCode, ref string PopedomLevel, ref string strUserManagerialdepartID)
    {
        DataSet dsUser = GetDBDataByField("*", DBTableName.VIEW_YGST,"员工编号",userID);
        // When no employee row matches userID, all four ref values keep whatever the caller passed
        // in.
        if (!DataSetUtil.IsEmptyRows(dsUser))
        {
            DataRow drUser = dsUser.Tables[0].Rows[0];
            DeptCode = drUser.EMGet<string>("部门编号", string.Empty);
            UpDeptCode = drUser.EMGet<string>("上级部门编号", string.Empty);
            // This call throws when the user has no rights row for gnid, and DeptCode and
            // UpDeptCode have already been set by then.
            PopedomLevel = GetPopedomLevelByUserIDAndGNID(userID,gnid);
            strUserManagerialdepartID = drUser.EMGet<string>("所属中心编号", string.Empty);
        }
    }

    /// <summary>
    /// 根据用户和功能编号获取权限等级
    /// </summary>
    /// <param name="userID">用户编号</param>
    /// <param name="gnid">功能编号</param>
    /// <returns></returns>
    public string GetPopedomLevelByUserIDAndGNID(string userID,string gnid)
    {
        string tmpStr = "";
        try
        {

            string strSearch = SqlUtil.GetSelSql("*", DBTableName.VIEW_PO, "UserID=@UserID and 功能编号=@功能编号");
            ParamList.Clear();
            ParamList.Add("@UserID", userID);
            ParamList.Add("@功能编号", gnid);
            DataSet dsRights = DataAccess.GetDBDataSet(strSearch, ParamList);
            // No rights row for this user and function is reported as an exception, which the
            // catch block rethrows.
            if (DataSetUtil.IsEmptyRows(dsRights))
            {
                throw new Exception("当前功能没有权限！");
            }
            // The result is the 管理 column of the first matching row, with string.Empty passed to
            // EMGet as the default.
            tmpStr = dsRights.Tables[0].Rows[0].EMGet<string>("管理", string.Empty);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return tmpStr;
    }

    /// <summary>
    /// 获取表数据
    /// </summary>
    /// <param name="funId"></param>
    /// <param name="keyVal"></param>
    /// <returns></returns>
    public DataSet GetTableData(int funId, string keyVal)
    {
        // Uses the first module row for funId, reading its view name and key field; this throws if
        // no such row exists.
        DataRow dr = GetSysModule(funId).Tables[0].Rows[0];
        string viewName = dr["数据视图名称"].ToString();
        string keyFieldName = dr["关键字段名称"].ToString();
        EMParameterList parameterList = new EMParameterList();
        // The key field name comes from the module record and goes into the SQL text, while keyVal
        // is bound as @keyVal.
        string strSearch = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyVal");
        parameterList.Clear();
        parameterList.Add("@keyVal", keyVal); 
        return DaoService.GetDBDataSet(strSearch, parameterList);
    }
     /// <summary>
    /// 获取表数据
    /// </summary>
    /// <param name="funId"></param>
    /// <param name="keyVal"></param>
    /// <param name="searchFieldItem"></param>
    /// <returns></returns>
    public DataSet GetTableData(int funId, string keyVal,string searchFieldItem="*")
    {
        // A call with only two arguments binds to the overload above, since C# prefers a candidate
        // with no omitted optional parameter; this one is reached only when searchFieldItem is
        // passed.
        DataRow dr = GetSysModule(funId).Tables[0].Rows[0];
        string viewName = dr["数据视图名称"].ToString();
        string keyFieldName = dr["关键字段名称"].ToString();
        EMParameterList parameterList = new EMParameterList();
        string strSearch = SqlUtil.GetSelSql(searchFieldItem, viewName, keyFieldName + "=@keyVal");
        parameterList.Clear();
        parameterList.Add("@keyVal", keyVal); 
        return DaoService.GetDBDataSet(strSearch, parameterList);
    }


  
    /// <summary>
    /// 根据功能编号获取功能模块数据
    /// </summary>
    /// <param name="funId">功能编号</param>
    /// <returns></returns>
    public DataSet GetSysModule(int funId)
    {
        string strSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
        EMParameterList parameterList = new EMParameterList();
        parameterList.Clear();
        // funId is bound as an integer parameter against the module list table; this method uses a
        // local parameter list instead of ParamList.
        parameterList.Add("@funId", funId);
        return DaoService.GetDBDataSet(strSql, parameterList);
    }

    /// <summary>
    /// /通过查询条件xml获取数据
    /// </summary>
    /// <param name="_GUID">当前时间的guid</param>
    /// <param name="KeyFieldName">out 当前查询条件xml对应的表名称</param>
    /// <param name="pageCount">out 返回数据的总页数 </param> 
    /// <param name="AppendSearchFieldItem">可选 不需要启用可传null，如需关联其他字段看功能编号为380000的尾款通知，合同编号那棵上级合同编号传null</param> 
    /// <returns></returns>
    public DataSet GetBatchData(string _GUID, out string KeyFieldName, out int pageCount,string AppendSearchFieldItem=null)
    {

        CalnoTro CS = new CalnoTro();
        string StrSearchXml, StrSearchSql; 
        // Reads the stored search XML and SQL for _GUID, and a new GUID is then created so the
        // rewritten condition is saved apart from the original.
        CS.GetSearchCondition(_GUID, out StrSearchXml, out StrSearchSql); 
        Guid itemGuid = Guid.NewGuid();  
        string strNewGuid = itemGuid.ToString();  
        if (!string.IsNullOrEmpty(StrSearchXml)) {
            // Sets the field list to * and saves the XML under the new GUID.
            DBCommon.UpdateSearchFieldItem(StrSearchXml, strNewGuid, "*");////主目的是去掉sql中的多余字段 去掉对应数据视图或表没有的字段，防止用户拖动复制功能导致错误 
        }
        if (!string.IsNullOrEmpty(AppendSearchFieldItem)) { 
            // With appendField false, this reloads the original XML, sets the field list to
            // AppendSearchFieldItem itself, and saves again under the same new GUID.
            DBCommon.UpdateSearchFieldItem(StrSearchXml, strNewGuid, AppendSearchFieldItem, false);
        }

        AccessROServer GS = new AccessROServer();
        DataSet ds = new DataSet();  
        string DatasetXml, LayoutXmlSource;  
        // Asks the grid service for the new GUID's data; pageCount and KeyFieldName come straight
        // from its reply, and a failed call leaves ds null.
        if (GS.GetGridData().GetGridData(strNewGuid, -100, out pageCount, out KeyFieldName, out DatasetXml, out LayoutXmlSource))
        {
            ds = OperateDataSet.ToDataSet(DatasetXml);
        }
        else
        {
            ds = null;
        }
        return ds;
    }
  
    /// <summary>
    /// Rewrites the first SearchFieldItem node and stores the XML through DBInsert under
    /// strNewGuid; appendField chooses between replacing and merging.
    /// </summary>
    private static void UpdateSearchFieldItem(string strSearchXml, string strNewGuid, string appendSearchFieldItem,bool appendField=false) 
    {  
   
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.LoadXml(strSearchXml);
        if (!appendField)
        {
            xmldoc.SelectNodes("//SearchFieldItem")[0].InnerText = appendSearchFieldItem;
        }
        else
        {
            string tmpStr = string.Empty;
            string newSearchFieldItem = xmldoc.SelectNodes("//SearchFieldItem")[0].InnerText;
          
            // A field list of * is left as it is when merging.
            if (newSearchFieldItem != "*")
            {
                // Both lists are joined, the first empty entry is removed, and Distinct keeps
                // first-seen order; for example, a,b plus b,c, gives a,b,b,c and an empty entry,
                // which becomes a,b,c.
                string[] tmpStrArr = newSearchFieldItem.Split(',');
                List<string> newFieldItemList = tmpStrArr.ToList();
               
                string[] tmpStrArr1 = appendSearchFieldItem.Split(',');
                List<string> tmpFieldItemList = tmpStrArr1.ToList();
                newFieldItemList.AddRange(tmpFieldItemList);
                newFieldItemList.Remove("");
                foreach (var item in newFieldItemList.Distinct())
                {
                    tmpStr += item + ",";
                }
    
                // Each item was followed by a comma, so the last one is trimmed.
                xmldoc.SelectNodes("//SearchFieldItem")[0].InnerText = tmpStr.TrimEnd(',');
            }
          
          
        }
       
        // The XML is saved under strNewGuid on every path, whether or not the field list changed.
        DBInsert GS = new DBInsert();
        GS.SaveSearchConditionXml(strNewGuid, xmldoc.InnerXml); 
    } 
}
