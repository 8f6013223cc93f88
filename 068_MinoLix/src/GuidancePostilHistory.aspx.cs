/*
 * Shows the postils recorded against one source record. Page_Load decodes the Base64 SourceID and
 * fetches the source record's data XML to find its responsible person. On first load it lists
 * every postil on the record when the current user is that person, and otherwise only those
 * returned for this user. CreateContent turns each postil row into a fixed-size block showing the
 * author, the date and the read-only text. When a file name is stored, the block also gets a
 * download button.
 */
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.EMGeneral;
using System.Data.SqlClient;
using MinoLix.EMData;

public partial class GuidancePostilHistory : EMSessionPage
{
    GuidancePostilBll PostilDBHelp = new GuidancePostilBll();
    public string ExpertRenmind = "批示";
    private string strSourceID = "";
    private string strSourceType = "";
    private string strSourceUser = "";//批示内容源责任人
    private int iCode = 0;
    private string strUserID = "";

    #region 多语言
    /// <summary>
    /// 多语言提示信息翻译
    /// </summary>
    /// <param name="userID"></param>
    private void InitTranslate(string userID)
    {

    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        

        base.Page_Load(sender, e);
        string xml = "", m_ErrInfo = "";
        HidGUID.Value = GUID;
        strUserID = EMSessionBaseInfo.CurrentUserID;
        iCode = EMModuleInfo.FunCode; //获取当前模块功能代码
        // Spaces are turned back into '+' because query string decoding turns '+' into a space,
        // which would break the Base64 text.
        strSourceID = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SourceID"].Replace(" ", "+"));
        //获取批示来源主表名称
        strSourceType = PostilDBHelp.SelSourceType(iCode);


        MinoLix.CommonService.CalnoTro commonSvc = new MinoLix.CommonService.CalnoTro();
        commonSvc.GetDataXml(iCode, strSourceID, out xml, out m_ErrInfo);

        // Only the first row of the first table is read. With no rows, strSourceUser stays empty,
        // which matches no non-empty user ID, so the per-user listing runs.
        DataSet ds = DSXmlConvertor.GetDSFromXml(xml);

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            strSourceUser = ds.Tables[0].Rows[0]["责任人"].ToString();
        }

        // The listing is built only on first load, and controls added here are not rebuilt on
        // postback.
        if (!IsPostBack)
        {
            if (strSourceUser == strUserID)   //是否为批示内容责任人
            {
                GetDS(strSourceID, iCode);
            }
            else
            {
                GetDS(strSourceID, iCode, strUserID);
            }
        }

    }

    /// <summary>
    /// Overload for the responsible person, which lists all postils for the source and function.
    /// With none, only the border is removed and the area stays blank.
    /// </summary>
    private void GetDS(string strSourceID, int iCode)
    {
        DataSet ds = PostilDBHelp.SelPostilInfoBySourceID(strSourceID, iCode);

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            // A parameterless HtmlGenericControl renders as a span, which wraps one div per
            // postil.
            HtmlGenericControl frm = new HtmlGenericControl();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                frm.Controls.Add(CreateContent(dr, "批注信息表"));
            }
            div_Show.Controls.Add(frm);
        }
        else
        {
            div_Show.Style.Add("border", "solid 0px");
        }
    }

    /// <summary>
    /// Overload for other users, which lists what SelPostilInfo returns for this user. With none,
    /// it shows a notice padded 100 pixels down and 15% in from the left.
    /// </summary>
    private void GetDS(string strSourceID, int iCode, string strUserID)
    {
        DataSet ds = PostilDBHelp.SelPostilInfo(strSourceID, iCode, strUserID);

        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
            HtmlGenericControl frm = new HtmlGenericControl();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                frm.Controls.Add(CreateContent(dr, "批注信息表"));
            }
            div_Show.Controls.Add(frm);
        }
        else
        {
            div_Show.InnerText = "没有相关批示信息!";
            div_Show.Style.Add("border", "solid 0px");
            div_Show.Style.Add("padding-top", "100px");
            div_Show.Style.Add("padding-left", "15%");

        }
    }

    /// <summary>
    /// 生成页面显示内容
    /// </summary>
    /// <param name="dr"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    private HtmlGenericControl CreateContent(DataRow dr, string tableName)
    {

        // Each postil becomes a 598.5 by 106 pixel div holding a two-row table. The first row
        // shows the author and date; the second shows the label cell and the text.
        HtmlGenericControl div = new HtmlGenericControl();
        div.TagName = "div";
        div.Style.Add("width", "598.5px");
        div.Style.Add("height", "106px");
        div.Style.Add("margin-top", "2px");
        div.Style.Add("border-top", "0px solid gray");
        div.Style.Add("border-left", "0px solid gray");
        div.Style.Add("text-align", "center");

        HtmlTable table = new HtmlTable();
        table.Attributes.Add("border-collapse", "collapse");
        table.Attributes.Add("class", "table");
        table.Width = "100%";
        table.Height = "101px";
        table.CellPadding = 0;
        table.CellSpacing = 0;
        table.Border = 0;

        HtmlTableRow tr1 = new HtmlTableRow();
        tr1.Height = "20px";
        HtmlTableCell tc1 = new HtmlTableCell();
        tc1.Width = "100px";
        tc1.Align = "right";
        tc1.InnerText = "批示人：";
        tr1.Cells.Add(tc1);

        HtmlTableCell tc2 = new HtmlTableCell();
        tc2.Width = "200px";
        tc2.Align = "left";
        // Looks up the user name for the author ID and shows it with the raw ID in brackets.
        tc2.InnerText = (PostilDBHelp.SelUserName(dr["批注人"].ToString()) + "(" + dr["批注人"].ToString() + ")");
        tr1.Cells.Add(tc2);

        HtmlTableCell tc3 = new HtmlTableCell();
        tc3.Align = "left";
        tc3.InnerText = ("批示时间：" + dr["批注日期"].ToString());
        tr1.Cells.Add(tc3);
        table.Rows.Add(tr1);

        HtmlTableRow tr2 = new HtmlTableRow();
        HtmlTableCell tc4 = new HtmlTableCell();
        tc4.Width = "100px";
        tc4.Height = "20px";
        tc4.Align = "right";
        tc4.VAlign = "top";

        //判断是否带附带
        if (!String.IsNullOrEmpty(dr["文件名"].ToString()))
        {
            // With an attachment, the label cell also gets a button. It calls the client Download
            // function with the record number, the table name, the key and file column names, and
            // the file name.
            HtmlGenericControl div2 = new HtmlGenericControl();
            div2.TagName = "div";
            div2.InnerHtml = "批示内容：<br /><br />";
            tc4.Controls.Add(div2);

            HtmlInputButton buttom = new HtmlInputButton();
            buttom.Attributes.Add("RecordId", dr["编号"].ToString());
            buttom.Value = "附件";
            buttom.Style.Add("width", "55px");
            buttom.Style.Add("height", "20px");
            buttom.Attributes.Add("class", "btn");
            buttom.Attributes.Add("title", "点击下载附件");
            // The file name is JavaScript-string encoded because it sits inside single quotes in
            // the onclick handler. Without that, a quote in the name would end the argument early.
            buttom.Attributes.Add("onclick", string.Format("Download('{0}','{1}','{2}','{3}','{4}')", dr["编号"].ToString(), "批注信息表", "编号", "上传文件", HttpUtility.JavaScriptStringEncode(dr["文件名"].ToString())));
            tc4.Controls.Add(buttom);
        }
        else
        {
            tc4.InnerText = "批示内容：";
        }
        tr2.Cells.Add(tc4);

        HtmlTableCell tc5 = new HtmlTableCell();
        tc5.Align = "left";
        tc5.ColSpan = 2;
        tc5.RowSpan = 0;

        HtmlTextArea txt = new HtmlTextArea();
        txt.Style.Add("border", "0px");
        txt.Style.Add("width", "99%");
        txt.Style.Add("height", "70px");

        // Read-only, so the postil text can be selected but not edited.
        txt.Attributes["readonly"] = "readOnly";
        txt.Value = (dr["批注内容"].ToString());
        tc5.Controls.Add(txt);
        tr2.Cells.Add(tc5);
        table.Rows.Add(tr2);
        div.Controls.Add(table);

        return div;
    }


}
