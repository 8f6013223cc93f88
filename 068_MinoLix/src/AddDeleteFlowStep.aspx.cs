/*
 * Reads workflow parameters from the query string into public fields and into the shared
 * WorkFlowHandleParameter on every request. On the first request only, it asks a
 * WorkFlowClientAdapter for the approval result of that parameter set. It then fills the
 * SelectedFlowStep list from the returned rows. When the call fails, the error is logged and
 * handed to ContidionSoaWorkFlow, and the DataSet stays empty. Page_Load must fill wfhp before
 * BindData runs, because BindData sends it unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class ContractSoftWare_WorkFlow_AddDeleteFlowStep : EMSOABasePage
{
    public string sourceID;
    public string funCode;
    public string principalID;
    public string GUID;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        GUID = Request.QueryString["urlSign"];
        sourceID = Request.QueryString["sourceID"];
        principalID = Request.QueryString["UserID"];
        funCode = Request.QueryString["GNID"];
        // Convert.ToInt32 turns a missing GNID (null) into 0 but throws FormatException on
        // non-numeric text, which stops the page.
        wfhp.GNID = Convert.ToInt32(Request.QueryString["GNID"]);
        wfhp.PKInfo = sourceID;
        wfhp.UserID = Request.QueryString["UserID"];
        wfhp.PrincipalID = principalID;
        
        // Binding only on the first request keeps postbacks from appending the same steps to the
        // list again.
        if (!IsPostBack)
        {
            BindData();
        }
    }
    /// <summary>
    /// 弹出特殊页
    /// </summary>
    /// <param name="context"></param>
    /// <param name="alertMsg"></param>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow CSWF = new ContidionSoaWorkFlow();
        CSWF.ExectueContidionSOA(context, alertMsg);
    }
    /// <summary>
    /// 可操作异常步骤
    /// </summary>
    private void BindData()
    {
        wfAdapter = new WorkFlowClientAdapter();
        DataSet dsAllStep = new DataSet();
        string strRetXml, strError;
        // The request carries the GNID, PKInfo, UserID and PrincipalID set in Page_Load; the
        // result XML is turned into a DataSet only on success.
        if (wfAdapter.GetApproveResult(wfhp, out strRetXml, out strError))
        {
            dsAllStep = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strRetXml);
        }
        else
        {
            Logger.Debug(strError);
            GetContidionPageUrl(Context, strError); 
        }
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsAllStep))
        {
            foreach (DataRow dr in dsAllStep.Tables[0].Rows)
            {
                // Each row's sequence number serves as both text and value, so rows that repeat a
                // number give duplicate list items.
                SelectedFlowStep.Items.Add(new ListItem(dr["本次流程序号"].ToString(), dr["本次流程序号"].ToString()));
            }
        }
    }

    private WorkFlowClientAdapter wfAdapter = null;
    /// <summary>
    /// Created when the field is initialised so Page_Load can set its properties before BindData
    /// uses it.
    /// </summary>
    private WorkFlowHandleParameter wfhp = new WorkFlowHandleParameter();
}
