/*
 * Previews the style configured for a contract item, identified by the ModuleId and ItemId query
 * values. The selection-style service returns the style as XML. Its first row supplies the font
 * name, size, underline, bold and colour, which become inline CSS on the tdpreview cell, plus a
 * TextAlign code that sets the cell alignment. When the service reports no style, the cell shows a
 * message instead of an alert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Util.Xml;
using System.Text;
using MinoLix.FormatDraft;
/// <summary>
/// 条款类型预览。包括条款类型的文字基本样式和表格内容文字基本样式
/// </summary>
public partial class ContractItemStyleBrowse : EMFormatDraft
{
    #region "成员"
    /// <summary>
    /// 默认合同法模块编号

    /// </summary>
    private string moduleId = "";
    /// <summary>
    /// 条款ID
    /// </summary>
    private int itemId = 0;
    #endregion

    #region "方法"
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //获取字符串字段

        this.moduleId = this.Request.QueryString["ModuleId"];
        // int.Parse throws if ItemId is missing or not numeric, so the request fails before the
        // service is called.
        this.itemId = int.Parse(this.Request.QueryString["ItemId"]);
        string msg = "";
        string strxml = "";
        //调用服务

        if (new AccessROServer().GetSelectionStyleService().GetContractDraftItemStyle(this.moduleId, this.itemId, out strxml, out msg))
        {
            DataSet dsContractType = DSXmlConvertor.GetDSFromXml(strxml);
            DataRow dr = dsContractType.Tables[0].Rows[0];
            string itemDty = dr["itemDuty"].ToString();
            string fontName = dr["fontName"].ToString();
            int fontSize = 0;
            // A size or flag that cannot be parsed falls back to 0 or false instead of failing;
            // for example, an empty size yields "font-size: 0px;".
            int.TryParse(dr["fontSize"].ToString().ToLower(), out fontSize);
            bool fontUnderLine;
            bool.TryParse(dr["fontUnderLine"].ToString().ToLower(), out fontUnderLine);
            bool fontBold;
            bool.TryParse(dr["fontBold"].ToString().ToLower(), out fontBold);
            string fontColor = dr["fontColor"].ToString();
            string textAlign = dr["TextAlign"].ToString();
            StringBuilder sb = new StringBuilder();
            sb.Append("font-family: " + fontName + " ;");
            sb.Append("font-size: " + fontSize + "px;");
            if (fontUnderLine)
                sb.Append("text-decoration: underline;");
            if (fontBold)
                sb.Append("font-weight: bold;");
            sb.Append("color: " + fontColor + ";");
            // Uses the same mapping as the draft style preview: 0 is center, 1 is left, 2 is
            // right, and other codes leave the alignment as it is.
            switch (textAlign)
            {
                case "0":
                    this.tdpreview.Align = "center";
                    break;
                case "1":
                    this.tdpreview.Align = "left";
                    break;
                case "2":
                    this.tdpreview.Align = "right";
                    break;
            }
            this.tdpreview.Style.Value = sb.ToString();
        }
        else
        {
            this.tdpreview.InnerHtml = "没有设置样式！";
        }
    }
    #endregion
}
