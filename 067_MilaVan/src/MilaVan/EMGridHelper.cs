/*
 * Builds JavaScript source strings on the server for a client-side grid. The pieces are a
 * column-description array taken from a DataSet's first table, a global scroll-sync function,
 * focus-row tracking, and prototype methods that forward to client functions with the grid's
 * element ids written in as literals. Every generator appends fragments to a StringBuilder and
 * returns the text; none writes to the page, so callers must place the pieces in the page script.
 * The pieces share page-level names built from the grid ID: ID_TabJSONInfo from TableColumnJSON,
 * and $IDChangedRow from RegistFocuseRowChangeEvent, which Refresh and DelRow reset to null. Ids,
 * names and JSON are concatenated as is, so they must already be valid inside whatever quotes each
 * method puts around them.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;
using System.Data;
namespace MilaVan
{
    /// <summary>
    /// Holds no state: every method takes all grid ids and names as arguments and returns new
    /// script text, so the server calls can come in any order. Order matters only in the page,
    /// where the emitted constructor, variables and client helper functions must exist before the
    /// emitted code runs.
    /// </summary>
    public static class EMGridHelper
    {
        /// <summary>
        /// Emits var FatherId_TabJSONInfo=[...]; with one object per column of
        /// SourceData.Tables[0], in column order, each with FieldName, IsEditControl, ControlType
        /// and, when SupportSotable is set, Sortable. Example: a Decimal column Price with no
        /// RuleSet and sorting off gives
        /// {FieldName:"Price",IsEditControl:"true",ControlType:"money"}. RegistFocuseRowChangeEvent
        /// reads this variable as ID_TabJSONInfo, so FatherId must equal that grid ID. NoInlining
        /// keeps the JIT from inlining this method, as with every method here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string TableColumnJSON(string FatherId, DataSet SourceData, ControlCreateRuleSet RuleSet, ControlColumnEventOpSet cces,bool SupportSotable)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append("var " + FatherId + "_TabJSONInfo=");
            JsCode.Append("[");
            string IsEditedControl;
            // Only the first table is read; any other tables in the DataSet play no part.
            foreach (DataColumn Col in SourceData.Tables[0].Columns)
            {
                JsCode.Append("{");
                JsCode.Append("FieldName");
                JsCode.Append(":");
                JsCode.Append("\"" + Col.ColumnName + "\"");
                JsCode.Append(",");
                JsCode.Append("IsEditControl");
                JsCode.Append(":");
                // Defaults to editable for each column that has no matching rule, and for every
                // column when RuleSet is null.
                IsEditedControl = "true";
                if (RuleSet != null)
                {
                    // Scanning the keys means a column without a rule keeps the default instead of
                    // indexing a missing key; the key that equals the column name under ordinary
                    // case-sensitive string comparison supplies the value.
                    foreach (string TName in RuleSet.Keys)
                    {
                        if (TName == Col.ColumnName)
                        {
                            // ToString().ToLower() turns the value into lower-case text, so a bool
                            // True becomes true.
                            IsEditedControl = RuleSet[Col.ColumnName].IsEditControl.ToString().ToLower();
                        }
                    }
                }
                // The value is wrapped in double quotes, so IsEditControl reaches the client as a
                // string such as "true" or "false", not as a boolean; only an empty string yields
                // a bare true.
                JsCode.Append((IsEditedControl == "") ? "true" : "\"" + IsEditedControl + "\"");
                JsCode.Append(",");
                // DataType.ToString() gives the full CLR type name, so the cases compare against
                // names like System.Int32. All integer, floating and decimal types listed map to
                // money, Boolean maps to checkbox, and anything else, such as System.String or
                // System.DateTime, maps to text.
                switch (Col.DataType.ToString())
                {
                    case "System.Boolean":
                        JsCode.Append("ControlType");
                        JsCode.Append(":");
                        JsCode.Append("\"checkbox\"");
                        break;
                    case "System.Int16":
                    case "System.Int32":
                    case "System.Int64":
                    case "System.Double":
                    case "System.Single":
                    case "System.Decimal":
                        JsCode.Append("ControlType");
                        JsCode.Append(":");
                        JsCode.Append("\"money\"");
                        break;
                    default:
                        JsCode.Append("ControlType");
                        JsCode.Append(":");
                        JsCode.Append("\"text\"");
                        break;
                }
                // With sorting on, cces must hold an entry for every column name, because the
                // Dictionary indexer throws KeyNotFoundException for a missing key; a null cces
                // throws as well.
                if (SupportSotable)
                {
                    JsCode.Append(",");
                    JsCode.Append("Sortable");
                    JsCode.Append(":");
                    JsCode.Append(cces[Col.ColumnName].Sortable.ToString().ToLower());
                }
                JsCode.Append("}");
                // A comma follows every object, including the last, which is why one trailing
                // character is removed after the loop.
                JsCode.Append(",");
            }
            //去掉最后一个,
            JsCode.Remove(JsCode.Length - 1, 1);
            // The closing semicolon makes the result a complete statement that can go straight
            // into a script block.
            JsCode.Append("];");
            return JsCode.ToString();
        }
        /// <summary>
        /// Emits a global function EMGridScroll(FDivId) that copies the horizontal scroll position
        /// of FDivId_BottomDiv onto FDivId_ContentDiv and FDivId_HeadDiv, keeping header, body and
        /// bottom scroller aligned. The function name is fixed and the grid is chosen by the FDivId
        /// argument, so emitting this for several grids on one page just redefines the same
        /// function.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ScrollEventJs(bool IsColumnResize, MelsaNia.BrowserType IEType)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append("  function EMGridScroll(FDivId)");
            JsCode.Append("{");

            // With column resizing, each span inside the element FDivId+"HeadTab" has the resize
            // class removed and added again, which leaves it set exactly once. The IE8 value of
            // IEType selects the ie8-prefixed class, and every other value selects the plain one.
            if (IsColumnResize)
            {
                switch (IEType)
                {
                    case MelsaNia.BrowserType.IE8:
                        JsCode.Append(" $(\"span\",\"#\"+ FDivId +\"HeadTab\").each(function(){$(this).removeClass(\"ie8ui-jqgrid-resize\").addClass(\"ie8ui-jqgrid-resize\"); });");
                        break;
                    default:
                        JsCode.Append(" $(\"span\",\"#\"+ FDivId +\"HeadTab\").each(function(){$(this).removeClass(\"ui-jqgrid-resize\").addClass(\"ui-jqgrid-resize\"); });");
                        break;
                }
            }

            // The offset is copied first through attr("scrollLeft") and then again with
            // .scrollLeft() inside a try whose catch is empty, so if the second path throws, the
            // copy made by the first stays in place.
            JsCode.Append("  var ScLft=$(\"#\"+ FDivId +\"_BottomDiv\").attr(\"scrollLeft\"); ");
            JsCode.Append("  $(\"#\"+ FDivId +\"_ContentDiv\").attr(\"scrollLeft\",ScLft);");
            JsCode.Append("  $(\"#\"+ FDivId+\"_HeadDiv\").attr(\"scrollLeft\",ScLft);");
            JsCode.Append("  try {");
            JsCode.Append("  ScLft=$(\"#\"+ FDivId +\"_BottomDiv\").scrollLeft();");
            JsCode.Append("  $(\"#\"+ FDivId +\"_ContentDiv\").scrollLeft(ScLft);");
            JsCode.Append("  $(\"#\"+ FDivId+\"_HeadDiv\").scrollLeft(ScLft);");
            JsCode.Append("  }   catch (e) { }");
            JsCode.Append("  }");
            return JsCode.ToString();
        }

        /// <summary>
        /// Emits RegisterOperateName.prototype.GetGridData, a method returning
        /// GetGridContentData(ColInfoJson,'HeadTabId','ContentTabId'). ColInfoJson is inserted
        /// bare, so it must be a JavaScript expression such as the ID_TabJSONInfo variable name or
        /// literal array text, while the two ids go inside single quotes. RegisterOperateName must
        /// name a constructor that exists when this runs, or the prototype assignment fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetGridData(string ColInfoJson, string RegisterOperateName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("GetGridData");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetGridContentData(" + ColInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }
        /// <summary>
        /// Defines the same prototype member, GetGridData, but forwards to
        /// GetUnEditGridContentData. Whichever of the two scripts runs last on a page is the one
        /// instances use, so a grid should receive only one of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetUnEditGridData(string ColInfoJson, string RegisterOperateName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("GetGridData");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetUnEditGridContentData(" + ColInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetRow(RowIndex), which passes the caller's row index first, then the column info
        /// and both table ids, to GetRowData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetRow(string ColInfoJson, string RegisterOperateName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetRow");
            JsCode.Append("=function (RowIndex)");
            JsCode.Append("{");
            JsCode.Append("return GetRowData(RowIndex," + ColInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');"); ;
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetRowCount(). It needs only the content table id, which it passes quoted to
        /// GetContentRowCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetRowCount(string RegisterOperateName, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("GetRowCount");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetContentRowCount('" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds Refresh(Url,SendData,async). It first sets the page variable $IDChangedRow to null,
        /// so no focused row from before the reload survives; that variable is declared by the
        /// RegistFocuseRowChangeEvent script for the same ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RefreshContentData(string RegisterOperateName, string ContentTabId, string ID, bool EMGridSupportMultiRow, bool IsSupportSort)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("Refresh");
            JsCode.Append("=function (Url,SendData,async)");
            JsCode.Append("{");
            JsCode.Append(" $" + ID + "ChangedRow=null; ");
            // In multi-row mode, the checkbox in the first cell of the first row of the element
            // ID+"HeadTab" is unchecked, clearing the select-all box before the new rows arrive.
            if (EMGridSupportMultiRow)
            {
                JsCode.Append("$(\"#" + ID + "HeadTab\").find(\"tr:first td:first input[type='checkbox']\").removeAttr(\"checked\");");
            }
            // With sorting, ID is written without quotes, so SortRefreshContentData receives
            // whatever JavaScript value the identifier ID names, and ID must be a valid
            // identifier. Without sorting, only the quoted content table id is passed. Both
            // branches return the helper's result to the caller.
            if (IsSupportSort)
            {
                JsCode.Append(" return SortRefreshContentData(Url,SendData,'" + ContentTabId + "',async," + ID + "); ");
            }
            else
            {
                JsCode.Append(" return RefreshContentData(Url,SendData,'" + ContentTabId + "',async); ");
            }
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Emits two page variables, $IDChangedRow for the focused row wrapper and EMGridOldCssID
        /// for its saved class, plus a function IDFnChangedRow(RowObj) that moves the focus to
        /// RowObj. Example: ID Grid1 gives $Grid1ChangedRow, EMGridOldCssGrid1 and
        /// Grid1FnChangedRow. The function then reads the row's values with GetFocusRowValue
        /// against Grid1_TabJSONInfo and KeyFieldName and passes the result to Grid1AfterSelectRow,
        /// so a function with that name must exist in the page.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegistFocuseRowChangeEvent(string KeyFieldName, string ID, bool IsEditGrid, bool MultiRowMode)
        {
            StringBuilder JsCode = new StringBuilder();
            string ColJsonAry = ID + "_TabJSONInfo";
            // FocuseInfo and FocuseId hold the same name, and both refer to the one variable
            // declared below.
            string FocuseInfo = "$" + ID + "ChangedRow";
            string FocuseId = "$" + ID + "ChangedRow";
            string TargetRowChangeFn = ID + "FnChangedRow";
            JsCode.Append("var " + FocuseId + "=null;");
            JsCode.Append("var EMGridOldCss" + ID + " =null;");
            JsCode.Append("function " + TargetRowChangeFn + "(RowObj)");
            JsCode.Append("{");
            JsCode.Append("if(" + FocuseId + "!=$(RowObj))");
            JsCode.Append("{");
            // The previous row is reverted before the variable is overwritten: rowonselect is
            // removed and the class saved when that row was selected is put back.
            JsCode.Append("if(" + FocuseId + "!=null)");
            JsCode.Append("{");
            JsCode.Append(" $("+ FocuseId +").removeClass(\"rowonselect\").addClass(EMGridOldCss"+ ID +");");
            JsCode.Append("}");
            JsCode.Append(FocuseId + "=$(RowObj);");
            // Only a read-only grid saves the row's class and swaps it for rowonselect; an edit
            // grid updates the focus variable without adding the highlight.
            if (IsEditGrid == false)
            {
                JsCode.Append("EMGridOldCss" + ID + "=$(RowObj).attr(\"class\");");
                JsCode.Append("$(RowObj).addClass(\"rowonselect\").removeClass(EMGridOldCss"+ ID +");");
            }
            JsCode.Append("}");
            // This runs on every call, even when the focus did not change, so the AfterSelectRow
            // callback fires each time the function is invoked. MultiRowMode becomes the literal
            // true or false.
            JsCode.Append(" var FocusRowValue=GetFocusRowValue("+ ColJsonAry +",'"+ KeyFieldName +"',"+ FocuseInfo +","+ MultiRowMode.ToString().ToLower() +");");
            JsCode.Append(ID + "AfterSelectRow(FocusRowValue);");
            JsCode.Append("}");
            return JsCode.ToString();
        }

        /// <summary>
        /// Emits var ID_GridGlobalInfo={IsEditGrid:...,KeyFieldName:"..."}; so ID Grid1, true and
        /// OrderId give var Grid1_GridGlobalInfo={IsEditGrid:true,KeyFieldName:"OrderId"};.
        /// IsEditGrid is a bare boolean, unlike the quoted IsEditControl values in the column
        /// array, and KeyFieldName must not contain a double quote.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGridGlobalInfo(string ID, bool IsEditGrid, string KeyFieldName)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append("var " + ID + "_GridGlobalInfo=");
            JsCode.Append("{");
            JsCode.Append("IsEditGrid");
            JsCode.Append(":");
            JsCode.Append(IsEditGrid.ToString().ToLower());
            JsCode.Append(",");
            JsCode.Append("KeyFieldName");
            JsCode.Append(":");
            JsCode.Append("\"");
            JsCode.Append(KeyFieldName);
            JsCode.Append("\"");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetFocusRowKey(), which calls GetFocusRowValue with the same argument order that
        /// IDFnChangedRow uses. TabJSONInfo and FocusRowObj are written bare, so they are
        /// expressions such as Grid1_TabJSONInfo and $Grid1ChangedRow, evaluated when the method
        /// runs; the key field goes in double quotes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetRowKey(string RegisterOperateName, string TabJSONInfo, string KeyFieldName, string DataContentTabId, string FocusRowObj, bool MultiRowMode)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("GetFocusRowKey");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetFocusRowValue(" + TabJSONInfo + ",\"" + KeyFieldName + "\"," + FocusRowObj + "," + MultiRowMode.ToString().ToLower() + ");");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetFocusRowIndex(), passing the bare FocusRowObj expression to GetRowIndex. The
        /// value is read at call time, so after Refresh or DelRow have reset the focus variable,
        /// GetRowIndex receives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetFocusRowIndex(string RegisterOperateName, string FocusRowObj)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName);
            JsCode.Append(".prototype." );
            JsCode.Append("GetFocusRowIndex");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetRowIndex(" + FocusRowObj + ");");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetContentTab(), which returns GetContentTable for the quoted content table id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetGetContentTableJs(string RegisterOperateName, string ContentTableId)
        {
            StringBuilder JsCode = new StringBuilder();

            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetContentTab");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetContentTable('" + ContentTableId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Sets DataColumnCount on the constructor itself rather than on its prototype, so it is
        /// one value held by the constructor, not a per-instance member. The count comes from
        /// SourceData.Tables[0]; five columns with RegisterOperateName Grid give
        /// Grid.DataColumnCount=5;.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterDataColCountParam(string RegisterOperateName, DataSet SourceData)
        {
            StringBuilder JsCode = new StringBuilder();

            JsCode.Append(RegisterOperateName );
            JsCode.Append(".DataColumnCount=");
            JsCode.Append(SourceData.Tables[0].Columns.Count);
            JsCode.Append(";");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds FocusRow(RowIndex), which forwards the quoted content table id and the index to
        /// ClickSpecifyRow and returns its result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterClickSpecifyRowJs(string RegisterOperateName, string ContentTabIdID)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("FocusRow");
            JsCode.Append("=function (RowIndex)");
            JsCode.Append("{");
            JsCode.Append("return ClickSpecifyRow('" + ContentTabIdID + "',RowIndex);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds SetCheckBoxDisabled(Expression,ValidFieldName). The two caller arguments come
        /// first, followed by the column info and both table ids, in the order
        /// SetCheckBoxDisabledByExpression takes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterSetCheckBoxDisabledJs(string RegisterOperateName, string ColInfoJson, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("SetCheckBoxDisabled");
            JsCode.Append("=function (Expression,ValidFieldName)");
            JsCode.Append("{");
            JsCode.Append("return SetCheckBoxDisabledByExpression(Expression,ValidFieldName," + ColInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds ResizeTo(width,height). The ids are emitted in the order content div, head div,
        /// head table, bottom, content table, bottom child, which differs from this method's
        /// parameter order, so the emitted call must keep that order if either side changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterResizeToJs(string RegisterOperateName, string HeadDidId, string HeadTabId, string ContentDivId, string BottomId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("ResizeTo");
            JsCode.Append("=function (width,height)");
            JsCode.Append("{");
            JsCode.Append("ResizeEMGrid('"+ ContentDivId +"','"+ HeadDidId +"','"+ HeadTabId +"','"+ BottomId +"','"+ ContentTabId +"','"+ BottomChildDivId +"',width,height);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds ResizeWidth(width), with the same six ids in the same order as ResizeTo, followed
        /// only by the width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterResizeWidthJs(string RegisterOperateName, string HeadDidId, string HeadTabId, string ContentDivId, string BottomId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("ResizeWidth");
            JsCode.Append("=function (width)");
            JsCode.Append("{");
            JsCode.Append("ResizeEMGridWidth('" + ContentDivId + "','" + HeadDidId + "','" + HeadTabId + "','" + BottomId + "','" + ContentTabId + "','" + BottomChildDivId + "',width);");
            JsCode.Append("};");
            return JsCode.ToString();
        }
        /// <summary>
        /// Adds ResizeHeight(height), again with the six ids in ResizeTo's order, followed only by
        /// the height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterResizeHeightJs(string RegisterOperateName, string HeadDidId, string HeadTabId, string ContentDivId, string BottomId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("ResizeHeight");
            JsCode.Append("=function (height)");
            JsCode.Append("{");
            JsCode.Append("ResizeEMGridHeight('" + ContentDivId + "','" + HeadDidId + "','" + HeadTabId + "','" + BottomId + "','" + ContentTabId + "','" + BottomChildDivId + "',height);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetRowValue(RowIdx,FieldName). The emitted call reorders them to
        /// GetRowValue(TabJSONInfo,FieldName,'DataContentTabId',RowIdx,mode), so on the client the
        /// field name comes before the row index. Inside the method body the unqualified name
        /// GetRowValue resolves through scope to the page-level function, not to the prototype
        /// member of the same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterGetRowValueJs(string RegisterOperateName, string TabJSONInfo, string DataContentTabId, bool IsMuiltRow)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetRowValue");
            JsCode.Append("=function (RowIdx,FieldName)");
            JsCode.Append("{");
            JsCode.Append("return GetRowValue(" + TabJSONInfo + ",FieldName,'" + DataContentTabId + "',RowIdx," + IsMuiltRow.ToString().ToLower() + "); ");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds EMGridGetAnyCellValue(CellIdx), backed by EMGridGetSomeCellValue.
        /// RegisterGetEditAnyCellValueJs defines the same member name with the edit variant, so
        /// only the one emitted last takes effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterGetAnyCellValueJs(string ColInfoJson, string RegisterOperateName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(RegisterOperateName );
            JsCode.Append(".prototype." );
            JsCode.Append("EMGridGetAnyCellValue");
            JsCode.Append("=function (CellIdx)");
            JsCode.Append("{");
            JsCode.Append("return EMGridGetSomeCellValue(CellIdx," + ColInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds RefreshGridColumnWidth(), which calls EMGridRefreshGridColumnWidth with the six ids
        /// in the same order as the resize methods and a fixed final argument of 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterRefreshGridColumnWidthJs(string DefineClassName, string HeadDivId, string HeadTabId, string ContentDivId, string GridBottomDivId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("RefreshGridColumnWidth");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("EMGridRefreshGridColumnWidth('" + ContentDivId + "','" + HeadDivId + "','" + HeadTabId + "','" + GridBottomDivId + "','" + ContentTabId + "','" + BottomChildDivId + "',0);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds SortableEMGrid(), which creates a TSorter and initialises it with the head and
        /// content table ids. The variable name is A plus a new Guid's 32 hex digits with the
        /// dashes removed, 33 characters in all; the leading letter keeps it a valid identifier
        /// even when the Guid starts with a digit. The name is fixed when the script is generated,
        /// and the variable is local to the emitted function.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterSortableJs(string DefineClassName, string HeadDivId, string HeadTabId, string ContentDivId, string GridBottomDivId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("SortableEMGrid");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            string objSorter = "A" + Guid.NewGuid().ToString().Replace("-", "");
            JsCode.Append("var " + objSorter + " = new TSorter;" + objSorter + ".init('" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }
        /// <summary>
        /// Adds GetWidthInfo(), which returns GetEMGridWidthInfo with the column info first and
        /// then the six ids in the resize order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetWidthInfoJs(string ColumnInfoJson,string DefineClassName, string HeadDivId, string HeadTabId, string ContentDivId, string GridBottomDivId, string ContentTabId, string BottomChildDivId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetWidthInfo");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append("return GetEMGridWidthInfo(" + ColumnInfoJson + ",'" + ContentDivId + "','" + HeadDivId + "','" + HeadTabId + "','" + GridBottomDivId + "','" + ContentTabId + "','" + BottomChildDivId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Edit-grid counterpart of RegisterGetAnyCellValueJs: it uses the same member name and
        /// arguments but forwards to EMGridGetSomeEditCellValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetEditAnyCellValueJs(string ColumnInfoJson, string DefineClassName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("EMGridGetAnyCellValue");
            JsCode.Append("=function (CellIdx)");
            JsCode.Append("{");
            JsCode.Append("return EMGridGetSomeEditCellValue(CellIdx," + ColumnInfoJson + ",'" + HeadTabId + "','" + ContentTabId + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds EMGridAddRow(FieldList,DataList), forwarding to FnEMGridAddRow with the quoted grid
        /// ID and the zebra flag as a literal true or false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterAddRowInfoJs(string ColumnInfoJson, string DefineClassName, string ID,bool IsZebraCrossing)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );

            JsCode.Append(".prototype." );
            JsCode.Append("EMGridAddRow");
            JsCode.Append("=function (FieldList,DataList)");
            JsCode.Append("{");
            JsCode.Append(" FnEMGridAddRow(" + ColumnInfoJson + ",'" + ID + "',FieldList,DataList," + IsZebraCrossing.ToString().ToLower() + ");");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds EMGridEditRow(RowIdx,FieldList,DataList), which passes the row index first, then
        /// the column info and the quoted ID, to FnEMGridEditRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterEditRowInfoJs(string ColumnInfoJson, string DefineClassName, string ID)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );

            JsCode.Append(".prototype." );
            JsCode.Append("EMGridEditRow");
            JsCode.Append("=function (RowIdx,FieldList,DataList)");
            JsCode.Append("{");
            JsCode.Append(" FnEMGridEditRow(RowIdx," + ColumnInfoJson + ",'" + ID + "',FieldList,DataList);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds DelRow(RowIdx): EMGridFnDeleteRow removes the row, then $IDChangedRow is set to
        /// null so the focus variable does not keep pointing at a removed row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterDelRowInfoJs(string ColumnInfoJson, string DefineClassName, string ID,bool ZebraCrossing)
        {
            StringBuilder JsCode = new StringBuilder();
            string FocuseInfo = "$" + ID + "ChangedRow";
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("DelRow");
            JsCode.Append("=function (RowIdx)");
            JsCode.Append("{");
            JsCode.Append(" EMGridFnDeleteRow('" + ID + "',RowIdx);");
            JsCode.Append(" " + FocuseInfo + "=null;");
            // Zebra striping is recomputed after a deletion because the rows below the removed one
            // change parity. jQuery's :odd and :even count from zero, so after one of four rows is
            // deleted, the remaining rows 0 and 2 get evenRow and row 1 gets oddRow; rowonselect
            // is removed as well. The selector expects the content table's id to be ID followed by
            // _ContentTab.
            if (ZebraCrossing)
            {
                JsCode.Append("  $(\"#" + ID + "_ContentTab tr:odd\").removeClass(\"oddRow evenRow rowonselect\").addClass(\"oddRow\"); ");
                JsCode.Append(" $(\"#" + ID + "_ContentTab tr:even\").removeClass(\"oddRow evenRow rowonselect\").addClass(\"evenRow\");");
            }
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds DelMultiRow(RowIdxList). ID is written without quotes, so EMGridFnDeleteMultiRow
        /// receives the value named by the identifier ID, not the id string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterDelMultiRowInfoJs(string DefineClassName, string ID)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("DelMultiRow");
            JsCode.Append("=function (RowIdxList)");
            JsCode.Append("{");
            JsCode.Append(" EMGridFnDeleteMultiRow(" + ID + ",RowIdxList);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetMultiRowData(RowIdxList), which returns EMGridFnGetMultiRowData's result; as in
        /// DelMultiRow, ID is emitted as a bare identifier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string RegisterGetMultiRowDataInfoJs(string DefineClassName, string ID)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetMultiRowData");
            JsCode.Append("=function (RowIdxList)");
            JsCode.Append("{");
            JsCode.Append(" return EMGridFnGetMultiRowData(" + ID + ",RowIdxList);");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds GetMultiRowIndexList(). Here ID is quoted, so EMGridFnGetCheckRowIndexList receives
        /// the id as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string RegisterGetMultiRowIndexListInfoJs(string DefineClassName,string ID)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("GetMultiRowIndexList");
            JsCode.Append("=function ()");
            JsCode.Append("{");
            JsCode.Append(" return EMGridFnGetCheckRowIndexList('" + ID + "');");
            JsCode.Append("};");
            return JsCode.ToString();
        }

        /// <summary>
        /// Adds SetContentHtml(HTML), which returns EMGridSetContentHTML applied to the quoted
        /// content table id and the given markup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSetContentHTMLJs(string ColInfoJson, string DefineClassName, string HeadTabId, string ContentTabId)
        {
            StringBuilder JsCode = new StringBuilder();
            JsCode.Append(DefineClassName );
            JsCode.Append(".prototype." );
            JsCode.Append("SetContentHtml");
            JsCode.Append("=function (HTML)");
            JsCode.Append("{");
            JsCode.Append("return EMGridSetContentHTML('" + ContentTabId + "',HTML) ");
            JsCode.Append("};");
            return JsCode.ToString();
        }
    }
    /// <summary>
    /// Dictionary from column name to ControlColumnEventOp. TableColumnJSON reads each entry's
    /// Sortable flag by exact, case-sensitive column name, and the parameterless constructor adds
    /// nothing to the base Dictionary.
    /// </summary>
    public class ControlColumnEventOpSet : System.Collections.Generic.Dictionary<string, ControlColumnEventOp>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ControlColumnEventOpSet()
        {
        }

    }
}
