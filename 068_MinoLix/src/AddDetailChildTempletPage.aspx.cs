/*
 * Builds the HTML form used to add or edit one row of a bill template's detail (child) table.
 * Page_Load reads the request parameters through XmlParam and copies them into hidden fields. The
 * "type" value then picks a path: an empty form built from the table's field configuration, or a
 * form pre-filled from one row of a DataSet kept in application state. Both paths end in
 * CreateControls, which emits one labelled input per visible configured field, each tagged
 * name='childcon' with a fieldName attribute so client script can collect the values. The
 * resulting markup is left in the public ChildTableControl string for the page to write out.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WebPage_BillTempletManager_AddDetailChildTempletPage : EMSessionPage
{
    /// <summary>
    /// Created in the constructor, so it exists before Page_Load and the helper methods use it.
    /// </summary>
    BillTempletBll bl;
    /// <summary>
    /// HTML built by CreateControls; it is public so the page markup can output it.
    /// </summary>
    public string ChildTableControl;
    public string str_TableName;
    public string State;
    public string DetailRowIndex;
    public string DSGUID;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The base page's load runs before any parameter is read through XmlParam.
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;
        str_TableName = this.XmlParam.GetParamValue("Tables");
        ThisType.Value = this.XmlParam.GetParamValue("type");
        HidAppGuid.Value = this.XmlParam.GetParamValue("TID");
        DetailIndex.Value = this.XmlParam.GetParamValue("FatherID");
        State = this.XmlParam.GetParamValue("type");
        DSGUID = this.XmlParam.GetParamValue("TID");
        DetailRowIndex = this.XmlParam.GetParamValue("FatherID");
        tablename.Value = str_TableName;
        // Only the exact value "addchild" builds an empty form. Any other value, including an
        // empty one, takes the edit path, which then needs a valid TID and a numeric FatherID.
        if (State == "addchild")
        {
            ChildTableControl = CreatChildTable(str_TableName);
        }
        else
        {
            // In edit mode DSGUID keys the stored DataSet and DetailRowIndex is the row's position
            // in the str_TableName table of that DataSet.
            ChildTableControl = EditChildTable(DSGUID, this.Context.Application, DetailRowIndex);
        }
    }
    public WebPage_BillTempletManager_AddDetailChildTempletPage()
    {
        bl = new BillTempletBll();
    }
    /// <summary>
    /// Add mode passes no source row, so every input starts empty and no option or checkbox is
    /// preselected.
    /// </summary>
    private string CreatChildTable(string TableName)
    {
        DataSet ds = new DataSet();
        ds = bl.GetDetailControlType(TableName);
        return CreateControls(ds, "Add", null);
               
    }
    /// <summary>
    /// Row 0 of the configuration table is read before the loop to fetch combo captions, so an
    /// empty configuration throws instead of returning an empty table. Each visible field adds a
    /// title cell and an input cell.
    /// </summary>
    private string CreateControls(DataSet BaseDataTableConfigDs,string sOpenType,DataRow SourceDataRow)
    {
        // Starts at 2 and grows by one per visible field, and a row closes whenever it becomes
        // even. The first field gives 3 and the row stays open; the second gives 4 and the row
        // closes, so fields are laid out two per row.
        int iSumcolumn = 2;
        // Names the column that holds label text, both in the field configuration rows and in the
        // combo caption rows.
        string CapType = "chinese";
        // Fetched once for all fields and used only by type "18" fields to find display captions.
        DataSet comboItem = new BillTempletBll().EMComboItem(BaseDataTableConfigDs.Tables[0].Rows[0]["EMGNID"].ToString());
        StringBuilder sb = new StringBuilder("<table style=' margin-top:15px; margin-left:30px;width:100%;'><tr><td style='height:5px;' colspan='4'></td></tr><tr style='height:25px'>");
        foreach (DataRow dr in BaseDataTableConfigDs.Tables[0].Rows)
        {
            string ifCanEdit = dr["EMImputType"].ToString();
            // A DBNull read-only mark leaves the field editable. Any other value goes through
            // bool.Parse, so text that is not "True" or "False" throws.
            string ifdisable = (object.Equals(dr["EMReadOnlyMark"], System.DBNull.Value)) ? "" : (bool.Parse(dr["EMReadOnlyMark"].ToString())) ? "ReadOnly=true" : "";
            // A DBNull visibility flag means the field is shown. A false flag skips the field
            // entirely, with no cells and no change to the column count.
            string sfieldvisible = (object.Equals(dr["EMFieldVisible"], System.DBNull.Value)) ? "block" : (bool.Parse(dr["EMFieldVisible"].ToString())) ? "block" : "none";
            string txtvalue = "";
            if (sOpenType != "Add")
            {                
                // Uses the source row's column named by EMFieldName, and a DBNull value becomes an
                // empty string.
                txtvalue = SourceDataRow[dr["EMFieldName"].ToString()].ToString();
            }
            // The encoded copy goes into value attributes. The raw txtvalue is kept for comparison
            // with option values and for the checkbox test.
            string txtattr = HttpUtility.HtmlEncode(txtvalue);

            if (sfieldvisible != "none")
            {
                // Switches on the field's EMImputType code; any code not listed here falls through
                // to a plain text box.
                switch (ifCanEdit)
                {
                    case "26": //数值
                    case "2": //小数
                    case "3":
                        sb.Append("<td  class='tdtitle'>" + dr[CapType].ToString() + "</td><td>");
                        // The keypress and blur handlers are client-side functions that the page's
                        // script must define.
                        sb.Append("<input name='childcon' " + ifdisable + " value='" + txtattr + "' style='ime-mode:disabled;' fieldName='" + dr["EMFieldName"].ToString() + "' class='txtline' type='text' onkeypress='WriteInt(event);' onblur='CheckIntNum(this);'/>");
                        break;
                    case "11":
                    case "18":
                        sb.Append("<td  class='tdtitle'>" + dr[CapType].ToString() + "</td><td>");
                        sb.Append("<select name='childcon'  " + ifdisable + " fieldName='" + dr["EMFieldName"].ToString() + "' style=' width:152px; border-bottom:#AABDE6 1px solid;'>");
                        sb.Append("<option value=''></option>");
                        // Code "11" fills its options from a dictionary table; code "18" fills
                        // them from a comma-separated list held in the configuration row.
                        if (ifCanEdit == "11")
                        {
                            ///数据字典内容
                            DataSet DictDs = new DataSet();
                            DataSet tabledictds = new DataSet();
                            // EMDictID must parse as an int. Only the first returned row is used,
                            // and it supplies both the dictionary table name and its key column.
                            tabledictds = bl.GteSelectTableName(int.Parse(dr["EMDictID"].ToString()));
                            DictDs = bl.GetBillTempletData(tabledictds.Tables[0].Rows[0]["数据字典表名"].ToString());
                            string keyname = tabledictds.Tables[0].Rows[0]["关键字段"].ToString();
                            foreach (DataRow drcom in DictDs.Tables[0].Rows)
                            {
                                // Each option's value and text are both the key column. In add
                                // mode txtvalue is empty, so usually nothing matches and the
                                // leading blank option stays shown.
                                if (txtvalue == drcom[keyname].ToString())
                                {
                                    sb.Append("<option selected value='" + HttpUtility.HtmlEncode(drcom[keyname].ToString()) + "'>" + HttpUtility.HtmlEncode(drcom[keyname].ToString()) + "</option>");
                                }
                                else
                                {
                                    sb.Append("<option value='" + HttpUtility.HtmlEncode(drcom[keyname].ToString()) + "'>" + HttpUtility.HtmlEncode(drcom[keyname].ToString()) + "</option>");
                                }                                                               
                            }
                        }
                        else
                        {
                            /// 下拉框
                            DataRow[] drs = comboItem.Tables[0].Select("EMFieldName='" + dr["EMFieldName"].ToString() + "'");
                            // Values come from EMComboItemsText. If comboItem has a row for this
                            // field, its CapType column supplies captions that are matched to the
                            // values by position. For example, values "A,B" with captions "x,y"
                            // give option A shown as x and option B shown as y.
                            string[] datavalue = dr["EMComboItemsText"].ToString().Split(',');
                            string[] datatext = datavalue;
                            if (drs.Length > 0)
                            {
                                datatext = drs[0][CapType].ToString().Split(',');
                            }
                            // Counts positions so that datatext[i] pairs with the value at the
                            // same position.
                            int i = 0;
                            foreach (string drcom in datavalue)
                            {
                                if (drcom != txtvalue)
                                {
                                    sb.Append("<option value='" + HttpUtility.HtmlEncode(drcom) + "'>" + HttpUtility.HtmlEncode(datatext[i]) + "</option>");
                                }
                                else
                                {
                                    sb.Append("<option selected value='" + HttpUtility.HtmlEncode(drcom) + "'>" + HttpUtility.HtmlEncode(datatext[i]) + "</option>");
                                }
                                i += 1;
                            }
                        }
                        sb.Append("</select>");
                        break;
                    case "4": //checkbox
                        // A checkbox puts its caption after the box, so the title cell stays
                        // empty.
                        sb.Append("<td  class='tdtitle'></td><td>");
                        // The box is checked only when the stored value reads "true", ignoring
                        // case; add mode always leaves it unchecked.
                        if (txtvalue.ToLower() == "true")
                        {
                            sb.Append("<input name='childcon' " + ifdisable + " fieldName='" + dr["EMFieldName"].ToString() + "' checked type='checkbox'/>");
                        }
                        else
                        {
                            sb.Append("<input name='childcon' " + ifdisable + " fieldName='" + dr["EMFieldName"].ToString() + "' type='checkbox'/>");
                        }
                        sb.Append("&nbsp&nbsp" + dr[CapType].ToString());
                        break;
                    case "5":
                    case "6":
                        sb.Append("<td  class='tdtitle'>" + dr[CapType].ToString() + "</td><td>");
                        // The box is read-only; on focus it passes the field's type code to the
                        // client function onThisPage.
                        sb.Append("<input name='childcon' " + ifdisable + " value='" + txtattr + "' fieldName='" + dr["EMFieldName"].ToString() + "' class='Wdate' type='text' onfocus=\"onThisPage('" + ifCanEdit + "')\" readonly='readonly' />");
                        break;
                    case "13": //数据表中的数据
                    case "10": //引用数据表中的数据
                        sb.Append("<td  class='tdtitle'>" + dr[CapType].ToString() + "</td><td>");
                        // The box is read-only, so its value can change only through the cite
                        // button added next.
                        sb.Append("<input name='childcon' value='" + txtattr + "'  fieldName='" + dr["EMFieldName"].ToString() + "' class='txtline' type='text' style='background-color:Scrollbar; width:125px;' readonly='readonly'/>");
                        if (ifCanEdit == "10")
                        {
                            // Type "10" passes EMciteGNID, the field name and
                            // SponsorTableReferenceField to CiteData10; type "13" passes only the
                            // field name to CiteData13.
                            sb.Append("<button id='importEmployeeCmd' " + ifdisable + "  class='citebtn' type='button'runat='server' style='height: 20px; width: 25px;' onclick=\"CiteData10('" + dr["EMciteGNID"].ToString() + "','" + dr["EMFieldName"].ToString() + "','" + dr["SponsorTableReferenceField"].ToString() + "')\"> </button>");
                        }
                        else
                        {
                            sb.Append("<button id='importEmployeeCmd' " + ifdisable + " class='citebtn' type='button'runat='server' style='height: 20px; width: 25px;' onclick=\"CiteData13('" + dr["EMFieldName"].ToString() + "')\"> </button>");
                        }

                        sb.Append("</td>");
                        break;
                    default:
                        sb.Append("<td  class='tdtitle'>" + dr[CapType].ToString() + "</td><td>");
                        sb.Append("<input name='childcon' value='" + txtattr + "' " + ifdisable + " fieldName='" + dr["EMFieldName"].ToString() + "' type='text' class='txtline'/>");
                        break;
                }

                sb.Append("</td>");
                iSumcolumn += 1;
                if (iSumcolumn % 2 == 0)
                {
                    sb.Append("</tr><tr style='height:25px'>");
                }
            }
        }
        sb.Append("</table>");
        return sb.ToString();
      }

    /// <summary>
    /// Loads the DataSet stored under dsguid in application state and takes the row whose index is
    /// detailindex. A non-numeric index throws, and so does an index out of range. The table is
    /// chosen by str_TableName, so Page_Load must set that field before this method is called.
    /// </summary>
    private string EditChildTable(string dsguid,HttpApplicationState appliction,string detailindex)
    {
        MinoLix.BeldeVex.ApplicationDataSetStore ApplicationDs = new MinoLix.BeldeVex.ApplicationDataSetStore(dsguid, this.Context.Application);
        string StorePath = "";
        DataSet SetDs = ApplicationDs.Load(out StorePath);
        DataRow drcon = SetDs.Tables[str_TableName].Rows[int.Parse(detailindex)];
        DataSet ds = new DataSet();
        // Uses the same field configuration as add mode, so the add and edit forms share one
        // layout.
        ds = bl.GetDetailControlType(str_TableName);
        return CreateControls(ds, "Edit", drcon);
    }
}
