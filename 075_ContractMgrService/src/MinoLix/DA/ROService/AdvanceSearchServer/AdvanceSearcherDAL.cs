/*
 * Data access for saved query schemes in the EMCommonQuery table. It inserts, deletes and updates
 * schemes by 编号 and reads them back by code, name and public flag, or by owner and target table.
 * Every method clears and refills the inherited paraList before running parameterized SQL through
 * the inherited dataAccessIntf, so calls must not overlap on one instance.
 */
using System;
using ContractMgrService.ROService.Common;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Data.OleDb;
using MinoLix.Util.DS;

namespace MinoLix.DA.ROService.AdvanceSearchServer
{
  /// <summary>
  /// The paraList and dataAccessIntf members used below are inherited from DataAccessBase.
  /// </summary>
  public  class AdvanceSearcherDAL :ContractMgrService.ROService.Common.DataAccessBase
    {
      public int Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen, string tableName, string chkcommonUse)
      {
          int reVal;
          string strSql = SqlUtil.GetInsertsql("EMCommonQuery", "编号,责任人编号,方案名称,说明,xml查询条件,xml排序设置,公开标志,执行表或视图名称,常用标志,EMSort", "@code,@userId,@methodName,@description,@searchCondition,@orderSetting,@isOpen,@tableName,@chkcommonUse"+",@EMSort");
          paraList.Clear();
          paraList.Add("@code", code);
          paraList.Add("@userId", userId);
          paraList.Add("@methodName", methodName);
          paraList.Add("@description", description);
          paraList.Add("@searchCondition", searchCondition);
          paraList.Add("@orderSetting", orderSetting);
          paraList.Add("@isOpen", isOpen);
          paraList.Add("@tableName", tableName);
          // bool.Parse accepts only "true" or "false" in any letter case and throws a
          // FormatException for other text.
          paraList.Add("@chkcommonUse", bool.Parse(chkcommonUse));
          //查询按增加顺序排序的字段
          int sortIndex = 0;
          // Before the insert, a separate query reads the largest EMSort in the table, with no
          // parameters.
          DataSet maxDs = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("Max(EMSort) as EMSort", "EMCommonQuery"), null);
          if (!maxDs.IsEmptyRows())
          {    //返回最大排序
              // A NULL maximum, as with an empty table, gives 0; otherwise the current maximum is
              // incremented, for example 7 becomes 8, so the new row sorts after existing ones.
              sortIndex = maxDs.Tables[0].Rows[0][0] == DBNull.Value ? 0 : int.Parse(maxDs.Tables[0].Rows[0][0].ToString()) + 1;
          }
          // Added last, after the maximum lookup, matching the final position of @EMSort in the
          // value list.
          paraList.Add("@EMSort", sortIndex);
          // Returns whatever ExecuteNonQuery returns; the caller decides how to treat it.
          reVal = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
          return reVal;
      }
      public int Del(string code)
      {
          int reVal;
          string strField = "编号=@code";
          string strSql = SqlUtil.GetDelsql("EMCommonQuery", strField);
          paraList.Clear();
          paraList.Add("@code", code);
          // Deletes every EMCommonQuery row whose 编号 equals code.
          reVal = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
          return reVal;
      }
      public int Update(string code, string methodName, string description, bool isOpen,string chkcommonUse)
      {
          int reVal;
          // Only name, description, public flag and common-use flag change; owner, table,
          // conditions and EMSort keep their stored values.
          string strField = "方案名称=@methodName,说明=@description,公开标志=@isOpen,常用标志=@chkcommonUse";
          string strCon = "编号=@code";
          string strSql = SqlUtil.GetUpdatesql("EMCommonQuery", strField, strCon);
          paraList.Clear();
          paraList.Add("@methodName", methodName);
          paraList.Add("@description", description);
          paraList.Add("@isOpen", isOpen);
          paraList.Add("@code", code);
          paraList.Add("@chkcommonUse", bool.Parse(chkcommonUse));
          reVal = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
          return reVal;
      }
      public DataSet GetScheme(string code)
      {
          DataSet ds =null ;
          string strSql = SqlUtil.GetSelSql("*","EMCommonQuery", "编号=@code");
          paraList.Clear();
          paraList.Add("@code", code);
          ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);
          return ds;
      }
      public DataSet GetSchemeByOpenFlag(string code, string methodName, bool isOpen)
      {
          DataSet ds = null;
          // A row is returned only if code, scheme name and public flag all match.
          string strCondition = "编号=@code and 方案名称=@methodName and 公开标志=@isOpen";
          string strSql = SqlUtil.GetSelSql("*", "EMCommonQuery", strCondition);
          paraList.Clear();
          paraList.Add("@code", code);
          paraList.Add("@methodName", methodName);
          paraList.Add("@isOpen", isOpen);
          ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);
          return ds;
      }
      public DataSet GetExistScheme(string userId, string tableName)
      {
          DataSet ds =null ;
          //获取当前userID有权限的公开方案
          string strCondition = "(责任人编号=@userId or 公开标志=@isOpen) and 执行表或视图名称=@tableName";
          // EMSort, which Add fills in increasing order, is passed as the sort column, so schemes
          // come back in creation order.
          string strSql = SqlUtil.GetSelSql("编号,方案名称,公开标志,说明,责任人编号,常用标志,xml查询条件", "EMCommonQuery", strCondition,"EMSort");
          paraList.Clear();
          paraList.Add("@userId", userId);
          paraList.Add("@isOpen", 1);
          paraList.Add("@tableName", tableName);
          ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);
          return ds;
      }
      public DataSet GetSchemeNameAndFlag(string code)
      {
          DataSet ds = null;
          string strCondition = "编号=@code ";
          // Returns only name, description, flags and owner, without the XML conditions or sort
          // settings.
          string strField = "方案名称,说明,公开标志,责任人编号,常用标志";
          string strSql = SqlUtil.GetSelSql(strField, "EMCommonQuery", strCondition,"EMSort");
          paraList.Clear();
          paraList.Add("@code", code);
          ds = dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList);
          return ds;
      }
    }
}
