/*
 * Previews the contract draft style chosen by the StyleID query value. The style model is fetched
 * as XML from the style service and turned into a DataSet. The first row's font name, size,
 * underline, bold and colour become inline CSS on the tdpreview cell, and its TextAlign code sets
 * the cell alignment. If the service call fails, an alert script is written instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.Xml;
using System.Data;
using System.Text;
/// <summary>
/// 合同条款预览。包括合同条款的字体预览和表格文本预览

/// </summary>
public partial class WebPage_FormatHTDraft_ContractItemPreViewPage : EMFormatDraft
{
    #region "属性"
    /// <summary>
    /// 字体样式ID
    /// </summary>
    private string StyleID = "";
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

        this.StyleID = Request.QueryString["StyleID"];
        string msg = "";
        string strxml = "";
        //调用服务

        if (new AccessROServer().GetDraftStyleModelService().GetContractDraftStyleModelByStyleID(this.StyleID, out strxml, out       msg))
        {
            DataSet dsContractType = DSXmlConvertor.GetDSFromXml(strxml);
            DataRow dr = dsContractType.Tables[0].Rows[0];
            string itemDty = dr["itemDuty"].ToString();
            string fontName = dr["fontName"].ToString();
            int fontSize = 0;
            // TryParse leaves 0 or false on text it cannot parse. A bad size therefore renders as
            // "font-size: 0px;", and bad flags simply leave out underline or bold.
            int.TryParse(dr["fontSize"].ToString().ToLower(), out fontSize);
            bool fontUnderLine;
            bool.TryParse(dr["fontUnderLine"].ToString().ToLower(), out fontUnderLine);
            bool fontBold;
            bool.TryParse(dr["fontBold"].ToString().ToLower(), out fontBold);
            string fontColor = dr["fontColor"].ToString();
            string textAlign = dr["TextAlign"].ToString();
            StringBuilder sb = new StringBuilder();
            sb.Append("font-family: " + fontName + " ;");
            // For font Arial, size 12 and bold set, the style starts "font-family: Arial
            // ;font-size: 12px;font-weight: bold;" and then the colour.
            sb.Append("font-size: " + fontSize + "px;");
            if (fontUnderLine)
                sb.Append("text-decoration: underline;");
            if (fontBold)
                sb.Append("font-weight: bold;");
            sb.Append("color: " + fontColor + ";");
            // Codes 0, 1 and 2 map to center, left and right; any other code leaves the cell's
            // alignment unchanged.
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
            Response.Write("<script>alert('系统出现异常,请联系系统管理员！');</script>");
        }
    }
    #endregion
}
