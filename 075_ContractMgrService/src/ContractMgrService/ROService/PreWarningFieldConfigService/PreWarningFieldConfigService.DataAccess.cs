/*
 * Defines the remote contract and server implementation for per-user field lists stored in
 * EMPreWarningFieldConfig, keyed by function number and person ID. It also looks up a function's
 * view fields and its key field in 配置表1. Each method clears the shared paraList, binds named
 * parameters, runs one SQL statement through dataAccessIntf and reports success as a flag. Any
 * exception is logged and its message returned in errMsg. Query results are returned as XML built
 * from the DataSet.
 */
using System;
using System.Linq;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using System.Data;

using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.HandCream;
namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    /// <summary>
    /// All five are request methods whose flag and out values go back to the caller in the
    /// response. The invoker reads and writes them by the parameter names used here.
    /// </summary>
    public interface IPreWarningFieldConfigService
    {

        /// <summary>
        /// 通过功能代码获取整表字段配置情况
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetConfig(int funID, string userID, out string dataXml, out string errMsg);

        /// <summary>
        /// 更新字段配置
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="userID"></param>
        /// <param name="fieldList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg);

        /// <summary>
        /// 插入新配置记录
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="userID"></param>
        /// <param name="fieldList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool InsertConfig(int funID, string userID, string fieldList, out string errMsg);


        /// <summary>
        /// 获取列表功能的字段
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取一个模块主键
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="keyField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg);
    }

    // remove the InvokerClass attribute if you don't want compiler optimizations to increase service performance
    [Service(Name = "PreWarningFieldConfigService", InvokerClass = typeof(PreWarningFieldConfigService_Invoker), ActivatorClass = typeof(PreWarningFieldConfigService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public partial class PreWarningFieldConfigService : Service, RemObjects.SDK.IROService, IPreWarningFieldConfigService
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
   
        /// <summary>
        /// The constructor only runs the empty designer setup; the data access members used below
        /// come from the other part of this partial class.
        /// </summary>
        public PreWarningFieldConfigService()
        {
            InitializeComponent();
      
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // Only a managed dispose touches components, which stays null because
            // InitializeComponent adds nothing.
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(aDisposing);
        }


        #region GetConfig
        /// <summary>
        /// Returns every configuration row for the function and user pair. With no match, the XML
        /// describes an empty result and the method still returns true.
        /// </summary>
        public virtual bool GetConfig(int funID, string userID, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                // The placeholder names in the SQL must match the names added to paraList below.
                string sql = "select * from EMPreWarningFieldConfig where 功能号=@fun and 人员标识=@user";
                // Cleared because paraList is shared by all methods of the instance and would
                // otherwise still hold another call's parameters.
                paraList.Clear();
                paraList.Add("@fun", funID);
                paraList.Add("@user",userID);

                DataSet ds =dataAccessIntf.GetDBDataSet(sql,paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                result = true;
            }
            catch (Exception ex)
            {
                // When anything in the try block throws, dataXml stays empty and result stays
                // false.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
        #endregion


        #region UpdateConfig
        /// <summary>
        /// Changes only the field list column for one function and user pair.
        /// </summary>
        public virtual bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                string sql = "update EMPreWarningFieldConfig set 字段清单=@fieldList where 功能号=@funID and 人员标识=@userID";
                paraList.Clear();
                paraList.Add("@fieldList", fieldList);
                paraList.Add("@funID", funID);
                paraList.Add("@userID", userID);

                // The affected-row count is ignored, so if no row exists for the pair nothing is
                // updated and the method still returns true.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
        #endregion


        #region InsertConfig
        /// <summary>
        /// Nothing here checks for an existing row for this function and user; choosing between
        /// InsertConfig and UpdateConfig is left to the caller.
        /// </summary>
        public virtual bool InsertConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                // Column order here is person, function, field list, and the parameters are added
                // in that order.
                string sql = "insert into EMPreWarningFieldConfig(人员标识,功能号,字段清单) values(@userID,@funID,@fieldList)";
                paraList.Clear();
                paraList.Add("@userID", userID);
                paraList.Add("@funID", funID);
                paraList.Add("@fieldList", fieldList);
                

                dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
        #endregion

        #region 获取列表功能的字段
        /// <summary>
        /// Reads every 配置表1 row whose 功能号 equals the function number, with no further filter.
        /// </summary>
        public virtual bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            dataXml = string.Empty;

            try
            {
                string sql = "select * from 配置表1 where 功能号=@fun";
                paraList.Clear();
                paraList.Add("@fun", funID);
                
                DataSet ds = dataAccessIntf.GetDBDataSet(sql,paraList);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
        #endregion

        #region 获取一个模块主键
        /// <summary>
        /// The key field is looked up by the 配置项 column rather than 功能号, using a value built from
        /// the function number.
        /// </summary>
        public virtual bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            keyField = string.Empty;

            try
            {
                string sql = "select 释义 from 配置表1 where 配置项=@fun";
                paraList.Clear();
                // The number is joined with a fixed suffix, so funID 12 looks up the item
                // "12_Param".
                paraList.Add("@fun", funID+"_Param");

                // A null scalar becomes an empty string. Otherwise the statement is executed a
                // second time, and the text of that second result is used.
                string strval = dataAccessIntf.ExecuteScalar(CommandType.Text, sql, paraList) == null ? "" : dataAccessIntf.ExecuteScalar(CommandType.Text, sql, paraList).ToString();

                // Callers therefore get an empty keyField with a true result, not an error, when
                // the lookup returns null.
                keyField = strval;

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
        #endregion
    }
}
