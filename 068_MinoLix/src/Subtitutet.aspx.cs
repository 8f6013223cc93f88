/*
 * After the base load, exposes the signed-in user's ID and, when the employee view returns a row,
 * that employee's name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using DevExpress.Web.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public partial class WebPage_SL_EMPostAgency_Subtitutet : EMSessionPage
{
    public string userId;
    public string userName;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        userId = this.UserID;
        MinoLix.frameworkCommon.DAL.EMDepartAndEmployeeDAL depAndEmployeeDAL = new MinoLix.frameworkCommon.DAL.EMDepartAndEmployeeDAL();
        DataSet dsUserInfo = new DataSet();
        depAndEmployeeDAL.GetEmployeeViewInfo(this.UserID, out dsUserInfo);
        // The name is read from the 姓名 column of the first row only when the DataSet and its rows
        // are non-empty; otherwise userName stays null.
        if (!DataSetUtil.IsNullOrEmpty(dsUserInfo) && !DataSetUtil.IsEmptyRows(dsUserInfo))
        {
            userName = dsUserInfo.Tables[0].Rows[0]["姓名"].ToString();
        }
    }
}
