/*
 * Overrides ExecCreatorBtn of EMCreateBtnBaseClass with an empty body, so a call adds nothing and
 * leaves funBtn unchanged.
 */
using System.Web;
using MinoLix.Javascript;
using MinoLix.LoginLogic;
using Aspose;
using MinoLix.Util.Str;
using Aspose.Words.Tables;
using MinoLix.DA;
using MinoLix.Util.Xml;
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
