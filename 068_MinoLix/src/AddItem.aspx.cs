/*
 * Prepares the contract item add/edit form from the query string. With type "add" it reads the
 * template ID from "id" and proposes the next item number. Any other type value, including a
 * missing one, is treated as edit: "id" is the item ID, "tid" is the template, and the stored item
 * row fills the fields and dropdowns. The table-join checkbox and its text are shown only for the
 * three table item types. Any exception in either branch is written back as an alert script and
 * the response ends.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.FormatDraft;




public partial class WebPage_FormatHTDraft_AddItem : EMFormatDraft
{
    #region 属性

    /// <summary>
    /// 合同条款ID
    /// /// </summary>
    public int ItemID;
    /// <summary>
    /// 条款模板ID
    /// /// </summary>
    public string TemplateString = "";
    public string TypeString = "";
    public string ItemName = "";
    public int ItemNumber;
    public string ItemDuty = "";
    public string ItemTypeString = "";
    public string ItemDutyString = "";

    #endregion

    #region 方法
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            this.TypeString = Request.QueryString["type"];
            ContractDraftDataDisposer dataDisposer = new ContractDraftDataDisposer();

            if (this.TypeString == "add")//添加
            {
                this.TemplateString = Request.QueryString["id"].ToString();

                //条款最大序号
                this.ItemNumber = dataDisposer.GetMaxItemNumber(this.TemplateString);
                // New items are numbered one past the current maximum, so a maximum of 5 yields 6.
                this.ItemNumber++;

                // The join controls start hidden in add mode; in edit mode their visibility
                // depends on the stored item type below.
                this.ckTableJoin.Style.Add("display", "none");
                this.txtTableJoin.Style.Add("display", "none");
            }
            else//修改
            {
                // Convert.ToInt32 turns a missing id into 0 instead of throwing.
                this.ItemID = Convert.ToInt32(Request.QueryString["id"]);
                this.TemplateString = Request.QueryString["tid"];
                this.selItemType.Disabled = true;
                this.selItemDuty.Disabled = true;//不能修改类型和职责

                DataTable dt = new DataTable();//存放条款数据

                try
                {
                    dt = dataDisposer.GetItemDSByItemID(this.ItemID, this.TemplateString).Tables[0];
                }
                catch
                {
                    throw;
                }

                // With no matching row, the fields keep their defaults and the join controls keep
                // whatever display they already had.
                if (dt.Rows.Count > 0)
                {
                    this.ItemName = dt.Rows[0]["条款名称"].ToString();
                    this.ItemNumber = Convert.ToInt32(dt.Rows[0]["序号"]);
                    this.ItemDuty = dt.Rows[0]["条款职责"].ToString();
                    // Dropdown selection matches the stored value against option values; an
                    // unmatched value leads to an exception, which the outer catch handles.
                    ListItem item = this.selItemDuty.Items.FindByValue(this.ItemDuty);
                    item.Selected = true;
                    
                    ListItem item2 = this.selItemType.Items.FindByValue(dt.Rows[0]["条款类型"].ToString());
                    item2.Selected = true;

                    // A null join column means unchecked; otherwise the stored text must parse as
                    // a boolean such as "True".
                    if (dt.Rows[0]["与上一表格相连"] == System.DBNull.Value)
                    {
                        this.ckTableJoin.Checked = false;
                    }
                    else
                    {
                        bool htmlJoin = bool.Parse(dt.Rows[0]["与上一表格相连"].ToString());
                        this.ckTableJoin.Checked = htmlJoin;
                    }
                    string sType = dt.Rows[0]["条款类型"].ToString();

                    if (sType == "自由表格条款" || sType== "草案商品表格条款" || sType == "布局表格条款")
                    {
                        this.ckTableJoin.Style.Add("display", "block");
                        this.txtTableJoin.Style.Add("display", "block");
                    }
                    else
                    {
                        this.ckTableJoin.Style.Add("display", "none");
                        this.txtTableJoin.Style.Add("display", "none");
                    }
                }

                this.spanTitle.InnerText = "条款编号";
            }
        }
        catch (Exception ee)
        {
            // JavaScriptStringEncode stops quotes in the message from breaking the alert script;
            // Response.End stops the rest of the page from rendering.
            Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(ee.Message) + "');</script>");
            Response.End();
        }

    }
    #endregion
}
