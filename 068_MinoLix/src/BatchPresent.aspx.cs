/*
 * Lists contracts for batch generation in a WebEMGrid. BindData runs on the first load only. It
 * fetches page 1 of grid data for the session GUID and turns it into a DataSet. Translate then
 * passes that DataSet through TranslateDataSet, and the grid is configured with the result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
/// <summary>
/// 批量生成
/// </summary>
public partial class WebPage_BatchPresent_BatchPresent:EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        if (!IsPostBack)
        {
            BindData();
        }
    }

    /// <summary>
    /// 合同列表
    /// </summary>
    private void BindData()
    {
        DataSet ds = new DataSet();
        AccessROServer accessServer = new AccessROServer();
        int theRecordCount;
        string theTableDefine;
        string theGridData;
        string theOtherData;
       // If the call returns false, ds stays an empty DataSet. theRecordCount is still assigned
       // because it is an out parameter.
       if (accessServer.GetGridData().GetGridData(GUID, 1, out theRecordCount, out theTableDefine, out theGridData, out theOtherData))
        {
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(theGridData);
        }
        // The record count returned by the call is what goes into PageCount.
        WebEMGrid1.PageCount = theRecordCount;
        WebEMGrid1.EMGridID = "MainGrid";
        WebEMGrid1.ClientInstanceName = "MainGrid";
        WebEMGrid1.GridWidth = -2;
        // int.Parse throws unless the height value parses as an integer.
        WebEMGrid1.GridHeight =int.Parse(XmlParam.GetParamValue("height"));
        WebEMGrid1.EMGridDataSet = Translate(ds);
        WebEMGrid1.ClientScript = ClientScript;
        WebEMGrid1.KeyFieldName = EMModuleInfo.KeyField;
        WebEMGrid1.Language = this.Language;
        WebEMGrid1.UILanguageEntity = this.UILanguageEntity;
    }
    /// <summary>
    /// 翻译
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    private DataSet Translate(DataSet ds)
    {
        // Translation uses the module's function code, the page language and the Application
        // state.
        TranslateDataSet td = new TranslateDataSet(ds, EMModuleInfo.FunCode, Language,Application);
        return td.TranslateBaseView();
    }
}
