/*
 * Business-layer wrapper over EMShortcutFunAndAddConfigDAO for a user's permitted function menu,
 * saved shortcuts and the module list. Each read method runs a DAO query and turns the DataSet
 * into XML. On any exception it logs through ExceptionHandler and returns false with the exception
 * text. Saving is passed straight to the DAO, which produces its own result and error message.
 * Each BL instance creates and keeps its own DAO.
 */
using System;
using MinoLix.DA.ROService.EMShortcutFunAndAddConfig;
using System.Data;
using MinoLix.Util.Xml;
using System.Data.Common;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;
namespace MinoLix.BL.ROService.EMShortcutFunAndAddConfig
{
    /// <summary>
    /// 功能描述：快捷功能及其附属的配置的BL层
    /// </summary>
    public class EMShortcutFunAndAddConfigBL
    {
        /// <summary>
        /// Created in the constructor and used by every method.
        /// </summary>
        EMShortcutFunAndAddConfigDAO DAO;
        public EMShortcutFunAndAddConfigBL()
        { 
            DAO = new EMShortcutFunAndAddConfigDAO ();
        }
        /// <summary>
        /// 获取用户权限的功能菜单列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="dataXml">输出XML</param>
        /// <param name="ErrMsg">错误名称</param>
        /// <returns>成功与否</returns>
        public bool GetPopedomList(string userId,out string dataXml, out string ErrMsg )
        {
            bool retValue = false;

            ErrMsg = "";
            dataXml = "";

            try
            {
                
                // On failure dataXml stays empty, so the return value must be checked before the
                // XML is used.
                DataSet dsResult = DAO.GetPopedomList(userId);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsResult);
                retValue = true;
            }
            catch (Exception ex)
            {
                // The handler's returned message is not used; errMsg gets the raw exception
                // message instead.
                ExceptionHandler.GetMessageAndLogByException(ex);
                ErrMsg = ex.Message;
          
            }

            return retValue;
        }
        /// <summary>
        /// 获取用户配置的快捷方式
        /// </summary>
        /// <param name="userId">用户名</param>
        /// <param name="dataXml">输出XML</param>
        /// <param name="ErrMsg">返回错误信息</param>
        /// <returns>成功与否</returns>
        public bool GetShortcutData(string userId, out string dataXml, out string ErrMsg)
        {
            bool retValue = false;

            ErrMsg = "";
            dataXml = "";
            try
            {
                 DataSet dsResult = DAO.GetShortcutData(userId);
                 dataXml = DSXmlConvertor.GetXmlFromDS(dsResult);
                 retValue = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                ErrMsg = ex.Message;
              
            }
             
            return retValue;

        }
        /// <summary>
        /// 保存快捷方式
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="configXml">XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool SaveShortcutData(string userId, string configXml, out string errMsg)
        {
                // There is no try/catch here, so the success flag and errMsg come only from the
                // DAO, and any exception the DAO throws reaches the caller.
                return   DAO.SaveShortcutData(userId,configXml ,out errMsg);

        }
        /// <summary>
        /// 查询模块列表
        /// </summary>
        /// <param name="dataXml">返回集</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns></returns>
        public bool GetSysModuleListDS( out string dataXml, out string ErrMsg)
        {                           
            bool retValue = false;

            dataXml = "";
            ErrMsg = "";

            try
            {
                DataSet ds = new DataSet ();
                ds = DAO.GetSysModuleListDS();

                // Conversion errors are caught by the same handler as query errors.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                retValue = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                ErrMsg = ex.Message;

            }
            return retValue;
        }
    }

}
