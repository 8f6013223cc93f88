/*
 * Business layer over PreWarningFieldConfigDAO for field configuration keyed by function and user.
 * UpdateConfig, GetConfig and InsertConfig catch any exception, log it through ExceptionHandler,
 * return its message in errMsg and report false. GetViewFieldsByFunID and GetKeyFieldByFunId hand
 * the call straight to the DAO, which fills the out values itself.
 */
using System;
using System.Windows.Forms;
using MinoLix.Common.EmException;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace ContractMgrService.ROService.Logic.PreWarningFieldConfig
{
    class PreWarningFieldConfigBL
    {
        PreWarningFieldConfigDAO dao;

        public PreWarningFieldConfigBL()
        {
            dao = new PreWarningFieldConfigDAO();    
        }

        public bool UpdateConfig(int funId, string userID, string displayFieldList, out string errMsg)
        {
            bool isSucceed = false;

            errMsg = string.Empty;         
            
            try
            {
                int count = dao.UpdateConfig(funId,userID, displayFieldList);
                // Success means the DAO reported at least one affected row. Zero rows, such as
                // when no configuration matches, gives false with an empty errMsg.
                isSucceed = count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                isSucceed = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);

                isSucceed = false;
            }
            return isSucceed;
        }

        public bool GetConfig(int funId, string userID, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;

            dataXml = string.Empty;

            errMsg = string.Empty;

            try
            {
                DataSet preConfig = dao.GetConfig(funId, userID);

                // An empty result set still converts to XML and counts as success.
                dataXml = DSXmlConvertor.GetXmlFromDS(preConfig);

                isSucceed = true;
            }
            catch (Exception ex)
            {
                isSucceed = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);

                isSucceed = false;
            }
            return isSucceed;
        }

        public bool InsertConfig(int funID, string userID, string fieldList,out string errMsg)
        {
            bool isSucceed = false;
            errMsg = string.Empty;
            try
            {
                int count = 0;
                DataSet tempDs = dao.GetConfig(funID, userID);
                // A row is inserted only when none exists for this function and user, which keeps
                // one configuration per pair. If a row exists, count stays 0, so the result is
                // false with errMsg 配置已存在.
                if (DataSetUtil.IsEmptyRows(tempDs))
                {
                    count = dao.InsertConfig(funID, userID, fieldList);
                }
                else
                {
                    errMsg = "配置已存在";
                }

                
                isSucceed = count > 0 ? true : false;
            }
            catch (Exception ex)
            {
                isSucceed = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);

                isSucceed = false;
            }
             return isSucceed;
        }

        /// <summary>
        /// 获取功能关联视图的所有字段
        /// </summary>
        public bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            // This layer adds no exception handling. The DAO's result and out values are returned
            // as they are.
            return dao.GetViewFieldsByFunID(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取功能关联表的主键字段名
        /// </summary>
        public bool GetKeyFieldByFunId( int funId, out string keyField, out string errMsg)
        {
            return dao.GetKeyFieldByFunId(funId, out keyField, out errMsg);
        }
    }
}
