using System.Web;
using MinoLix.Util.WebControls;
using MinoLix.Javascript;
using MinoLix.DataAccess;
using EMProject.IService;
using EMProject.Service;
using EMProject.Entity;
using MinoLix.EMLog;
using MinoLix.LoginLogic;
using Aspose;
using ASTreeView;
using MinoLix.Util.ASTreeView;
using MinoLix.Util.Str;
using Aspose.Words.Tables;
using MinoLix.DA;
using MinoLix.Util.Xml;
using Aspose.Words.Fields;
using System.Drawing.Printing;

public class EMFunBtnCreator_629 : EMCreateBtnBaseClass
{
    public EMFunBtnCreator_629()
    {

    }

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        
    }
}
