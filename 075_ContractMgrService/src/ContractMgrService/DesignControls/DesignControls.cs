/*
 * Builds the serialized description of a design-time form for one function ID, and reads saved
 * control positions. CreateFormControls loads several DataSets through the private query helpers:
 * input or detail-grid controls, display controls, tab sheets, positions and group boxes. It also
 * reads two flags from the cached global config, hands everything to a ClientDesignForm and
 * returns that form's XML. GetControlsPos returns the raw position rows as XML. Both public
 * methods report failure through a bool result and an errMsg out parameter instead of throwing;
 * exceptions are passed to the shared exception handler.
 */
using System;
using System.Collections.Generic;
using MinoLix.ClientDesignControlCreator;
using System.Data;
using System.IO;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using MinoLix.DataCache;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace ContractMgrService.DesignControls
{
    /// <summary>
    /// Each instance opens its own data access object and cache wrapper in the constructor. The
    /// query helpers all go through dataAccessFactory, while cached lookups use dataCache.
    /// </summary>
    public class DesignControls
    {
        /// <summary>
        /// Runs every SQL query issued by this class.
        /// </summary>
        private IEMDataAccess dataAccessFactory;
        /// <summary>
        /// Source of the global config flags and of the cached control and dictionary lists.
        /// </summary>
        private DataCacheFactory dataCache;

        public DesignControls()
        {
            dataAccessFactory = DataAccessCreator.Create();

            dataCache = new DataCacheFactory();
        }

        /// <summary>
        /// Returns true and sets serializedFormControls to the form XML on success. On any
        /// exception it returns false, leaves serializedFormControls empty and puts the handler's
        /// message in errMsg.
        /// </summary>
        public bool CreateFormControls(int emgnid, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            bool isCreated = false;
            serializedFormControls = string.Empty;
            errMsg = string.Empty;

            // Created outside the try so the catch block can also clear its tab pages.
            ClientDesignForm clientDesignControl = new ClientDesignForm();
            try
            {
                clientDesignControl.ControlFlag = controlState;
                // A null or empty dataVindicateXml leaves DVindicatorData null rather than parsing
                // an empty document.
                clientDesignControl.DVindicatorData = string.IsNullOrEmpty(dataVindicateXml) ? null : DSXmlConvertor.GetDSFromXml(dataVindicateXml);
                // Case-sensitive match: only the exact string "Main" loads input controls. Any
                // other value, including null or "main", takes the detail-grid branch.
                if (createType == "Main")
                {
                    clientDesignControl.ControlType = ClientDesignForm.CreateControlType.Main;
                    DataSet inputUIDs = this.GetInputUIControls(emgnid);
                    clientDesignControl.InputUIControl = inputUIDs;
                }
                else
                {
                    clientDesignControl.ControlType = ClientDesignForm.CreateControlType.Detail;
                    DataSet detailGridUIDs = this.GetFormDetailGridUIControl(emgnid);
                    clientDesignControl.InputUIControl = detailGridUIDs;
                }
                // These four loads are shared by both branches and use the same function ID.
                clientDesignControl.DispUIControl = this.GetDispUIControls(emgnid);
                clientDesignControl.TabSheetUIControl = this.GetTabSheetUIControls(emgnid);
                clientDesignControl.ControlPositionDs = this.GetControlPosition(emgnid);
                clientDesignControl.GroupBoxcontrolDs = this.GetControlGroupBox(emgnid);
                // Both flags come from the first entry of the cached global config.
                clientDesignControl.AllowChecked = dataCache.EMDataCache.SysEMGlobalConfig[0].AllowAudaitYouself;
                clientDesignControl.AllowModifyPrincipal = dataCache.EMDataCache.SysEMGlobalConfig[0].AllowEditAutoPrincipal;
                // Runs after all the inputs above are set and before ToXml captures the form.
                clientDesignControl.CreateTabPages(emgnid, language, ieVersion);
                serializedFormControls = clientDesignControl.ToXml();
                // The XML string is already taken, so the pages are cleared before returning; the
                // catch does the same on failure.
                clientDesignControl.TabPages.Clear();
                isCreated = true;
            }
            catch (Exception ex)
            {
                isCreated = false;
                // errMsg receives the text produced by the shared exception handler.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                clientDesignControl.TabPages.Clear();
            }

            return isCreated;
        }

        /// <summary>
        /// Loads the EMDesignControlPos rows for EMGNID and returns the DataSet as XML. It returns
        /// false with a no-data message when the first table is empty, and false with the handler's
        /// message on an exception. controlPosXml stays empty in both failure cases.
        /// </summary>
        public bool GetControlsPos(int EMGNID, out string controlPosXml, out string errMsg)
        {
            bool isGeted = false;
            controlPosXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string selSql = MinoLix.Util.Str.SqlUtil.GetSelSql(null, "EMDesignControlPos", "EMGNID=@EMGNID");
                EMParameterList eMParameterList = new EMParameterList();
                eMParameterList.Add("@EMGNID", EMGNID);
                DataSet controlPosDS = this.dataAccessFactory.GetDBDataSet(selSql, eMParameterList);
                // Only the first table is checked, so a query that succeeds but returns zero rows
                // still yields false.
                if (controlPosDS.Tables[0].Rows.Count > 0)
                {
                    controlPosXml = controlPosDS.GetXml();
                    isGeted = true;
                }
                else
                {
                    errMsg = "没有数据";
                    isGeted = false;
                }
            }
            catch (Exception ex)
            {
                isGeted = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return isGeted;
        }


        #region 获取控件信息

        /// <summary>
        /// Each loader below builds a select on one table or view, filtered by the function ID
        /// column, and binds eMGnid as a parameter. Depending on createType, either the input
        /// loader or the detail-grid loader feeds InputUIControl.
        /// </summary>
        private DataSet GetInputUIControls(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormInputUIControlView", "EMGNID=@funId");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(SelSql, paraList);
        }

        private DataSet GetFormDetailGridUIControl(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormDetailGridUIControlView", "EMGNID=@funId");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(SelSql, paraList);
        }

        private DataSet GetDispUIControls(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormDispUIControl", "EMGNID=@funId");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@funId", eMGnid );
            return this.dataAccessFactory.GetDBDataSet(SelSql, paraList);
        }

        private DataSet GetTabSheetUIControls(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormTabSheetUIControl", "EMGNID=@funId");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@funId", eMGnid);
            return this.dataAccessFactory.GetDBDataSet(SelSql, paraList);
        }

        /// <summary>
        /// Uses the schema-aware query with SchemaType.Mapped, unlike the plain loaders above.
        /// </summary>
        private DataSet GetControlPosition(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMDesignControlPos", "EMGNID=@eMGnid");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@EMGNID", eMGnid);
            return this.dataAccessFactory.GetDBDataSetWithSchema(SelSql, paraList, SchemaType.Mapped);
        }
        /// <summary>
        /// Filters EMUIOtherControl on its GNID column rather than EMGNID; the result becomes
        /// GroupBoxcontrolDs.
        /// </summary>
        private DataSet GetControlGroupBox(int eMGnid)
        {
            string SelSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMUIOtherControl", "GNID=@eMGnid");
            EMParameterList paraList = new EMParameterList();
            paraList.Add("@EMGNID", eMGnid);
            return this.dataAccessFactory.GetDBDataSetWithSchema(SelSql, paraList, SchemaType.Mapped);
        }

        /// <summary>
        /// 获取基础数据下拉列表
        /// </summary>
        /// <param name="eMGnid">功能ID</param>
        /// <param name="createType">创建类型</param>
        /// <returns></returns>
        private Dictionary<string, DataSet> GetBaseDataDS(int eMGnid, string createType)
        {
            // Maps each dictionary ID, as a string, to the rows of its dictionary table. Controls
            // are picked from the cache by function ID and EMImputType 11. Dictionary.Add throws
            // if two picked controls share the same EMDictID.
            Dictionary<string, DataSet> baseDataDSs = new Dictionary<string, DataSet>();
            if (createType == "Main")
            {
                // createType follows the same rule as in CreateFormControls: only "Main" reads
                // input controls, and anything else reads detail-grid controls.
                foreach (MinoLix.EMData.FormInputUIControl inputUIControl in dataCache.EMDataCache.FormInputUIControl.FindAll(new string[] { "EMGNID", "EMImputType" }, new object[] { eMGnid, 11 }))
                {
                    int keyID = inputUIControl.EMDictID;
                    // The dictionary entry supplies both the table name and the field list passed
                    // to GetTableData.
                    MinoLix.EMData.SysBaseDataDict eMBaseData = dataCache.EMDataCache.SysBaseDataDict.FindFirst("ID", keyID);
                    DataSet dsData = this.GetTableData(eMBaseData.KeyFieldName, eMBaseData.DataDictTableName);
                    baseDataDSs.Add(keyID.ToString(), dsData);
                }
            }
            else
            {
                foreach (MinoLix.EMData.FormDetailGridUIControl detailGridUIControl in dataCache.EMDataCache.FormDetailGridUIControl.FindAll(new string[] { "EMGNID", "EMImputType" }, new object[] { eMGnid, 11 }))
                {
                    int keyID = detailGridUIControl.EMDictID;
                    MinoLix.EMData.SysBaseDataDict eMBaseData = dataCache.EMDataCache.SysBaseDataDict.FindFirst("ID", keyID);
                    DataSet dsData = this.GetTableData(eMBaseData.KeyFieldName, eMBaseData.DataDictTableName);
                    baseDataDSs.Add(keyID.ToString(), dsData);
                }
            }

            return baseDataDSs;
        }

        /// <summary>
        /// Selects fieldList from tableName with no where clause, then names the DataSet after the
        /// table.
        /// </summary>
        private DataSet GetTableData(string fieldList, string tableName)
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(fieldList, tableName, null);
            DataSet dsBaseData = this.dataAccessFactory.GetDBDataSet(sql, null);
            dsBaseData.DataSetName = tableName;
            return dsBaseData;
        }

        #endregion
    }

}
