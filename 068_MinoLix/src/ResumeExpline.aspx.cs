using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Constant;
using MinoLix.KeyWordSearchComp;
using MinoLix.Constant.KeyWordSearchComp;
using MinoLix.DataAccess.Facade;
using MinoLix.EnumType.KeyWordSearchComp;
using MinoLix.DataAccess;
using System.Data.SqlClient;
using System.Web.SessionState;
using MinoLix.Util.ConfigFile;
using EnitityClassCoop.EnitityClassWorkflow;
using EnitityClassCoop.EntityClassWorkflowParameter;
using MinoLix.DataBaseClient;
using MinoLix.Endec;
using MinoLix.ExceptionHandling.Policy.NLog;
using EMWebDBAccessBaseLib.CompositeCondition.EntityCondition;
using EmUtil.Mail;
using EMWebDBAccessBaseLib;
using System.Data.Common;

public partial class WorkFlow_WorkFlow_ResumeExpline : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
