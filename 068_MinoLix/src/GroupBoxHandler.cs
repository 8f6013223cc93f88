/*
 * HTTP handler that reads the whole request body as an XML document and picks an action from its
 * ExecMode element. "DeleteControls" deletes group data by a key value and "RefreshEMGrid"
 * rebuilds a grid's HTML. Each action stores its output in the shared result field, and
 * ProcessRequest writes that field to the response once the switch ends. An unknown or missing
 * mode leaves result as its initial empty string, so the client receives an empty body.
 */
using System;
using System.Web;
using System.IO;
using System.Xml;
using System.Data;
using MilaVan;
using MinoLix.EMGroupBox;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using MinoLix.Handler;

/// <summary>
/// GroupBoxHandler 的摘要说明
/// </summary>
public class GroupBoxHandler:HandlerBaseClass
{
    private EMGroupBoxServer dbser;
    private string ErrMsg;

    private string result = "";
    public GroupBoxHandler()
    {
        dbser = new EMGroupBoxServer();
    }

    /// <summary>
    /// 总入口
    /// </summary>
    public override void ProcessRequest(HttpContext context)
    {
        #region request响应
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;

        // The body must be a complete XML document, because XmlOperator.Load parses the whole
        // string at once.
        StreamReader sr = new StreamReader(request.InputStream);
        String xmlString = sr.ReadToEnd();
        XmlDocument oDocxml = XmlOperator.Load(xmlString);

        string exmode = XmlOperator.GetInnerText(oDocxml, "ExecMode");
        #endregion

        // Each case only sets result. The response is written once after the switch, so the cases
        // write nothing themselves.
        switch (exmode)
        {

            case "DeleteControls":
                DelGroupData(oDocxml);
               break;
            
            case "RefreshEMGrid":
                RefreshEMGrid(oDocxml);
                break;
            
            default: break;
        }

        response.Write(result);
    }

    /// <summary>
    /// 现删除关联小组信息
    /// </summary>
    private void DelGroupData(XmlDocument oDoX)
    {
        string keyfieldValue = XmlOperator.GetInnerText(oDoX, "KeyFieldValue");
        // The error text goes into the ErrMsg field and is not sent back. The client only gets the
        // string "true" or "false".
        bool IsSuccess = dbser.DeleteData(keyfieldValue, out ErrMsg);
        if (IsSuccess == true)
        {
            result = "true";
        }
        else
        {
            result = "false";
        }
        
    }

    /// <summary>
    /// 重新显示关联小组
    /// </summary>
    private void RefreshEMGrid(XmlDocument oDoX)
    {
        string funcCode = XmlOperator.GetInnerText(oDoX, "FunCode");
        // int.Parse throws on missing or non-numeric FunCode, GridWidth or GridHeight values, so
        // the request fails before any data is fetched.
        int GridWidth = int.Parse(XmlOperator.GetInnerText(oDoX, "GridWidth"));
        int GridHeight = int.Parse(XmlOperator.GetInnerText(oDoX, "GridHeight"));
        string data = "";
        DataSet retDs = new DataSet();
        bool IsSuccess = dbser.GetData(int.Parse(funcCode), out data, out ErrMsg);
        EMGrid grid = new EMGrid();
        // The grid is built only from a non-empty data string. Otherwise the new, empty EMGrid
        // created above produces the returned HTML.
        if (!string.IsNullOrEmpty(data))
        {
            retDs = OperateDataSet.ToDataSet(data);
            grid = new AddGroupEMGrid().CreatAddGroupBoxGrid(retDs, GridWidth, GridHeight);
        }
        result = grid.GetContentTableHtml();
    }
}
