/*
 * Loads every stored part of one history version and exposes it as public XML strings for the page
 * markup. The id and FunCode come straight from the request. If FunCode is missing or not a
 * number, int.Parse throws.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.OperateDataSet;
using MilaVan;

public partial class WebPage_history_HistoryContent : System.Web.UI.Page
{
    public string outMainXml;
    public string outDetailXml;
    public string FunCode;

    protected void Page_Load(object sender, EventArgs e)
    {
        AccessROServer link = new AccessROServer();
        string id = Request["id"];
        FunCode = Request["FunCode"];
        DataSet dataSet = new DataSet();
        string resultStr;
        link.GetHistoryVerMangerService().LoadAllData(id, int.Parse(FunCode), out outMainXml, out outDetailXml, out resultStr);
    }
}
