/*
 * Builds the HTML markup for a multi-condition search panel from configuration tables, keyed by a
 * function GNID and a user code. CreateControl loads four inputs into fields it shares with the
 * helpers: the search-field list (the user's own, else a default plan), the FormInputUIControl
 * rows, the SysBaseViewFindConfig rows, and the data of the view those rows name. It then calls
 * CreateMutilControl once per search field. That method resolves the field, picks an input kind,
 * and appends a caption cell and an input cell to a shared StringBuilder. CreateControl wraps the
 * cells into rows, adds a footer with the logic selector and buttons, and returns the markup with
 * the number of rows it spans.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;
using System.IO;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService;
using Mirono.DEO.Typed;
using MinoLix.DataCache;
using MinoLix.EMData;


namespace MinoLix.CreateControls
{
    /// <summary>
    /// The inherited dataAccessIntf runs the SQL in GetBaseTableData, InitialTableSysBaseDataDict
    /// and CreateMoreSearchCodition; the table and view fetches go through the DataServer field
    /// instead.
    /// </summary>
    public class MulQueryControls :DataAccessBase
    {
        #region
        /// <summary>
        /// Layout sizes read only by GetControlAutoPosition and by the default size in
        /// GetControlPositionFromDataBase; the cell markup in CreateMutilControl uses its own fixed
        /// sizes instead.
        /// </summary>
        private const int iconDefaultTextControlwidth = 200;
        private const int iconDefaultlabelwidth = 100;
        private const int iconDefaultlabelHeight = 20;
        private const int iconDefaultTextControlheight = 20;
        private const int iconDefaultMemoOrImageControlheight = 60;
        private const int iconDefaultMemoOrImageControlwidth = 510;
        private const int iconDefaultTextControlFirstLeft = 120;
        private const int iconDefaultTextControlSecontLeft = 430;
        private const int iconDefaultRowGap = 10;

        /// <summary>
        /// Created once in the constructor and reused by every GetDataXml call and by the
        /// combo-item lookup of type "18".
        /// </summary>
        private DataServer dataServer = null;
        /// <summary>
        /// Written into the CSS display of the date inputs (types "5" and "6"); CreateControl sets
        /// it to "block" before each field.
        /// </summary>
        private string display = string.Empty;
        private string title = string.Empty;
        /// <summary>
        /// Type code of the most recently rendered field, set near the end of CreateMutilControl;
        /// GetControlAutoPosition reads it as the previous control's type, and an empty value means
        /// no control has been placed yet.
        /// </summary>
        public string ControlType = "";
        /// <summary>
        /// Serves two roles: it names the caption column read from form-control, view-config and
        /// combo-item rows, and it picks the title variant in GetLanguage. Any value passed to
        /// CreateControl therefore has to exist as a column in those tables, or the caption lookups
        /// throw.
        /// </summary>
        private string language = "EMFieldCaption";
        /// <summary>
        /// Position and size of the previous control as read by GetControlAutoPosition.
        /// </summary>
        public int iPreLeft = 340;
        public int iPreTop = 20;
        public int iPreHeight = iconDefaultTextControlheight;
        public int iPreWidth = iconDefaultTextControlwidth;
        /// <summary>
        /// Emitted only as the KeyFieldName attribute of type "1" and "8" inputs; nothing in this
        /// class assigns it, so callers set it before CreateControl.
        /// </summary>
        public string strKeyFieldName = "";
        /// <summary>
        /// Backing store for DBSourceDataSet: the data of the configured view, whose column types
        /// decide the input kind of fields missing from FormInputUIControl. CreateControl replaces
        /// it only when that fetch returns data; otherwise a value set by the caller or left from
        /// an earlier call stays in use.
        /// </summary>
        private DataSet SourceDataSet = null;
        /// <summary>
        /// Function GNID of the current CreateControl call, kept so the type "18" branch can load
        /// EMComboItem rows for it.
        /// </summary>
        public int iEMGNID;

        /// <summary>
        /// Both sets are filled by CreateControl and read through Tables[0] in CreateMutilControl,
        /// so CreateMutilControl only works after CreateControl has loaded them.
        /// </summary>
        public DataSet newDataSet;
        public DataSet viewDataSet;
        #endregion
        public MulQueryControls()
        {
            dataServer = new DataServer();
        }
        public DataSet DBSourceDataSet
        {
            get
            {
                return SourceDataSet;
            }
            set
            {
                SourceDataSet = value;
            }

        }
        public bool CreateControl
            (
                int eMGnid,
                string sLanguge,
                string strUserCode,
                int iCurrentPage,
                int colCount,
                out string strControlXml,
                out int iRowCount,
                out string sErrMessage
            )
        {
            string strCondition = string.Empty;
            sErrMessage = "";
            DataSet dsSearchField = null;
            // Restores the starting layout state so that positions do not carry over from an
            // earlier call on the same instance.
            iPreLeft = 340;
            iPreTop = 20;
            iPreHeight = iconDefaultTextControlheight;
            iPreWidth = iconDefaultTextControlwidth;
            ControlType = "";
            iEMGNID = eMGnid;
            bool isSucceed = false;
            strControlXml = "";
            iRowCount = 0;
            //获取多条件查询控制项配置信息
            bool GetTableConfigDataXml;
            // CreateMoreSearchCodition returns false when its query runs and true only when it
            // throws, so true here means the field list could not be read. On success strCondition
            // holds the list's rows as XML.
            GetTableConfigDataXml = GetMoreSearchXml(eMGnid, strUserCode, out strCondition, out sErrMessage);
            if (GetTableConfigDataXml == true)
            {
                isSucceed = false;
                return isSucceed;

            }
            // One row per search field; CreateMutilControl looks up the SearchField column of each
            // row.
            dsSearchField = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strCondition);
        
            string sSearchTableName = "FormInputUIControl";
            string sDataXml = "";
            string sErrorInfo = "";
            string strListCondittion = "";
            // Set before any caption lookup, because CreateMutilControl reads it as a column name.
            language = sLanguge;
           
            bool isGetDataSucceed;
            // Form-control definitions for this GNID; a failed fetch and an empty XML string both
            // end the call with false.
            isGetDataSucceed = GetDataXml(sSearchTableName, "EMGNID", eMGnid.ToString(), out sDataXml, out sErrorInfo);
            if (isGetDataSucceed == false)
            {
                return false;
            }
            if (string.IsNullOrEmpty(sDataXml))
            {
                return false;
            }

            newDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sDataXml);

            string sFieldListDataXml;
            string sFieldListErrorInfo;

            //子窗体显示的查询项内容
            bool GetFieldListDataXml;
            // The view-field configuration is required: an empty result, a set with no tables, or
            // a first table with no rows all end the call with false.
            GetFieldListDataXml = GetDataXml("SysBaseViewFindConfig", "GNID", eMGnid.ToString(), out sFieldListDataXml, out sFieldListErrorInfo);
            if (GetFieldListDataXml == false)
            {
                return false;
            }

            if (string.IsNullOrEmpty(sFieldListDataXml))
            {
                sFieldListErrorInfo = "";
                return false;
            }
            viewDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sFieldListDataXml);

            if (viewDataSet.Tables.Count == 0)
            {
                sFieldListErrorInfo = "没有数据";
                return false;
            }
            if (viewDataSet.Tables[0].Rows.Count == 0)
            {
                sFieldListErrorInfo = "没有数据";
                return false;
            }

            string DataAccessListXml;
            bool GetDataAccessListXml;
            // The first configuration row names the view whose data is loaded here. Only its
            // column types are used later, by the fallback branch in CreateMutilControl. A failed
            // or empty fetch is not treated as an error and leaves SourceDataSet as it was.
            GetDataAccessListXml = GetDataXml(viewDataSet.Tables[0].Rows[0]["视图名称"].ToString(), "1", "2", out DataAccessListXml, out sErrorInfo);
            if (GetDataAccessListXml && !string.IsNullOrEmpty(DataAccessListXml))
            {
                SourceDataSet = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DataAccessListXml);
            }

            try
            {
                StringBuilder sb = new StringBuilder();
       
                // The per-user query runs a second time, and only its flag is used. When it
                // throws, the builder stays empty, and the method still returns true with an empty
                // strControlXml.
                bool IsSucceed = CreateMoreSearchCodition(eMGnid, strUserCode, out strListCondittion, out sErrMessage);
                
                if (IsSucceed == false)
                {
                    DataSet dsFieldName = new DataSet();
                    
                    DataCacheFactory objCache;
                    EntitySet<EMUILanguage> emUIlanguage = null;
                    objCache = new DataCacheFactory();
                    emUIlanguage = objCache.EMDataCache.EMUILanguage;

                    // Three UI captions are fetched by ID from the cached language set: the label
                    // before the logic selector and the captions of the two footer buttons. A
                    // missing ID or an empty cache yields an empty caption, not an error.
                    string readyCon = GetLanguage(language, 451, emUIlanguage);
                    string relationCase = GetLanguage(language, 412, emUIlanguage);
                    string clerCondition = GetLanguage(language, 144, emUIlanguage);
                    sb.Append("<table style=\" height:100%; \" border=\"0\" cellpadding=\"2\" cellspacing=\"2\" >");
                    sb.Append("<tr>");



                    int iCntRow = 0;
                    int iCntRows = 0;

                    int RealColCount;

                    // A non-positive column count falls back to three fields per row.
                    RealColCount = GetRealColCount(colCount);
                    
                    if (dsSearchField.Tables.Count > 0)
                    {
                        for (int i = 0; i < dsSearchField.Tables[0].Rows.Count; i++)
                        {
                            display="block";

                            if (iCntRow > RealColCount - 1)
                            {
                                sb.Append("<tr>");
                            }
                            // Appends a caption cell and an input cell for the field. It appends
                            // nothing when the field cannot be resolved or its type has no markup
                            // case, but the field is still counted toward the row below.
                            CreateMutilControl(sb, dsSearchField, i, dsFieldName, "", out title);
                            iCntRow++;
                            // After RealColCount fields the row is closed. The first row closes
                            // plainly, and every later row is padded with five empty cells first.
                            if (iCntRow > RealColCount - 1)
                            {

                                if (iCntRows == 0)
                                {
                                    sb.Append("</tr>");
                                }
                                else
                                {
                                    sb.Append("<TD></TD><TD></TD><TD></TD><TD></TD><TD></TD></tr>");
                                }
                                iCntRow = 0;
                                iCntRows++;
                            }
                        }
                        // Number of field rows, rounded up: 7 fields with 3 per row gives (7 - 1)
                        // / 3 + 1 = 3. A table with no rows still gives (0 - 1) / 3 + 1 = 1,
                        // because integer division truncates -1/3 to 0.
                        iRowCount = (dsSearchField.Tables[0].Rows.Count - 1) / RealColCount + 1;
                    }
                    sb.Append("</tr>");
                    // Counts the footer row appended next.
                    iRowCount = iRowCount + 1;
                    // The footer holds the selLogic drop-down (OR or AND), the chkLike checkbox
                    // and two buttons that call cmd_MoreSearch() and cmd_ClearSearchValue() on the
                    // page; the client script finds these elements by id.
                    sb.Append("<tr><td colspan='6'><table><tr><TD>" + relationCase + "</TD><TD><select id=\"selLogic\"><option value=\"OR\">OR</option><option value=\"AND\">AND</option></select></TD><TD><input type='checkbox' id='chkLike'>模糊</TD><TD><input type=\"button\" value=\"" + readyCon + "\" onclick=\"cmd_MoreSearch()\"></TD><TD><input type='button' value=\"" + clerCondition + "\" onclick=\"cmd_ClearSearchValue()\" /></TD></tr></table></td></tr>");
                    sb.Append("</table>");
                }
                strControlXml = sb.ToString();
            
                isSucceed = true;
            }
            catch (Exception ex)
            {
                // Any exception from the markup building ends up here, including those escaping
                // the switch in CreateMutilControl. In that case strControlXml stays empty and the
                // method returns false.
                sErrMessage = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return isSucceed;
        }

        /// <summary>
        /// Computes a flowing two-column layout from the previous control (ControlType, iPreLeft,
        /// iPreTop, iPreHeight) and the current type; the caption always sits one label width left
        /// of the control, at the same top. With the reset state (empty ControlType, iPreLeft 340,
        /// iPreTop 20), a type "1" control lands at left 120, top 20, with its caption at left 20.
        /// </summary>
        private void GetControlAutoPosition
            (
            out int iControlLeft,
            out int iControlTop,
            out int iControlWidth,
            out int iControlHeight,
            out int iCaptionLeft,
            out int iCaptionTop,
            out int iCaptionWidth,
            out int iCaptionHeight,
            string sCurrentControlType)
        {
           
           
            // Types "8", "12" and "3" are treated as full-width. The control after one of them
            // starts a new row in the first column, below it by its height (20 for "3", 60
            // otherwise) plus the row gap.
            if(ControlType == "8" || ControlType == "12" || ControlType == "3")
            {
                if(ControlType == "3")
                {
                    iControlTop = iPreTop + iconDefaultTextControlheight + iconDefaultRowGap;
                
                }
                else
                {
                    iControlTop = iPreTop + iconDefaultMemoOrImageControlheight + iconDefaultRowGap;
                
                }
                iControlLeft = iconDefaultTextControlFirstLeft;
            }
            else if (iPreLeft < 320)
            {
                // A previous control in the first column (left below 320) puts this one in the
                // second column at left 430 on the same line. Otherwise a new line starts at left
                // 120, 30 lower (20 height plus 10 gap).
                iControlLeft = iconDefaultTextControlSecontLeft;
                iControlTop = iPreTop;
            }
            else
            {
                iControlTop = iPreTop + iconDefaultTextControlheight + iconDefaultRowGap;
                iControlLeft = iconDefaultTextControlFirstLeft;
            }
             // An empty ControlType means nothing has been placed yet, so the first control keeps
             // the starting top instead of moving down a line.
             if(string.IsNullOrEmpty(ControlType))
                {
                iControlTop = iPreTop;
                }
            iControlWidth = iconDefaultTextControlwidth;
            iControlHeight = iconDefaultTextControlheight;


            // A full-width current control always takes the first column, is 510 wide, and sits
            // below the previous control by that control's actual height plus the gap; after a
            // 20-high control at top 20, it lands at top 50.
            if (sCurrentControlType == "8" || sCurrentControlType == "12" || sCurrentControlType == "3")
            {
                iControlLeft = iconDefaultTextControlFirstLeft;
                if (sCurrentControlType == "3")
                {
                    iControlHeight = iconDefaultTextControlheight;
                }
                else
                {
                    iControlHeight = iconDefaultMemoOrImageControlheight;
                }
                iControlWidth = iconDefaultMemoOrImageControlwidth;
                iControlTop = iPreTop + iPreHeight + iconDefaultRowGap;
            }
            iCaptionLeft = iControlLeft - iconDefaultlabelwidth;
            iCaptionTop = iControlTop;
            iCaptionWidth = iconDefaultlabelwidth;
            iCaptionHeight = iconDefaultlabelHeight;

        }
        /// <summary>
        /// Looks up a stored position by control id in Tables[0]. An id with no row gets left 0,
        /// top 0 and the default 200 by 20 size.
        /// </summary>
        private void GetControlPositionFromDataBase
            (
            out int iControlLeft,
            out int iControlTop,
            out int iControlWidth,
            out int iControlHeight,
            string sCurrentControlName,
            DataSet ds)
        {
            DataRow findRow;
            DataColumn[] keyColumn = new DataColumn[1];
            keyColumn[0] = ds.Tables[0].Columns["ControlID"];
            // Making ControlID the primary key lets Rows.Find match by id. ADO.NET throws here if
            // that column holds duplicate or null values, and the key stays set on the caller's
            // DataSet afterwards.
            ds.Tables[0].PrimaryKey = keyColumn;
            findRow = ds.Tables[0].Rows.Find(sCurrentControlName);

            if (findRow == null)
            {
                iControlTop = 0;
                iControlLeft = 0;
                iControlWidth = iconDefaultTextControlwidth;
                iControlHeight = iconDefaultTextControlheight;
                return;

            }
            iControlTop = GetControlPositionFromRow(findRow, "ControlTop");
            iControlLeft = GetControlPositionFromRow(findRow, "ControlLeft");
            iControlWidth = GetControlPositionFromRow(findRow, "ControlWidth");
            iControlHeight = GetControlPositionFromRow(findRow, "ControlHeight");
        }
        private int GetControlPositionFromRow(DataRow DataRowControlPosition, string sFieldName)
        {
            
            int iControlposition = 0;
            // An empty or DBNull value (DBNull prints as an empty string) becomes 0; any other
            // text goes through Convert.ToInt32, so a non-numeric value throws FormatException.
            if (DataRowControlPosition[sFieldName].ToString() != null && !string.IsNullOrEmpty(DataRowControlPosition[sFieldName].ToString()))
            {
                
                iControlposition = Convert.ToInt32(DataRowControlPosition[sFieldName].ToString());
            }
            return iControlposition;
        }
        /// <summary>
        /// Appends the caption and input cells for the search field at row i of ControlFieldDs. The
        /// field is first looked up in newDataSet. A field missing there is treated as a view
        /// column: it is described by viewDataSet and typed from DBSourceDataSet. Both branches
        /// overwrite sControlType.
        /// </summary>
        private void CreateMutilControl(StringBuilder sb, DataSet ControlFieldDs, int i, DataSet ControlPositionDs,
            string sControlType, out string strFieldTitle)
        {
           
            int height = 22;
            strFieldTitle = ""; 
            // An empty list returns before any lookup, leaving no cells and an empty title.
            if (ControlFieldDs.Tables[0].Rows.Count == 0)
            {
                return;
            }


            DataRow[] dr;
            string strSearchEmFieldName;
            string strSearchEmFieldName2;
            
            // The trimmed field name is placed inside the single quotes of a DataTable filter
            // expression. A name containing a quote makes Select throw, which the catch below
            // turns into a skipped field.
            strSearchEmFieldName = "EMFieldName='" + ControlFieldDs.Tables[0].Rows[i]["SearchField"].ToString().Trim() + "'";

            string strDisabled = "";
            Boolean IsMustField = false;
            string controlId = "";
            string lblId = "";
            // By default inputs are named "SaveVal" and captions "NotSaveVal"; the ExtendControl
            // case below renames the input to "AssistantField".
            string FieldName = "SaveVal";
            string lblName = "NotSaveVal";
            string revalue = "";
            string recaption = "";
            string EmCiteGNID = "";

            try
            {
                dr = newDataSet.Tables[0].Select(strSearchEmFieldName);
                if (dr.Length == 0)
                {
                    ////////说明要查找的信息字段是高级查询字段进行字段的映射
                    string inforName = "字段名称='" + ControlFieldDs.Tables[0].Rows[i]["SearchField"].ToString().Trim() + "'";
                    // For a field missing from the form definitions, caption and name come from
                    // the view configuration row matched by 字段名称. If that row is missing too,
                    // drInfor[0] throws and the field is skipped.
                    DataRow[] drInfor = viewDataSet.Tables[0].Select(inforName);
                    dr = drInfor;
                    string inforCaption = drInfor[0][language].ToString();
                    string inforField = drInfor[0]["字段名称"].ToString();
                    strFieldTitle = inforCaption;
                    controlId = MinoLix.Util.Str.Spell.GetAllChar(inforField);
                    lblId = MinoLix.Util.Str.Spell.GetAllChar("lab" + inforField);
                    FieldName = "SaveVal";
                    lblName = "NotSaveVal";
                    revalue = inforField;
                    recaption = inforCaption;
                    strFieldTitle = recaption;
                    // The input kind comes from the data type of the same-named column in
                    // DBSourceDataSet. A missing column, or no source data at all, makes
                    // GetControlType throw, and the field is skipped. The result is always "1",
                    // "2", "4", "5" or "26", so none of the cases that read form-only columns of
                    // dr are reached.
                    DataColumn[] keyColumn = new DataColumn[1];
                    keyColumn[0] = DBSourceDataSet.Tables[0].Columns[revalue];
                    sControlType = GetControlType(sControlType, keyColumn);
                }
                else
                {
                    // The shown caption prefers the view configuration's caption when a row
                    // matches 字段名称, and falls back to the form row's. recaption below always takes
                    // the form row's caption, so the CaptionName attribute can differ from the
                    // shown title.
                    strSearchEmFieldName2 = "字段名称='" + ControlFieldDs.Tables[0].Rows[i]["SearchField"].ToString().Trim() + "'";
                    DataRow[] dr2 = viewDataSet.Tables[0].Select(strSearchEmFieldName2);
                    if (dr2.Length > 0)
                    {
                        strFieldTitle = dr2[0][language].ToString();
                    }
                    else
                    {
                        strFieldTitle = dr[0][language].ToString();
                    }
                    controlId = MinoLix.Util.Str.Spell.GetAllChar(dr[0]["EMFieldName"].ToString().Trim());
                    lblId = "lab_" + controlId;
                    EmCiteGNID = dr[0]["EMciteGNID"].ToString().Trim();
                    revalue = dr[0]["EMFieldName"].ToString().Trim();
                    recaption = dr[0][language].ToString().Trim();
                    // A missing EMReadOnlyMark, ControlType or EMTableName column throws inside
                    // this inner try and is ignored, leaving the field enabled with its plain
                    // name.
                    try
                    {
                        // The read-only mark is compared case-insensitively, so "True" also
                        // disables. The disabled text is emitted only by the date cases "5" and
                        // "6".
                        if (string.Compare(dr[0]["EMReadOnlyMark"].ToString().Trim(),"true", true) == 0)
                        {
                            strDisabled = " disabled ";
                        }

                        // Checked after the read-only mark and overriding it. An extended control
                        // is disabled, its FieldName gets the table name prefixed with no
                        // separator (table "T" and field "F" give "TF"), and its input is named
                        // AssistantField.
                        if (dr[0]["ControlType"].ToString() == "ExtendControl")
                        {

                            strDisabled = " disabled=true ";
                            revalue = dr[0]["EMTableName"].ToString() + revalue;
                            FieldName = "AssistantField";


                        }
                    }
                    catch
                    {
                    }
                    // For form-defined fields, the input kind is the stored EMImputType code.
                    sControlType = dr[0]["EMImputType"].ToString();
                }
            }
            catch (Exception ex)
            {
                // Any lookup failure in this block is logged but not reported: the field produces
                // no cells and an empty title, and CreateControl carries on with the next field.
                ExceptionHandler.GetMessageAndLogByException(ex);
                strFieldTitle = "";
                return;

            }

            // Published for callers and recorded as the previous type for GetControlAutoPosition.
            // Exceptions from here on are not caught in this method and end CreateControl's whole
            // build.
            title = strFieldTitle;
            ControlType = sControlType;
            
            // Codes not listed, such as "12", append nothing. return and break have the same
            // effect here, since nothing follows the switch.
            switch (sControlType)
            {
                // "1" and "8" render the same plain text input; only this case carries
                // KeyFieldName.
                case "1":
                case "8":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><input type=""text"" class=""textline"" ControlType=""string"" KeyFieldName=""" + strKeyFieldName + @"""  id=""" + controlId  + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td>");
                    return;
                // "2" has no body and falls into "3". Both render an integer input with WriteInt
                // key filtering and a 12-character limit, and Double and Decimal view columns also
                // map here.
                case "2":
              
                case "3":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><input type=""text"" class=""textline"" ControlType=""int"" id=""" + controlId + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" onkeypress=""WriteInt(this)""  maxLength=""12""></td>");
                    return;
                // The boolean case puts the checkbox in the first cell and the caption in the
                // second, the reverse of every other case.
                case "4":
                    sb.Append(@"<td align=""right""><input  id='" + controlId + @"' ControlType=""boolean""  oncontextmenu='return false' IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @"""  style=""Height:" + height + @";Width:20px;"" type=""checkbox""></td>");
                    sb.Append(@"<td ><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    return;
                // "5" opens sel_Date on focus and "6" opens sel_DateTime. Only these two apply the
                // display style and the disabled text.
                case "5":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td><input type=""text"" ControlType=""date"" onfocus=""sel_Date(this,'')""  id=""" + controlId + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + strDisabled + @" name=""" + FieldName + @""" class=""Wdate"" style=""display:" + display + @"; width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td>");
                    break;
                case "6":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td><input type=""text"" ControlType=""date"" onfocus=""sel_DateTime(this,'')""  id=""" + controlId + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + strDisabled + @" name=""" + FieldName + @""" class=""Wdate"" style=""display:" + display + @"; width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td>");  
                    break;
           
                // A text input plus a button calling CiteData10 with the cite GNID, link key field
                // and field name from the form row.
                case "10":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><table border=0 cellpadding=0 cellspacing=0 ><tr><td><input type=""text"" class=""textline"" id=""" + controlId + @""" ControlType=""string"" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td><td style=""Width:25px;"" align=""right"">");
                    sb.Append(@"<input ");
                    sb.Append(" id='btn" + controlId + @"' type=""button"" class=""citebtn"" onclick=""CiteData10(" + "'" + EmCiteGNID + "'" + "," + "'" + dr[0]["EMLinkKeyField"].ToString().Trim() + "'" + "," + "'" + dr[0]["EMFieldName"].ToString().Trim() + "'" +  @")"" style=""Height:" + height + @";Width:22px;"" /></td></tr></table></td>");
                    break;
                // A drop-down filled from the data dictionary named by EMDictID. A DBNull ID makes
                // Convert.ToInt32 throw InvalidCastException, which escapes to CreateControl. A
                // failed or empty lookup leaves only the blank option.
                case "11":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><select id=""" + controlId + @""" ControlType=""string"" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  >");
                    sb.Append(@"<option value=''></option>");
                    string CitationDataXml = "";
                    string CitationErrorInfo = "";

                    bool IsSucceedGetCiteData = GetBaseTableData
                        (
                        Convert.ToInt32(dr[0]["EMDictID"]),
                        out CitationDataXml,
                        out CitationErrorInfo
                        );

                    if (IsSucceedGetCiteData && !string.IsNullOrEmpty(CitationDataXml))
                    {
                        // The dictionary XML is parsed into a DataSet. Each option uses the column
                        // named by EMLinkKeyField as both value and text, so that column has to be
                        // present in the dictionary result, or indexing throws.
                        StringReader stream = new StringReader(CitationDataXml);
                        DataSet xmlDS = new DataSet();
                        xmlDS.ReadXml(stream);
                        for (int j = 0; j < xmlDS.Tables[0].Rows.Count; j++)
                        {
                            
                            sb.Append(@"<option value=""" + StrOperator.ReplaceSpeStr(xmlDS.Tables[0].Rows[j][dr[0]["EMLinkKeyField"].ToString().Trim()].ToString()) + @""">" + StrOperator.ReplaceSpeStr(xmlDS.Tables[0].Rows[j][dr[0]["EMLinkKeyField"].ToString().Trim()].ToString()) + @"</option>");
                        }
                    }
                    sb.Append(@"</select></td>");
                    break;
                // "13" and "17" render the same text input and CitationData button, differing only
                // in attribute order.
                case "13":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><table border=0 cellpadding=0 cellspacing=0><tr><td><input type=""text"" class=""textline"" ControlType=""string"" id=""" + controlId + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td><td style=""Width:25px;"" align=""right"">");
                    sb.Append(@"<input ");
                    sb.Append(" id='btn" + controlId + @"' type=""button""  class=""citebtn"" onclick=""CitationData(" + "'" + dr[0]["EMciteGNID"].ToString().Trim() + "'" + "," + "'" + dr[0]["EMLinkKeyField"].ToString().Trim() + "'" + "," + "'" + dr[0]["EMFieldName"].ToString().Trim() + "'" + @")""  style=""Height:" + height + @";Width:22px;"" /></td></tr></table></td>");
                    break;
                    //增加实体类型
                case "17":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><table border=0 cellpadding=0 cellspacing=0><tr><td><input type=""text"" class=""textline"" id=""" + controlId  + @""" ControlType=""string"" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" ></td><td style=""Width:25px;"" align=""right"">");
                    sb.Append(@"<input");
                    sb.Append(" id='btn" + controlId + @"' type=""button"" onclick=""CitationData(" + "'" + dr[0]["EMciteGNID"].ToString().Trim() + "'" + "," + "'" + dr[0]["EMLinkKeyField"].ToString().Trim() + "'" + "," + "'" + dr[0]["EMFieldName"].ToString().Trim() + "'" + @")""   class=""citebtn"" style=""Height:" + height + @";Width:22px;"" /></td></tr></table></td>");
                    break;
                case "18":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><select id=""" + controlId + @""" ControlType=""string"" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  >");
                    // Option values come from the comma-separated EMComboItemsText. Split always
                    // returns at least one element, so an empty list still yields one option with
                    // an empty value after the blank one.
                    string[] strComboItemText = dr[0]["EMComboItemsText"].ToString().Trim().Split(new char[] { ',' });
                    sb.Append(@"<option value=''></option>");
                    if (strComboItemText.Length > 0)
                    {
                        string dataXml;
                        string errMsg;
                      
                        // Localised option captions come from EMComboItem rows for this function
                        // GNID, matched by field name and split on commas from the current
                        // language column; option j takes caption j.
                        dataServer.GetKeyDataXml("*", "EMComboItem", "EMGNID", iEMGNID.ToString(),out dataXml, out errMsg);
                        DataSet dds= MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataXml);
                        string[] strOrginalItemText = null;
                        for (int m = 0; m < dds.Tables[0].Rows.Count; m++)
                        {

                            // If several rows match, the last one wins. If none match,
                            // strOrginalItemText stays null and each option shows its value as text.
                            if (dds.Tables[0].Rows[m]["EMFieldName"].ToString() == dr[0]["EMFieldName"].ToString())
                            {
                                strOrginalItemText = dds.Tables[0].Rows[m][language].ToString().Trim().Split(new char[] { ',' });

                            }
                        }
                        for (int j = 0; j < strComboItemText.Length; j++)
                        {
                            // Values "A,B,C" with captions "x,y" give options A/x, B/y and C/C,
                            // because a missing caption falls back to the value.
                            string strItemCaption = (strOrginalItemText != null && j < strOrginalItemText.Length) ? strOrginalItemText[j] : strComboItemText[j];
                            sb.Append(@"<option value='" + StrOperator.ReplaceSpeStr(strComboItemText[j].ToString()) + @"'>" + StrOperator.ReplaceSpeStr(strItemCaption) + @"</option>");
                        }
                    }
                    sb.Append(@"</select></td>");
                    break;
                // "26" comes from Int32 view columns and filters keys with WriteparseInt rather
                // than WriteInt.
                case "26":
                    sb.Append(@"<td align=""right""><div  id=""" + lblId + @""" name=""" + lblName + @"""  oncontextmenu=""return false""   nowrap style="""">" + title + @"</div></td>");
                    sb.Append(@"<td ><input type=""text"" class=""textline"" ControlType=""int"" id=""" + controlId + @""" IsMustField=""" + IsMustField + @""" FieldName=""" + revalue + @""" CaptionName=""" + recaption + @""" " + @" name=""" + FieldName + @""" style="" Height:" + height + @";Width:105px;""  ");
                    sb.Append(@"ondrag=""return false"" onkeypress=""WriteparseInt(this)""  maxLength=""12""></td>");
                    break;
            }
          
        }
        /// <summary>
        /// Maps the .NET type name of the first column to an input code: Boolean "4", Int32 "26",
        /// DateTime "5", Double and Decimal "2", anything else (such as Int64 or String) "1". The
        /// incoming sControlType is always overwritten.
        /// </summary>
        private static string GetControlType(string sControlType, DataColumn[] col)
        {
         
            Type t = col[0].DataType;
            switch (t.Name)
            {
                case "Boolean":
                    sControlType = "4";
                    break;
                case "Int32":
                    sControlType = "26";
                    
                    break;
                case "DateTime":
                    sControlType = "5";
                    
                    break;
                case "Double":
                    sControlType = "2";
                    
                    break;
                case "Decimal":
                    sControlType = "2";
                    
                    break;
                default://添加默认值
                    sControlType = "1";
                    
                    break;

            }

            return sControlType;
        }
        /// <summary>
        /// The DataServer result flag and error text pass through unchanged.
        /// </summary>
        private bool GetDataXml( string viewName, string keyField,
                    string keyValue, out string dataXml, out string errorMsg)
        {
           
            bool isSucceed = false;
            isSucceed = dataServer.GetTableDataXml(
                viewName,
                keyField,
                keyValue,
                out dataXml,
                out errorMsg);

            return isSucceed;
        }
        /// <summary>
        /// Passes CreateMoreSearchCodition's flag through unchanged, so it too returns true only
        /// when the query fails.
        /// </summary>
        private bool GetMoreSearchXml(int funCode, string userCode, out string xml, out string errorMsg)
        {
            bool isSucceed = false;
            isSucceed = CreateMoreSearchCodition(funCode, userCode, out xml, out errorMsg);
            return isSucceed;
        }
        /// <summary>
        /// 获取基础数据类型关联字段的值
        /// </summary>
        private bool GetBaseTableData(int eMDictID, out string dataXml, out string errorInfo)
        {
            // Returns true when the dictionary table was read, even with no rows, in which case
            // dataXml is empty. Any failure is logged into errorInfo and returns false.
            bool isSucceed = false;
            string sql;
            dataXml = "";
            errorInfo = "";
            
            
            try
            {
                // The dictionary entry's first row gives the table name (数据字典表名) and key field
                // (关键字段). An unknown ID, or an empty DataSet from a failed lookup, makes
                // Tables[0].Rows[0] throw, and the method returns false.
                DataSet dsDataDict = InitialTableSysBaseDataDict(eMDictID);

                string tableName = dsDataDict.Tables[0].Rows[0]["数据字典表名"].ToString();
                string fieldName = dsDataDict.Tables[0].Rows[0]["关键字段"].ToString();
                sql = SqlUtil.GetSelSql(fieldName, tableName, null);
                DataSet dsResult = new DataSet();
                dsResult =  dataAccessIntf.GetDBDataSet(sql, null);
                if (dsResult.Tables[0].Rows.Count == 0)
                {
                    dataXml = "";

                }
                else
                {
                    dataXml = dsResult.GetXml();

                }
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errorInfo = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;

            }

            return isSucceed;
        }  
        private DataSet InitialTableSysBaseDataDict(int ID)
        {
            DataSet dsKeyField = new DataSet();
            try
            {
                 string sqlKeyField;

                 sqlKeyField = SqlUtil.GetSelSql(null, "SysBaseDataDict", "ID=@ID");
                EMParameterList prKeyField = new EMParameterList();
                prKeyField.Add("@ID", ID);
                dsKeyField = dataAccessIntf.GetDBDataSet(sqlKeyField, prKeyField);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return dsKeyField;
        }
        /// <summary>
        /// Loads the search-field list for one function: the user's own rows from
        /// WebEM_MoreSearchConfig or, if the user has none, the default rows from
        /// EMLoadMoreSearchConfig. The flag is inverted: it ends false once the queries run, and
        /// stays true only when one throws, leaving strOutDataXml empty and strerrMsg set.
        /// </summary>
        private bool CreateMoreSearchCodition(int iGNID, string strUserCode, out string strOutDataXml, out string strerrMsg)
        {
            bool isSucceed = true;
            strerrMsg = "";
            strOutDataXml = "";
            // The user code is bound as the @UserID parameter; the function code is an int and is
            // concatenated into the query text.
            string sqlQry = " select * from WebEM_MoreSearchConfig where WebEM_MoreSearchConfig.UserID=@UserID and WebEM_MoreSearchConfig.FunCode=" + iGNID;
            EMParameterList prUserCode = new EMParameterList();
            // A null user code is sent as an empty string.
            prUserCode.Add("@UserID", strUserCode ?? string.Empty);
            try
            {
                DataSet dsResult = dataAccessIntf.GetDBDataSet(sqlQry, prUserCode);
                if (dsResult.Tables[0].Rows.Count == 0)
                {
                    // The default plan is converted even when it has no rows, and CreateControl
                    // then renders no field cells.
                    string strPlanSql = "select * from EMLoadMoreSearchConfig where EMLoadMoreSearchConfig.FunCode=" + iGNID;
                    DataSet dsPlanResult = dataAccessIntf.GetDBDataSet(strPlanSql, null);
                    strOutDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsPlanResult);
                }
                else
                {
                    strOutDataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dsResult);
                }
                isSucceed = false;
            }
            catch (Exception ex)
            {
                
                strerrMsg = ExceptionHandler.GetMessageAndLogByException(ex);
 
            }
            return isSucceed;
        }
        /// <summary>
        /// Looks up a caption by ID in the cached EMUILanguage set. "English" and "FanTi" select
        /// their own titles; every other value, including the default "EMFieldCaption", gets
        /// Chinese_Title. A null set or an unknown ID gives an empty string.
        /// </summary>
        private string GetLanguage(string language, int funId, EntitySet<EMUILanguage> emUIlanguage)
        {
            string languageDetail = string.Empty;
            if (emUIlanguage != null)
            {
                EMUILanguage language1 = emUIlanguage.FindFirst("ID", funId);
                if (language1 == null)
                {
                    languageDetail = "";
                    return languageDetail;
                }
                switch (language)
                {
                    default:
                        languageDetail = language1.Chinese_Title;
                        break;
                    case "English":
                        languageDetail = language1.English_Title;
                        break;
                    case "FanTi":
                        languageDetail = language1.FanTi_Title;
                        break;
                }

            }
            else
            {
                languageDetail = "";

            }
            return languageDetail;
        }
        /// <summary>
        /// 0 or -2 gives 3, while 4 stays 4.
        /// </summary>
        private int GetRealColCount(int colCount)
        {
            int RealColCoun = 0;
            if (colCount <= 0)
            {
                RealColCoun = 3;
            }
            else
            {
                RealColCoun = colCount;
            }
            return RealColCoun;
        }
    }
}
