/*
 * Reads, updates and inserts a user's row in the SysEMPersonalityConfig table through members
 * inherited from DataAccessBase. strSql holds the SQL text, paraList holds the named parameters,
 * and dataAccessIntf runs them. Each public method wraps a private query method, turns exceptions
 * into a message logged by ExceptionHandler, and reports success as a bool. Because strSql and
 * paraList are shared instance fields, every private method rebuilds the SQL and clears the
 * parameters before adding its own. UpdateConfig needs an existing row for the user, while
 * SaveConfig adds one.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using System.Xml;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.SystemTools {
    /// <summary>
    /// 个性化设置业务逻辑类
    /// </summary>
    public class IndividualityConfig : ContractMgrService.ROService.Common.DataAccessBase{
         
         /// <summary>
        /// 根据人员编码获取个性化设置
         /// </summary>
         /// <param name="userID"></param>
         /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetConfig(string userID,out string dataXml,out string errMsg) {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try {
                // The DataSet is fetched with its schema mapped, then DSXmlConvertor turns it into
                // XML. A user without a row still yields true, since no exception occurs.
                System.Data.DataSet reDs = GetIndividualityConfiguration(userID);
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(reDs);
                result = true;
            } catch (Exception ex) {
                // On failure dataXml stays empty, because it is only assigned after both steps
                // succeed.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 根据登陆人员获取相应的个性化设置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private System.Data.DataSet GetIndividualityConfiguration(String userId) {

            // The user id is bound as @userId rather than placed in the SQL text. The WHERE clause
            // selects every column of that user's rows.
            strSql = SqlUtil.GetSelSql("*", "SysEMPersonalityConfig", "UserID=@userId");
            // paraList is shared with this object's other queries, so parameters left from an
            // earlier call must be cleared first.
            paraList.Clear();
            paraList.Add("@userId", userId);

            return this.dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);

        }

        /// <summary>
        /// 个性化设置修改
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="defaultSearchPageSize"></param>
        /// <param name="defaultWorkRemindPeriod"></param>
        /// <param name="defaultLanguage"></param>
        /// <param name="DisplaySaveAndAdd"></param>
        /// <param name="DisplaySaveAndClose"></param>
        /// <param name="DefaultAssociatePanelOpen"></param>
        /// <param name="DefaultSearchTreePanelOpen"></param>
        /// <param name="DetailGridEditMode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateConfig(string userID, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage,
            bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen,bool DefaultSearchTreePanelOpen,string DetailGridEditMode, out string errMsg) {

            bool result = false;
            errMsg = "";

            try {
                //因为没有添加事物
                int row = UpdateIndividualityConfiguration(userID, defaultSearchPageSize, defaultWorkRemindPeriod, defaultLanguage,DisplaySaveAndAdd,
                    DisplaySaveAndClose,DefaultAssociatePanelOpen, DefaultSearchTreePanelOpen, DetailGridEditMode);

                // ExecuteNonQuery returns the affected row count, and zero means no row has this
                // UserID. For example, a user with no saved row gets false with an empty errMsg;
                // such a row is created by SaveConfig.
                if (row > 0) {
                    result = true;
                } else {
                    result =false ;
                }
            } catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 修改个性化设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="defaultSearchPageSize"></param>
        /// <param name="defaultWorkRemindPeriod"></param>
        /// <param name="defaultLanguage"></param>
        /// <returns></returns>
        private int UpdateIndividualityConfiguration(String userId, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage,
            bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen,bool DefaultSearchTreePanelOpen,string DetailGridEditMode) {
            // Every setting column is overwritten in one UPDATE. The column DefaultSearchTreeOpen
            // takes the parameter @DefaultSearchTreePanelOpen, so both names must be kept in step
            // whenever either changes.
            strSql = SqlUtil.GetUpdatesql("SysEMPersonalityConfig", "defaultSearchPageSize=@PageSize,defaultWorkRemindPeriod=@WorkRemindPeriod," +
                "defaultLanguage=@Language," +
                "DisplaySaveAndAdd=@DisplaySaveAndAdd,DisplaySaveAndClose=@DisplaySaveAndClose,DefaultAssociatePanelOpen=@DefaultAssociatePanelOpen,DefaultSearchTreeOpen=@DefaultSearchTreePanelOpen" +
                ",DetailGridEditMode=@DetailGridEditMode", "UserID=@userId");

            paraList.Clear();
            paraList.Add("@PageSize", defaultSearchPageSize);
            paraList.Add("@WorkRemindPeriod", defaultWorkRemindPeriod);
            // Keys are added by name, not in SQL order, so each key must match a placeholder in
            // strSql exactly. The flag settings are passed as bool values.
            paraList.Add("@DisplaySaveAndAdd", DisplaySaveAndAdd);
            paraList.Add("@DisplaySaveAndClose", DisplaySaveAndClose);
            paraList.Add("@DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
            paraList.Add("@Language", defaultLanguage);
            paraList.Add("@userId", userId);
            paraList.Add("@DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen); 
            paraList.Add("@DetailGridEditMode", DetailGridEditMode);
            // Returns the affected row count that UpdateConfig checks against zero.
            return this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }


        public bool SaveConfig(string userID, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage,
            bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen,string DetailGridEditMode, out string errMsg) {
         bool result = false;
            errMsg = "";

            try {
                //因为没有添加事物
                int row = InsertIndividualityConfiguration(userID, defaultSearchPageSize, defaultWorkRemindPeriod, defaultLanguage, DisplaySaveAndAdd,
                    DisplaySaveAndClose, DefaultAssociatePanelOpen, DefaultSearchTreePanelOpen, DetailGridEditMode);

                // A positive count means the insert succeeded; any exception from the insert
                // becomes false with the logged message.
                if (row > 0) {
                    result = true;
                } else {
                    result =false ;
                }
            } catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }

        private int InsertIndividualityConfiguration(String userId, string defaultSearchPageSize, string defaultWorkRemindPeriod, string defaultLanguage,
            bool DisplaySaveAndAdd, bool DisplaySaveAndClose, bool DefaultAssociatePanelOpen, bool DefaultSearchTreePanelOpen,string DetailGridEditMode) {
            // The column list and the value list are paired by position, so UserID takes @userId,
            // DefaultSearchTreeOpen takes @DefaultSearchTreePanelOpen, and so on. Adding a setting
            // means adding it to both lists and to paraList.
            strSql = SqlUtil.GetInsertsql("SysEMPersonalityConfig", "UserID,defaultSearchPageSize,defaultWorkRemindPeriod,defaultLanguage,DisplaySaveAndAdd,DisplaySaveAndClose,DefaultAssociatePanelOpen,DefaultSearchTreeOpen,DetailGridEditMode", "@userId,@PageSize,@WorkRemindPeriod,@Language,@DisplaySaveAndAdd,@DisplaySaveAndClose,@DefaultAssociatePanelOpen,@DefaultSearchTreePanelOpen,@DetailGridEditMode");

            paraList.Clear();
            paraList.Add("@PageSize", defaultSearchPageSize);
            paraList.Add("@WorkRemindPeriod", defaultWorkRemindPeriod);
            paraList.Add("@DisplaySaveAndAdd", DisplaySaveAndAdd);
            paraList.Add("@DisplaySaveAndClose", DisplaySaveAndClose);
            paraList.Add("@DefaultAssociatePanelOpen", DefaultAssociatePanelOpen);
            paraList.Add("@Language", defaultLanguage);
            paraList.Add("@userId", userId);
            paraList.Add("@DefaultSearchTreePanelOpen", DefaultSearchTreePanelOpen);
            paraList.Add("@DetailGridEditMode", DetailGridEditMode);
            // Returns the inserted row count that SaveConfig checks against zero.
            return this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);

        }
    }
}
