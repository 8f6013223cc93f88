/*
 * Looks up associated binary data described by XmlParam values, then either opens the single match
 * or lists the rows in a grid. Page_Load copies some parameters into hidden fields for client
 * script. It packs the display field name, associate table, associate field, key field name and
 * key value into a UTF-8 XML document for ObroTo.GetAssBinaryData. Exactly one row leads to a
 * registered OpenOffice call in Browse mode with that row's file path. Any other count, zero
 * included, goes to FunctionEMGrid.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MilaVan;

public partial class WebPage_ObroTo_AssBinaryData : EMSessionPage, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAssKeyFieldName;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDisplayFieldName;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidAssFunction;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDisplayField;

    /// <summary>
    /// div_FatherControl 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The hidden fields carry the GUID, the display names, the key field name and the function
        // name to client script.
        this.hidGUID.Value = this.GUID;

        string strDisplayFieldName = XmlParam.GetParamValue("DisplayFieldName");
        this.hidDisplayFieldName.Value = strDisplayFieldName;

        string strDisplayField = XmlParam.GetParamValue("DisplayField");
        this.hidDisplayField.Value = strDisplayField;

        string strAssociateTableName = XmlParam.GetParamValue("AssociateTableName");
        string strAssociateFieldName = XmlParam.GetParamValue("AssociateFieldName");
        string strAssKeyFieldName = XmlParam.GetParamValue("AssKeyFieldName");
        this.hidAssKeyFieldName.Value = strAssKeyFieldName;

        string strAssKeyFieldValue = XmlParam.GetParamValue("AssKeyFieldValue");
        string strAssociateFunction = XmlParam.GetParamValue("AssociateFunction");
        this.hidAssFunction.Value = strAssociateFunction;
        string strMainFieldName = XmlParam.GetParamValue("MainFieldName");

        // Only five parameters go into the query document; DisplayField, AssociateFunction and
        // MainFieldName are used only on this page.
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        MinoLix.Util.Xml.XmlOperator.CreateUtf8XmlDeclaration(doc);
        MinoLix.Util.Xml.XmlOperator.AddXmlNode(doc, "DisplayFieldName", strDisplayFieldName);
        MinoLix.Util.Xml.XmlOperator.AddXmlNode(doc, "AssociateTableName", strAssociateTableName);
        MinoLix.Util.Xml.XmlOperator.AddXmlNode(doc, "AssociateFieldName", strAssociateFieldName);
        MinoLix.Util.Xml.XmlOperator.AddXmlNode(doc, "AssKeyFieldName", strAssKeyFieldName);
        MinoLix.Util.Xml.XmlOperator.AddXmlNode(doc, "AssKeyFieldValue", strAssKeyFieldValue);

        ObroTo AssBinaryBll = new ObroTo();
        DataSet ds = AssBinaryBll.GetAssBinaryData(doc);

        if (ds.Tables[0].Rows.Count == 1)
        {
            // Both parameter values are used as result column names, so a name missing from the
            // table throws ArgumentException.
            String strFilePath = ds.Tables[0].Rows[0][strDisplayFieldName].ToString();
            String strMainFieldValue = ds.Tables[0].Rows[0][strMainFieldName].ToString();
            // Each string argument is JavaScript-encoded inside single quotes, the function
            // argument goes through ToScriptReference, and the mode is the literal 'Browse'.
            this.ClientScriptBlockRegister("Office", "<script type=\"text/javascript\" language=\"javascript\">OpenOffice('" + HttpUtility.JavaScriptStringEncode(this.GUID) + "','" + HttpUtility.JavaScriptStringEncode(strAssociateFieldName) + "'," + ToScriptReference(strAssociateFunction) + ",'" + HttpUtility.JavaScriptStringEncode(strAssKeyFieldValue) + "','" + HttpUtility.JavaScriptStringEncode(strDisplayField) + "','Browse','" + HttpUtility.JavaScriptStringEncode(strFilePath) + "','')</script>");
        }
        else
        {
            this.FunctionEMGrid(ds);
        }
    }

    /// <summary>
    /// Returns the value unchanged when it has at least one character and every character is a word
    /// character, '$', '.' or '-', so it is emitted as a bare name such as obj.fn. Anything else
    /// becomes an encoded quoted string: "a b" becomes 'a b', and null or "" becomes ''.
    /// </summary>
    private static string ToScriptReference(string value)
    {
        if (value != null && Regex.IsMatch(value, @"^[\w$.\-]+$"))
        {
            return value;
        }
        return "'" + HttpUtility.JavaScriptStringEncode(value) + "'";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FunctionEMGrid(DataSet ds)
    {
        ObroTo AssBinaryBll = new ObroTo();
        // A second ObroTo builds the grid from the same DataSet at a fixed 490 by 305.
        EMGrid grid = AssBinaryBll.GetContractEMGrid(ds, 490, 305);
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);

        this.div_FatherControl.Controls.Add(grid.FatherDiv);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_ObroTo_AssBinaryData()
    {
    }
}
