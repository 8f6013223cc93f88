using MinoLix.EMEnum;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MilaVan;
using MinoLix.Util.Str;
using EmCommon.WebUI;

/// <summary>
/// 创建FunCode=2928的按钮
/// </summary>
public class EMFunBtnCreator_2928 : EMCreateBtnBaseClass
{
    /// <summary>
    /// Intentionally adds no buttons for this function code.
    /// </summary>
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
    }
}
