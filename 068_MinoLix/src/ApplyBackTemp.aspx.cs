/*
 * Loads one feedback record for the page markup to render. When the ApplyBack parameter is "Back",
 * it asks EMApplyBack for the feedback data matching principalID, Gnid and sourceID. If fknum
 * comes back as 1, it copies the chosen row's columns into protected strings. In every other case
 * those strings stay null.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using MinoLix;
using MinoLix.Util;

public partial class WebPage_ApplyBack_ApplyBackTemp : EMSessionPage
{
    protected string sourceID;
    protected string gnid;
    protected string principalID;
    protected string ApplyFlag;
    protected string FKMan;
    protected string FKManID;
    protected string ZRR;
    protected string applyTarget;
    protected string ApplyBackID;
    protected string timeLimit;
    protected string subMitTextName;
    /// <summary>
    /// Both are output values of GetApplyBackInfo; fkrowindex is used as a row index into the first
    /// table only when fknum equals 1.
    /// </summary>
    protected int fknum;
    protected int fkrowindex;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = XmlParam.GetParamValue("sourceID");
        gnid = XmlParam.GetParamValue("Gnid");
        principalID = XmlParam.GetParamValue("principalID");
        ApplyFlag = XmlParam.GetParamValue("ApplyBack");
        if (ApplyFlag == "Back")
        {
            EMApplyBack emAB = new EMApplyBack();
            // A null Gnid converts to 0; non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            DataSet ds = emAB.GetApplyBackInfo(principalID, Convert.ToInt32(gnid), sourceID, out fknum, out fkrowindex);
            // For any other fknum value, none of the fields below are assigned and the markup
            // receives nulls.
            if (fknum ==1)
            {
                DataRow drABInfo= ds.Tables[0].Rows[fkrowindex];
                ApplyBackID = drABInfo["编号"].ToString();
                FKMan = drABInfo["反馈人姓名"].ToString();
                FKManID = drABInfo["反馈人编号"].ToString();
                ZRR = drABInfo["责任人"].ToString();
                timeLimit = drABInfo["反馈时限"].ToString();
                applyTarget = drABInfo["提交目的"].ToString();
                subMitTextName = drABInfo["提交文本名称"].ToString();
            }
        }
    }
}
