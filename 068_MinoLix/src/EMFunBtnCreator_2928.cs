/*
 * Overrides ExecCreatorBtn with an empty body, so this function code adds no buttons.
 */
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MilaVan;
using MinoLix.Util.Str;

/// <summary>
/// 创建FunCode=2928的按钮
/// </summary>
public class EMFunBtnCreator_2928 : EMCreateBtnBaseClass
{
    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
    }
}
