/*
 * Edits a draft style model. Page_Load stores the PModifyType and StyleID query values in hidden
 * fields and fills the font list with installed font families. Only when the type is exactly
 * "edit" does it load the style by id through AccessROServer's style model service. The first
 * returned row then fills the item duty, font, colour, alignment, indent and special-style
 * controls. Any other type leaves the form at its markup defaults, and a failed lookup writes an
 * alert script into the response.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Data;
using System.Drawing;
using MinoLix.FormatDraft;
using MinoLix.Util.Xml;

public partial class WebPage_FormatHTDraft_StyleTemplateOpeartor : EMFormatDraft, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hideditType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidStyleID;

    protected global::System.Web.UI.HtmlControls.HtmlSelect itemDuty;

    protected global::System.Web.UI.HtmlControls.HtmlSelect fontSize;

    protected global::System.Web.UI.HtmlControls.HtmlSelect fontColor;

    protected global::System.Web.UI.HtmlControls.HtmlSelect fontName;

    protected global::System.Web.UI.HtmlControls.HtmlSelect TextAlign;

    protected global::System.Web.UI.HtmlControls.HtmlInputText ItemLeftIndent;

    protected global::System.Web.UI.HtmlControls.HtmlInputText ItemRightIndent;

    protected global::System.Web.UI.HtmlControls.HtmlSelect SpecialStyle;

    protected global::System.Web.UI.HtmlControls.HtmlInputText SpecialIndent;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox fontBold;

    protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox fontUnderLine;

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    private string ModifyType;

    private string StyleID;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // PModifyType must be present: if it is absent, ModifyType becomes null, replacing the
        // constructor's empty default, and the Equals call below throws NullReferenceException.
        this.ModifyType = this.Request.QueryString["PModifyType"];
        this.StyleID = this.Request.QueryString["StyleID"];
        // The hidden fields give client script the mode and id this request was opened with.
        this.hideditType.Value = ModifyType;
        this.hidStyleID.Value = StyleID;

        for (int i = 0; i < FontFamily.Families.Length; i++)
        {
            this.fontName.Items.Add(FontFamily.Families[i].Name);
        }

        // Equals is case-sensitive, so a value such as "Edit" takes the early return like any
        // non-edit request.
        if (!this.ModifyType.Equals("edit"))
        {
            return;
        }
        else
        {
            DataSet ds = new DataSet();

            string message;
            string messageType;
            // Success comes back as the bool, and the style itself comes back as XML in message.
            bool isSuccess = new AccessROServer().GetDraftStyleModelService().GetContractDraftStyleModelByStyleID(this.StyleID, out message, out messageType);
            if (isSuccess)
            {
                ds = DSXmlConvertor.GetDSFromXml(message);
                // Only the first row of the first table is read; an empty result throws on
                // Rows[0].
                DataRow row = ds.Tables[0].Rows[0];

                String singleItemDuty = row["itemDuty"].ToString();
                this.itemDuty.Value = singleItemDuty;

                String singleFontName = row["fontName"].ToString();
                this.fontName.Value = singleFontName;

                Int32 fontSize_int = 12;
                // TryParse always overwrites the 12: "14" gives 14, while "" or "abc" gives 0, and
                // that 0 is then set as the select's value.
                Int32.TryParse(row["fontSize"].ToString().ToLower(), out fontSize_int);
                this.fontSize.Value = fontSize_int.ToString();

                Boolean singleFontUnderLine;
                // A failed parse yields false, so blank or unrecognised underline and bold fields
                // leave their boxes unchecked.
                Boolean.TryParse(row["fontUnderLine"].ToString().ToLower(), out singleFontUnderLine);
                this.fontUnderLine.Checked = singleFontUnderLine;

                Boolean singleFontBold;
                Boolean.TryParse(row["fontBold"].ToString().ToLower(), out singleFontBold);
                this.fontBold.Checked = singleFontBold;

                String singleItemColor = row["fontColor"].ToString();
                this.fontColor.Value = singleItemColor;

                String singleItemTextAlign = row["TextAlign"].ToString();
                this.TextAlign.Value = singleItemTextAlign;

                Int32 specialStyle_int;
                Int32.TryParse(row["SpecialStyle"].ToString(), out specialStyle_int);
                // SpecialStyle is applied as an option position, not a value. For example, "2"
                // selects the third option, and a failed parse gives 0, which selects the first.
                this.SpecialStyle.SelectedIndex = specialStyle_int;

                String singleSpecialStyle = row["SpecialIndent"].ToString();
                this.SpecialIndent.Value = singleSpecialStyle;

                String singItemLeftIndent = row["LeftIndent"].ToString();
                this.ItemLeftIndent.Value = singItemLeftIndent;

                String singleItemRightIndent = row["RightIndent"].ToString();
                this.ItemRightIndent.Value = singleItemRightIndent;
            }
            else
            {
                // On failure the controls keep their markup defaults and only the alert is added.
                this.Response.Write("<script>alert('系统出现异常,请联系系统管理员！');</script>");
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_FormatHTDraft_StyleTemplateOpeartor()
    {
        ModifyType = "";
        StyleID = "";
    }
}
