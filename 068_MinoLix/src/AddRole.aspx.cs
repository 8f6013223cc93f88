/*
 * Runs the dialog that creates a new role or copies an existing one under a new name. Page_Load
 * translates the labels and reads two page parameters. Add cleans and checks the typed name, then
 * calls the role manager service. The openType parameter decides between adding and copying. On
 * success the parent window is told to refresh its list. Every outcome is reported through a
 * browser alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;

public partial class ContractSoftWare_OtherModule_UserManager_AddRole : EMSessionPage
{
    #region 页面显示文件变量定义
    public string StrTitle = "添加角色";
    public string StrRoleNamePlease = "请输入角色名称";
    public string StrEnterCmd = "确定";
    public string StrEnterCmdTit = "确定";
    public string StrCloseCmd = "关闭";
    public string StrCloseCmdTit = "关闭";
    /// <summary>
    /// Both are set in Page_Load on each request. Add reads openType to pick the branch, and
    /// coptRoleID as the source role when copying.
    /// </summary>
    string openType = "";
    string coptRoleID = "";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        //依次绑定页面语言和获取登录信息
        base.Page_Load(sender, e);

        #region 翻译语言文件
        GetEMLanguageRef(101004, ref StrTitle, ref StrTitle);
        GetEMLanguageRef(101035, ref StrRoleNamePlease, ref StrRoleNamePlease);
        GetEMLanguageRef(100, ref StrEnterCmd, ref StrEnterCmdTit);
        GetEMLanguageRef(124, ref StrCloseCmd, ref StrCloseCmdTit);
        #endregion

        openType = XmlParam.GetParamValue("openType");
        coptRoleID = XmlParam.GetParamValue("copyRoleID");
    }
    protected void Add(object sender, EventArgs e)
    {
        //屏蔽用户输入空格
        string roleName = this.roleNameTxt.Value.Replace(" ", "");
        // Every space is removed, not just leading and trailing ones. The cleaned value is written
        // back so the user sees what was saved: " Sales Admin " becomes "SalesAdmin".
        this.roleNameTxt.Value = roleName;
      
        // 声明Javascript管理对象
        JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
        // The shared adapter is pointed at this request's Response before any Alert or Excute
        // call.
        jsa.Initiator = this.Response;
        #region 验证控件

        if (roleNameTxt.Value.Contains("<") || roleNameTxt.Value.Contains(">")
            || roleNameTxt.Value.Contains("&"))
        {
            string strRoleNameContainError3 = "请不要输入<、>、&等特殊字符";
            GetEMLanguageRef(1608, ref strRoleNameContainError3, ref strRoleNameContainError3);
            jsa.Alert(strRoleNameContainError3);
            return;
        }
        // Spaces are already gone, so this only catches input that was all spaces or other
        // whitespace. The special-character check runs before it.
        if (string.IsNullOrEmpty(roleNameTxt.Value.Trim()))
        {
            string strRoleNameError = "角色名称不可以为空";
            GetEMLanguageRef(101006, ref strRoleNameError, ref strRoleNameError);

            jsa.Alert(strRoleNameError);
            return;
        }
        #endregion
        AccessROServer serverAcc = new AccessROServer();
        string errorInfo1 = "";
        string strReVal;
        // Only "addRole" creates a fresh role; any other openType value takes the copy branch.
        if (openType == "addRole")
        {
            if (serverAcc.GetUserAndRoleManager().AddRoleName(roleNameTxt.Value.Trim(),out strReVal))
            {
                GetEMLanguageRef(608, ref errorInfo1, ref errorInfo1);
                jsa.Alert(errorInfo1);
                // The dialog runs in a frame, and on success it calls the parent page's
                // list-refresh function.
                jsa.Excute("window.parent.RefurbishUserOrRoleList(); ");
            }
            else
            {
                // On failure strReVal is used as a language message id, so it must be numeric or
                // int.Parse throws.
                GetEMLanguageRef(int.Parse(strReVal), ref errorInfo1, ref errorInfo1);
                jsa.Alert(errorInfo1);
            }
        }
        else
        {
            if (serverAcc.GetUserAndRoleManager().CopyRole(roleNameTxt.Value.Trim(), coptRoleID, out strReVal))
            {
                GetEMLanguageRef(608, ref errorInfo1, ref errorInfo1);
                jsa.Alert(errorInfo1);
                jsa.Excute("window.parent.RefurbishUserOrRoleList(); ");
            }
            else
            {
                GetEMLanguageRef(int.Parse(strReVal), ref errorInfo1, ref errorInfo1);
                jsa.Alert(errorInfo1);
            }
        
        }

    }
}
