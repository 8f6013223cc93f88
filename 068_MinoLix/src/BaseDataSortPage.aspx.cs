/*
 * Lists the rows of one base table. The table and key field names come from the page's XmlParam,
 * the language from the URL-decoded Lang query value, and BaseData.GetBaseData supplies the rows
 * bound to ListView2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessPrimitive;
using MinoLix.Util.DS;

public partial class BaseDataSortPage : EMSessionPage
{
    public string ListViewColumns = "";
    public string KeyFieldName = "";
    public string tableName = "";

    private DataSet ds = new DataSet();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender,e);

        tableName = XmlParam.GetParamValue("TName").ToString();
        KeyFieldName = XmlParam.GetParamValue("KeyFieldName").ToString();

        string Lang = Server.UrlDecode(Request.QueryString["Lang"]);
        BaseData selBaseData = new BaseData(tableName, KeyFieldName, Lang);
        ds = selBaseData.GetBaseData();

        // Binding happens only when the result has rows; otherwise ListView2 is left unbound. This
        // runs on every request, postbacks included.
        if( !DataSetUtil.IsEmptyRows( ds ) )
        {
            ListView2.DataSource = ds.Tables[0];
            ListView2.DataBind();
        }
    }
}
