/*
 * Fills the form for adding or editing a formatted contract template. Page_Load copies the type,
 * id and GUID query values into fields and controls. When type is "edit", it loads the template
 * row through ContractDraftDataDisposer and fills the name, dates, flags, remarks, paper size,
 * orientation, margins and using function. It then fills the category drop-down and selects the
 * template's category. If any step in the try block throws, the user sees a browser alert.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.FormatDraft;
using System.Data;



public partial class WebPage_FormatHTDraft_AddHTDraft : EMFormatDraft
{
    public string temName = "";
    /// <summary>
    /// Both dates default to today as yyyy-MM-dd, so an add page shows today for registration and
    /// update. Edit mode replaces DateTimeString with the stored registration date.
    /// </summary>
    public string DateTimeString=DateTime.Now.ToString("yyyy-MM-dd");
    public string UpdateDatime = DateTime.Now.ToString("yyyy-MM-dd");
    
    public bool PubFlag;
    public bool AuditFlag;
    public StringBuilder Builder;
    public string typeString = "";
    public string templateID = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        ContractDraftDataDisposer contractCategory = new ContractDraftDataDisposer();
        typeString = Request.QueryString["type"];
        templateID = Request.QueryString["id"];

        string GUID = Request.QueryString["GUID"];
        txtGUID.Value = GUID;

        DivStat.Value = "1";

        // Stays empty outside edit mode, so the category loop matches no row and nothing is
        // preselected.
        string temCategoryId = "";
        try
        {
            if (typeString == "edit")
            {
                DataSet dsTemplateResult = contractCategory.GetTemplateById(templateID);

                if (dsTemplateResult.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dsTemplateResult.Tables[0].Rows[0];
                    temName = dr["合同模板名称"].ToString();
                    DateTimeString = Convert.ToDateTime(dr["登记日期"]).ToString("yyyy-MM-dd");

                    UpdateDatime = DateTime.Now.ToString("yyyy-MM-dd");
                    remarks.Value = dr["备注"].ToString().Trim();
                    PubFlag = Convert.ToBoolean(dr["公开标志"]);
                    AuditFlag = Convert.ToBoolean(dr["审核标志"]);

                    temCategoryId = dr["分类编号"].ToString();

                    // FindByValue searches the drop-down's existing items, so the stored paper
                    // type has to be one of the values defined for that control.
                    selPaperSize.Items.FindByValue(dr["纸张类型"].ToString()).Selected = true;
                    txtWidth.Value = dr["PaperWidth"].ToString();
                    txtHeight.Value = dr["PaperHeight"].ToString();
                    selOrientation.Items.FindByValue(dr["Orientation"].ToString()).Selected = true;

                    txtTop.Value = dr["TopMargin"].ToString();
                    txtBottom.Value = dr["BottomMargin"].ToString();
                    txtLeft.Value = dr["LeftMargin"].ToString();
                    txtRight.Value = dr["RightMargin"].ToString();
                    txtHeader.Value = dr["HeaderDistance"].ToString();
                    txtFooter.Value = dr["FooterDistance"].ToString();

                    // int.Parse throws on a non-numeric UsingGNID, and the catch turns that into
                    // an alert. The category list below is then not built.
                    int UsingGNID = int.Parse(dr["UsingGNID"].ToString());
                    hidModuleUsingFunID.Value = UsingGNID.ToString();
                    DataSet dsModule = contractCategory.GetEMSysModuleList(UsingGNID);
                    // The function name is filled only when the module lookup returns a table with
                    // at least one row.
                    if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dsModule) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsModule))
                    {
                        ModuleUsingFunName.Value = dsModule.Tables[0].Rows[0]["功能名称"].ToString();
                    }



                }

            }

            Builder = new StringBuilder();

            // index counts the rows added, so category.Items[index] is the item just added while
            // the list starts this request empty.
            int index = 0;

            DataSet dsCategory = contractCategory.GetContractCategory();
            foreach (DataRow row in dsCategory.Tables[0].Rows)
            {
                category.Items.Add(new ListItem(row["分类名称"].ToString(), row["分类编号"].ToString()));

                if (temCategoryId == row["分类编号"].ToString())
                {
                    category.Items[index].Selected = true;
                }

                index++;
            }

        }
        catch (Exception ex)
        {              
            // The fresh GUID key keeps this script from being merged with any other startup
            // script. JavaScriptStringEncode escapes quotes so the message fits inside the alert
            // string.
            this.Page.ClientScript.RegisterStartupScript(typeof(string), Guid.NewGuid().ToString(), "alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "')");
        }
    }
}
