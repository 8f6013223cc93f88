/*
 * Code-behind for a dialog that renames a role. Page_Load puts the roleName parameter into txtOld
 * and sets the label text; Modify normalises the new name, runs three checks that each alert and
 * stop, then asks the user and role manager to rename the role and refreshes the parent list on
 * success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.LoginLogic;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using Mirono.DEO;
using MinoLix.Util.Str;

public partial class WebPage_UserAndRoleManager_ModifyRoleName : EMSessionPage
{
    public string oldRoleName;
    //////////语言的的全局变量集合///////////
    public string StrTitle = "修改角色名";
    public string StrOrigRoleName = "原角色名";
    public string StrNewRoleName = "新角色名";
    public string StrEnterCmd = "确定";
    public string StrEnterCmdTit = "确定";
    public string StrCloseCmd = "关闭";
    public string StrCloseCmdTit = "关闭";
    //////////语言的的全局变量集合///////////
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        oldRoleName = XmlParam.GetParamValue("roleName");
        txtOld.Value = oldRoleName;
        GetEMLanguageRef(101040, ref StrTitle, ref StrTitle);   //修改角色名//
        GetEMLanguageRef(101039, ref StrOrigRoleName, ref StrOrigRoleName);   //原角色名//
        GetEMLanguageRef(101041, ref StrNewRoleName, ref StrNewRoleName);   //新角色名//
        GetEMLanguageRef(100, ref StrEnterCmd, ref StrEnterCmdTit);   //确定//
        GetEMLanguageRef(124, ref StrCloseCmd, ref StrCloseCmdTit);   //关闭//

    }
    /// <summary>
    /// 修改角色名
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Modify(object sender, EventArgs e)
    {
        // Every space is removed, not just trimmed, and written back to the box, so "Sales Team"
        // is saved as "SalesTeam".
        txtNew.Value = txtNew.Value.Replace(" ", "");
        JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
        js.Initiator = Response;
        if (string.IsNullOrEmpty(txtNew.Value.Trim()))
        {
            string tmpStr = "";
            GetEMLanguageRef(101006, ref tmpStr, ref tmpStr);
            js.Alert(tmpStr);
            return;
        }
        // Names containing <, > or & are refused before the server is asked.
        if (txtNew.Value.Contains("<") || txtNew.Value.Contains(">") || txtNew.Value.Contains("&"))
        {
            string tmpStr = "";
            GetEMLanguageRef(1608, ref tmpStr, ref tmpStr);
            js.Alert( tmpStr);
            return;
        }
        // Both names are trimmed before comparing, so a name equal to the old one apart from
        // surrounding spaces is rejected.
        if (txtNew.Value.Trim() == txtOld.Value.Trim())
        {
            string tmpStr264 = "新角色名与原角色名相同";
            GetEMLanguageRef(101042, ref tmpStr264, ref tmpStr264);
            js.Alert(tmpStr264);
            return;
        }
        AccessROServer ac = new AccessROServer();

        string strMsg;

        // On failure strMsg is parsed as an integer text key, so the server must return a number
        // there for the alert to appear.
        if (ac.GetUserAndRoleManager().ModifyRoleName(txtOld.Value.Trim(), txtNew.Value.Trim(), out strMsg))
        {
            string tmpErr = "";
            GetEMLanguageRef(214, ref tmpErr, ref tmpErr);
            js.Alert( tmpErr);
            // The parent list is refreshed only after a successful rename; the dialog itself stays
            // open.
            js.Excute("window.parent.RefurbishUserOrRoleList();");
            return;
        }
        else
        {
            string tmpErr = "";
            GetEMLanguageRef(int.Parse(strMsg), ref tmpErr, ref tmpErr);
            js.Alert(tmpErr);
            return;
        }
    }
}
