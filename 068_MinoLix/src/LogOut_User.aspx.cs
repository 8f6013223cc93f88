/*
 * Logs a user out in response to an XML request body: it reads the login ID and MD5 password
 * elements, verifies them, confirms the user is online, deletes the online-employee record, and
 * writes one plain-text status message to the response in every branch.
 */
using System;
using System.IO;
using System.Web;
using MinoLix.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.EMGeneral;
using MinoLix.Util.Xml;
using MinoLix.EMSession;


public partial class WebPage_LogOut_User : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User_UnOnline();
    }

    /// <summary>
    /// 用户下线
    /// </summary>
    private void User_UnOnline()
    {
        // The whole request body is read as text and parsed as XML; only the LoginUserID and
        // Md5Pwd element texts are used as inputs.
        System.IO.StreamReader responseFromClient = new System.IO.StreamReader(Request.InputStream);


        string requeststr = responseFromClient.ReadToEnd();


        System.Xml.XmlDocument _reqDoc = XmlOperator.Load(requeststr);


        string userLoginID = XmlOperator.GetInnerText(_reqDoc, "LoginUserID");
        string userPsw = XmlOperator.GetInnerText(_reqDoc, "Md5Pwd");
        string ip = Request.ServerVariables["REMOTE_ADDR"];
        if (ip == "::1")
        {
            ip = "127.0.0.1";
        }
        Guid gd = Guid.NewGuid();
        string guid = gd.ToString();

        OnLineEmpLinkRemServiceOp onLineService = new OnLineEmpLinkRemServiceOp();
        EMGeneralSer ems = new EMGeneralSer();
        string returnMsg;
        string userID;
        // Credentials are checked before the online state, so a wrong password never reveals
        // whether the user is online; the userID this call returns keys both later calls.
        if (!ems.LoginNewUser(userLoginID, userPsw, out returnMsg, out userID))
        {
            Response.Write("用户名或密码不正确!");
            return;
        }
        // 判断该用户是否在线
        if (!ems.CheckUserOnline(userID))
        {
            Response.Write("该用户不在线！");
            return;
        }

        if (onLineService.DeleteOnLineEmployee(userID))
        {
            Response.Write("用户下线成功!");
            return;
        }
        else
        {
            Response.Write("用户下线失败!");
            return;
        }
    }
}
