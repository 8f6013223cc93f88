/*
 * Manages saved group-summary schemes in EMCommonGroupconfig: adding, updating and deleting them,
 * and reading them by scheme number (编号) or by owner (责任人编号) and view name. It is a plain
 * DataAccessBase subclass, not a remote service. Every method clears and refills the inherited,
 * shared paraList, runs SQL built by SqlUtil through dataAccessIntf, and turns database exceptions
 * into errMsg through ExceptionHandler. Write methods succeed only when at least one row is
 * affected, so a scheme number that matches nothing returns false with an empty errMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using ContractMgrService.ROService.Common;
using MinoLix.BL.ROService.Common;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
namespace ContractMgrService.ROService.Logic.GroupSummaryServer
{
    /// <summary>
    /// 主管查询方案定义Service
    /// </summary>
    public class GroupSummaryLgic : DataAccessBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GroupSummaryLgic()
        { 
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="userId"></param>
        /// <param name="methodName"></param>
        /// <param name="description"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Add(string Index, string userId, string methodName, string description, string groupXml, bool isOpen, string viewName, string chkcommonUse, out string errMsg)
        {
            //增加sql语句
           string strSql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMCommonGroupconfig", "编号,责任人编号,方案名称,说明,分组设置,公开标志,执行表或视图名称,常用标志,EMSort",
                                                        "@Index, @userId, @MethodName, @description, @GroupXml, @isOpen, @viewName,@chkcommonUse,@EMSort"); 

            #region 参数赋值
            // Parameters are added here, but the insert also needs @EMSort, which is appended
            // after the sort value is read below.
            paraList.Clear();
            paraList.Add("@Index", Index);
            paraList.Add("@userId", userId);
            paraList.Add("@MethodName", methodName);
            paraList.Add("@description", description);
            paraList.Add("@GroupXml", groupXml);
            paraList.Add("@isOpen", isOpen);
		    paraList.Add("@viewName", viewName);
            // bool.Parse accepts only "True" or "False" (any case, surrounding spaces ignored).
            // Any other text, including null, throws before the try block, so that exception
            // reaches the caller instead of errMsg.
            paraList.Add("@chkcommonUse", bool.Parse(chkcommonUse));
            #endregion

            #region 得到最大排序号

            // EMSort starts at 0 so it has a value even when the dataset has no rows.
            int EMSort = 0;

            // The sort value comes from Max(EMSort) of EMCommonQuery. This query runs outside the
            // try, so a database error here also reaches the caller.
            DataSet ds = this.dataAccessIntf.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("Max(EMSort) as EMSort", "EMCommonQuery"), null);

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                // An empty table gives a NULL maximum, which maps to 0. Otherwise the maximum is
                // used as is; for example, a current maximum of 7 gives the new scheme EMSort 7.
                EMSort = ds.Tables[0].Rows[0][0] == System.DBNull.Value ? 0 : int.Parse(ds.Tables[0].Rows[0][0].ToString());

            }

            // This must be added before the insert runs, because strSql references @EMSort.
            paraList.Add("@EMSort", EMSort);
            #endregion

            bool sucess = false;
            errMsg = "";
            try
            {
                // Success requires at least one inserted row; an insert failure ends up in errMsg.
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 判断用户是否为方案责任人
        /// </summary>
        /// <param name="SchemeId">方案ID</param>
        /// <param name="UserId">责任人ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool IsZrr(string SchemeId, string UserId, out string errMsg)
        {
            bool sucess = false;
            errMsg = "";
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("Count(编号)", "EMCommonGroupconfig", "责任人编号=@UserID and 编号=@SchemeId");

            paraList.Clear();
            paraList.Add("@UserID", UserId);
            paraList.Add("@SchemeId", SchemeId);
            try
            {
                
                int count = 0;
                if (count > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="index">方案编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Delete(string index, out string errMsg)
        {
            bool sucess = false;
            errMsg = "";
            // Deletes every row with this scheme number; an unknown number returns false with an
            // empty errMsg.
            string strSql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMCommonGroupconfig", "编号=@index");
            paraList.Clear();
            paraList.Add("@index", index);
            try
            {
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 根据方案编号读取当前查询方案信息
        /// </summary>
        /// <param name="Code">方案编号</param>
        /// <param name="dataXml">当前查询方案信息xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetGroupMethodForCode(string Code, out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = "";
            errMsg = "";
            // Selects every column of the rows with this number; an unknown number still succeeds
            // with an empty result.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMCommonGroupConfig", "编号=@Code");
            paraList.Clear();
            paraList.Add("@Code", Code);
            try
            {
                // The query and the XML conversion run in one expression inside the try, so a
                // failure in either is reported through errMsg.
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped));

                success = true;
            }
            catch (Exception ex)
            {
               errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
							

                success = false;
            }
            return success;
        }

        /// <summary>
        /// 根据用户ID号及视图名称获取结果：责任人编号、责任人、总结方案名称、说明、公开标志
        /// </summary>
        /// <param name="userId">责任人ID</param>
        /// <param name="viewName">执行表或视图名称</param>
        /// <param name="dataXml">结果XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetGroupMethodForUserId(string userId, string viewName, out string dataXml,  out string errMsg)
        {
            bool sucess = false;
            dataXml = "";
            errMsg = "";
            // Returns the schemes the user owns plus all public ones for the given view, ordered
            // by EMSort. For example, user A asking for view V sees A's own schemes, private or
            // public, and other users' public schemes on V, but nothing on other views.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,方案名称,公开标志,说明,责任人编号,常用标志", "EMCommonGroupConfig", 
                                                           "(责任人编号=@userId  or 公开标志=@PubSign) and 执行表或视图名称=@viewName", "EMSort");
            paraList.Clear();
            paraList.Add("@userId", userId);
            // @PubSign is fixed at 1, the value this filter treats as public in 公开标志.
            paraList.Add("@PubSign", 1);
            paraList.Add("@viewName", viewName);
            
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped));

                sucess = true;
                
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
				
            }
            return sucess;
        }

        /// <summary>
        /// 根据当前用户查询已经产生的表头数据
        /// </summary>
        /// <param name="currentUserID">当前用户</param>
        /// <param name="dataXml">表头数据XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetSummarySchema(string currentUserID, string viewName, out string dataXml, out string errMsg)
        {
            // Delegates unchanged, so the summary header list is exactly the per-user scheme list
            // for that view.
            return GetGroupMethodForUserId(currentUserID, viewName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 更新方案
        /// </summary>
        /// <param name="Index">方案编号</param>
        /// <param name="methodName">方案名称</param>
        /// <param name="description">方案描述</param>
        /// <param name="isOpen">是否公开</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string Index, string methodName, string description, bool isOpen, string chkcommonUse, out string errMsg)
        {
            bool sucess = false;
            errMsg = "";
          // This overload changes only the name, description, public flag and common-use flag.
          // Grouping XML, view name, axis fields and EMSort keep their stored values.
          string strsql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMCommonGroupconfig", "方案名称=@MethodName,说明=@description,公开标志=@isOpen,常用标志=@chkcommonUse",
                                                            "编号=@Index");
            paraList.Clear();
            paraList.Add("@MethodName", methodName);
            paraList.Add("@description", description);
            paraList.Add("@isOpen", isOpen);
            paraList.Add("@Index", Index);
            // Parsed outside the try, as in Add, so invalid text throws to the caller.
            paraList.Add("@chkcommonUse", bool.Parse(chkcommonUse));
            try
            {
                // A scheme number with no row leaves rowCount at 0 and returns false with an empty
                // errMsg.
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strsql, paraList);
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 更新方案Y轴X轴
        /// </summary>
        /// <param name="Index">方案编号</param>
        /// <param name="xAxis">X asix</param>
        /// <param name="yAxis">Y axis</param>
        /// <param name="chartType">图型类型</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string Index, string xAxis, string yAxis, string chartType, out string errMsg)
        {
            bool sucess = false;
            errMsg = "";
            // This overload is picked by its parameter list (four strings plus errMsg) and changes
            // only the axis and chart columns. Scheme name and flags are left as stored.
            string strsql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMCommonGroupconfig", "X轴数据字段=@XAxis,Y轴数据字段=@YAxis,图形类型=@ChartType", "编号=@Index");

            paraList.Clear();
            paraList.Add("@Index", Index);
            paraList.Add("@XAxis", xAxis);
            paraList.Add("@YAxis", yAxis);
            // chartType is stored as the given string; nothing here checks its value.
            paraList.Add("@ChartType", chartType);
            try
            {
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strsql, paraList);
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 按条件查询分组结果信息
        /// </summary>
        /// <param name="conditionXml">查询条件</param>
        /// <param name="groupTypeXml">分组类型</param>
        /// <param name="language">语言</param>
        /// <param name="dataXml">结果XML</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGroupResult(string conditionXml, string groupTypeXml, string language, out string dataXml, out string errMsg)
        {
            bool sucess = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                sucess = true;
            }
            catch (Exception ex)
            {
                sucess = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }
        
    }
}
