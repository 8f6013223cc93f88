using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class ToDoListPage : System.Web.UI.Page
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The connection string is copied from app settings into AppDomain data only while that
        // slot is null, so the lookup happens once per AppDomain.
        if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
        {
            string strConn = System.Configuration.ConfigurationManager.AppSettings["DBConnStr"];
            AppDomain.CurrentDomain.SetData("DBConnStr", strConn);
        }
      
        string userName = "";
        // The name stays empty when the header is absent or blank, and the empty name is still
        // passed to GetUserId.
        if (Request.Headers["HTTP_OBLIX_NAME"] != null && !string.IsNullOrEmpty(Request.Headers["HTTP_OBLIX_NAME"].ToString()))
        {
            userName = Request.Headers["HTTP_OBLIX_NAME"].ToString();
        }
        MinoLix.ToDoList.Bravolor.RemindBLL remindBll = new MinoLix.ToDoList.Bravolor.RemindBLL();
        string userNo = "";
        userNo=remindBll.GetUserId(userName);
        System.Data.DataSet dsResult = new System.Data.DataSet();
        int Count = remindBll.GetToDoListCount(userNo);
        // The page size comes from the hidden field, so int.Parse throws if its value is not a
        // whole number.
        dsResult = remindBll.GetRemindListByUserID(userNo,int.Parse(hiddenPageSize.Value));
        ToDoListHtml thlHtml = new ToDoListHtml();
        RemindCntDiv.InnerHtml = thlHtml.GetToDoListHtml(userNo, dsResult, Count);
    }
}
