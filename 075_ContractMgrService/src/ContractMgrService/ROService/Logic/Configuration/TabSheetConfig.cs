/*
 * Exposes tab-sheet configuration over the RemObjects SDK and keeps the rows that describe tab
 * sheets in the database. The invoker reads each request's named parameters and calls the matching
 * ITabSheetConfigService method on the given instance. It then writes that method's bool Result
 * and out strings into the response. The activator supplies new TabSheetConfigService instances to
 * the server. TabSheetConfig reads, inserts, updates and deletes FormTabSheetUIControl rows using
 * parameterized SQL built by SqlUtil, and passes row data in and out as DataSet XML. Each data
 * method reuses the inherited strSql and paraList fields and clears paraList before filling it,
 * and each reports failure as false plus errMsg rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;

using RemObjects.SDK.Server;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Logic.Configuration
{
    /// <summary>
    /// Every Invoke_ method follows the same order: read the request parameters by name, call the
    /// service, turn the message into a response, write Result, then write each out value, then
    /// finalize.
    /// </summary>
    [InvokerAttribute]
    public class TabSheetConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public TabSheetConfigService_Invoker()
            : base()
        {
        }
        public static void Invoke_GetTabCaption(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The names passed to Read* must match the names the client wrote, or the request
            // cannot be read.
            var __Param_funId = __Message.ReadInt32("funId");
            var __Param_language = __Message.ReadAnsiString("language");
            string __Param_dataXml;
            string __Param_errMsg;

            // The cast throws if the activated instance does not implement ITabSheetConfigService;
            // all reads above are done before the response is started.
            bool __Result = ((ITabSheetConfigService)__Instance).GetTabCaption(__Param_funId, __Param_language, out __Param_dataXml, out __Param_errMsg);

            // The response is started only after the call returns, so the out values exist before
            // they are written.
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"GetTabCaption");

            // Result is written even when false, and errMsg is written too, so the client gets the
            // failure text along with the flag.
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", __Param_dataXml);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            // FinalizeMessage comes after the last Write call; values written later would not be
            // part of the response.
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        public static void Invoke_GetTabSheetID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_funId = __Message.ReadInt32("funId");
            var __Param_tabSheetType = __Message.ReadAnsiString("tabSheetType");
            var __Param_tabSheetID = __Message.ReadAnsiString("tabSheetID");
            string __Param_ID;
            string __Param_errMsg;
            // Three inputs, function number, tab sheet type and tab sheet ID, together pick a
            // single ID to return.
            bool __Result = ((ITabSheetConfigService)__Instance).GetTabSheetID(__Param_funId, __Param_tabSheetType, __Param_tabSheetID, out __Param_ID, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"GetTabSheetID");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("ID", __Param_ID);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        /// <summary>
        /// Only the success flag and errMsg come back; the new row's ID is not returned.
        /// </summary>
        public static void Invoke_InsertTablSheet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_dataXml = __Message.ReadAnsiString("dataXml");
            string __Param_errMsg;

            bool __Result = ((ITabSheetConfigService)__Instance).InsertTablSheet(__Param_dataXml, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"InsertTablSheet");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        /// <summary>
        /// The ID selects the row, and dataXml carries the new column values.
        /// </summary>
        public static void Invoke_UpdateTabSheet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_ID = __Message.ReadAnsiString("ID");
            var __Param_dataXml = __Message.ReadAnsiString("dataXml");
            string __Param_errMsg;

            bool __Result = ((ITabSheetConfigService)__Instance).UpdateTabSheet(__Param_ID, __Param_dataXml, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"UpdateTabSheet");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        public static void Invoke_GetTabSheetIDAndGNID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_ID = __Message.ReadAnsiString("ID");
            string __Param_dataXml;
            string __Param_errMsg;

            // The returned dataXml may hold either of two column sets, depending on which table
            // answered.
            bool __Result = ((ITabSheetConfigService)__Instance).GetTabSheetIDAndGNID(__Param_ID, out __Param_dataXml, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"GetTabSheetIDAndGNID");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("dataXml", __Param_dataXml);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        public static void Invoke_GetInputUIID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_funId = __Message.ReadInt32("funId");
            var __Param_tabSheetID = __Message.ReadAnsiString("tabSheetID");
            string __Param_dataXml;
            string __Param_errMsg;
            
            bool __Result = ((ITabSheetConfigService)__Instance).GetInputUIID(__Param_funId, __Param_tabSheetID, out __Param_dataXml, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"GetInputUIID");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("dataXml", __Param_dataXml);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        public static void Invoke_DeleteTabSheet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_ID = __Message.ReadAnsiString("ID");
            string __Param_errMsg;

            // A false Result with an empty errMsg can mean no row matched the ID.
            bool __Result = ((ITabSheetConfigService)__Instance).DeleteTabSheet(__Param_ID, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"DeleteTabSheet");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
        public static void Invoke_GetSpecialInfoByID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            var __Param_ID = __Message.ReadAnsiString("ID");
            string __Param_outXml;
            string __Param_errMsg;

            // The reply field is named outXml here rather than dataXml, so the client must read it
            // under that name.
            bool __Result = ((ITabSheetConfigService)__Instance).GetSpecialInfoByID(__Param_ID, out __Param_outXml, out __Param_errMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, @"TabSheetConfigService", @"TabSheetConfigService", @"GetSpecialInfoByID");

            __Message.WriteBoolean("Result", __Result);

            __Message.WriteAnsiString("outXml", __Param_outXml);

            __Message.WriteAnsiString("errMsg", __Param_errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// The server calls CreateInstance to get a service object, and each call builds a new
    /// TabSheetConfigService.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute]
    public class TabSheetConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public TabSheetConfigService_Activator()
            : base()
        {
        }
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new TabSheetConfigService();
        }
    }


    /// <summary>
    /// Data access for FormTabSheetUIControl, using the strSql, paraList and dataAccessIntf members
    /// inherited from DataAccessBase.
    /// </summary>
    class TabSheetConfig : DataAccessBase
    {

        /// <summary>
        /// Returns, as XML, the tab sheets of one function joined to SysModuleList, with captions
        /// taken from the column named by language.
        /// </summary>
        public bool GetTabCaption(int funId, string language, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // language becomes part of the SQL text as a column name, and a column name cannot
                // be a parameter, so it must be one or more letters, digits or underscores; null
                // becomes empty and fails, and "en us" fails on its space.
                if (!Regex.IsMatch(language ?? string.Empty, @"^\w+$"))
                {
                    errMsg = "Invalid language column.";
                    return false;
                }
                // With language "EN", the select list ends in SysModuleList.EN as 功能名称 and
                // FormTabSheetUIControl.EN, so both tables must have that column.
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("ID,EMGNID,SysModuleList." + language + " as 功能名称,TabeSheetType,TabSheetID,FormTabSheetUIControl." + language, "FormTabSheetUIControl,SysModuleList", "FormTabSheetUIControl.EMGNID=SysModuleList.功能编号 and EMGNID=@funId");
                paraList.Clear();
                paraList.Add("@funId", funId);
                // No matching rows still gives success, with XML for an empty DataSet.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // errMsg gets the text ExceptionHandler builds from the exception, and the method
                // returns false.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        public bool GetTabSheetId(int funId, string tabSheetType, string tabSheetId, out string Id, out string errMsg)
        {
            bool result = false;
            Id = string.Empty;
            errMsg = string.Empty;

            try
            {
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("ID", "FormTabSheetUIControl", "EMGNID=@funId and TabeSheetType=@tabSheetType and TabSheetID=@tabSheetID");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@tabSheetType", tabSheetType);
                paraList.Add("@tabSheetID", tabSheetId);
                // ExecuteScalar yields the first column of the first row; with no row it is null
                // and Id becomes "", and a DBNull value also gives "".
                object obj = dataAccessIntf.ExecuteScalar(CommandType.Text, strSql, paraList);
                Id = (obj == null) ? "" : obj.ToString();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// Inserts one FormTabSheetUIControl row whose columns and values come from the first row
        /// of the first table in dataXml.
        /// </summary>
        public bool InsertTabSheet(string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                // An XML with no rows returns false and leaves errMsg empty.
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    result = false;
                }
                else
                {
                    // Column names are put into the SQL text unquoted, so each must pass the same
                    // word-character check used for language.
                    if (!HasValidColumnNames(ds.Tables[0]))
                    {
                        errMsg = "Invalid column name.";
                        return false;
                    }
                    StringBuilder stringBuilder1 = new StringBuilder();
                    StringBuilder stringBuilder2 = new StringBuilder();
                    // Only the first row is inserted; any further rows in the XML are ignored.
                    DataRow dataRow = ds.Tables[0].Rows[0];
                    int index = 0;
                    paraList.Clear();
                    foreach (DataColumn dc in ds.Tables[0].Columns)
                    {
                        stringBuilder1.Append(dc.ColumnName);
                        stringBuilder1.Append(",");
                        // Parameters are numbered by column position: for columns EMGNID and
                        // TabSheetID the lists become "EMGNID,TabSheetID" and "@p0,@p1".
                        string paraName = "@p" + index++;
                        stringBuilder2.Append(paraName);
                        stringBuilder2.Append(",");
                        // Each value is sent as its string form, so a DBNull cell is sent as ""
                        // rather than as NULL.
                        paraList.Add(paraName, dataRow[dc.ColumnName].ToString());
                    }
                    // Drops the trailing comma from each list; with no columns the length is 0,
                    // Remove throws, and the catch returns false.
                    stringBuilder1.Remove(stringBuilder1.Length - 1, 1);
                    stringBuilder2.Remove(stringBuilder2.Length - 1, 1);

                    strSql = MinoLix.Util.Str.SqlUtil.GetInsertsql("FormTabSheetUIControl", stringBuilder1.ToString(), stringBuilder2.ToString());
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// Overwrites the row with the given ID, setting every column in the first XML row to that
        /// row's values.
        /// </summary>
        public bool UpdateTabSheet(string id, string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    result = false;
                }
                else
                {
                    if (!HasValidColumnNames(ds.Tables[0]))
                    {
                        errMsg = "Invalid column name.";
                        return false;
                    }
                    StringBuilder stringBuilder = new StringBuilder();
                    DataRow dataRow = ds.Tables[0].Rows[0];
                    int index = 0;
                    paraList.Clear();
                    foreach (DataColumn dc in ds.Tables[0].Columns)
                    {
                        // The @v prefix keeps the SET parameters separate from @ID; for columns
                        // TabSheetID and EMGNID the text is "TabSheetID=@v0,EMGNID=@v1".
                        string paraName = "@v" + index++;
                        stringBuilder.Append(dc.ColumnName);
                        stringBuilder.Append("=");
                        stringBuilder.Append(paraName);
                        stringBuilder.Append(",");
                        paraList.Add(paraName, dataRow[dc.ColumnName].ToString());
                    }
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    // Only the row with ID equal to id is changed; if none matches, nothing
                    // changes and the method still returns true.
                    strSql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("FormTabSheetUIControl", stringBuilder.ToString(), "ID=@ID");
                    // @ID is added after the loop, so paraList ends up holding @v0 to @vN plus
                    // @ID.
                    paraList.Add("@ID", id);
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        public bool GetTabSheetIdAndGnid(string Id, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // First tries FormTabSheetUIControl, where the row gives its function (EMGNID) and
                // tab sheet (TabSheetID).
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("EMGNID,TabSheetID","FormTabSheetUIControl","ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                DataSet ds = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // When no tab page has the ID, the input control of that ID gives its function and
                // tab page, on the same parameter list, which holds only "@ID"; the result of
                // whichever query ran last is what gets returned.
                if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds) == true)
                {
                    strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("EMGNID,EMDisplayTabSheetID", "FormInputUIControl", "ID=@ID");
                    ds = dataAccessIntf.GetDBDataSet(strSql, paraList);
                }
                // Callers must handle both shapes: columns EMGNID and TabSheetID from a tab sheet,
                // or EMGNID and EMDisplayTabSheetID from the fallback; if neither table matches,
                // the XML holds the empty fallback result.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;

        }
        /// <summary>
        /// Lists the sID values in EMUIOtherControl for one function (GNID) and tab page (TabPage)
        /// as XML.
        /// </summary>
        public bool GetIputUIId(int funId, string tabSheetId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("sID", "EMUIOtherControl", "GNID=@EMGNID and TabPage=@EMDisplayTabSheetID");
                paraList.Clear();
                // The parameter names match the EMGNID and EMDisplayTabSheetID columns that the
                // fallback in GetTabSheetIdAndGnid returns, and funId and tabSheetId fill GNID and
                // TabPage.
                paraList.Add("@EMGNID", funId);
                paraList.Add("@EMDisplayTabSheetID", tabSheetId);
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        /// <summary>
        /// Deletes the FormTabSheetUIControl row with the given ID.
        /// </summary>
        public bool DeleteTabSheet(string Id, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                strSql = MinoLix.Util.Str.SqlUtil.GetDelsql("FormTabSheetUIControl", "ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                int rtn = dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                // Success means at least one row was removed; an unknown ID gives false with
                // errMsg left empty.
                if (rtn > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        /// <summary>
        /// Checks every column name against the word-character pattern and stops at the first that
        /// fails; a table with no columns passes.
        /// </summary>
        private static bool HasValidColumnNames(DataTable table)
        {
            foreach (DataColumn dc in table.Columns)
            {
                if (!Regex.IsMatch(dc.ColumnName ?? string.Empty, @"^\w+$"))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns every column of the FormTabSheetUIControl rows whose ID matches, as XML.
        /// </summary>
        public bool GetSpecialInfoById(string Id, out string outXml, out string errMsg)
        {
            bool result = false;
            outXml = "";
            errMsg = "";
            try
            {
                strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "FormTabSheetUIControl", "ID=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                // An unknown ID still returns true, with XML for an empty result.
                outXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;

        }
    }
}
