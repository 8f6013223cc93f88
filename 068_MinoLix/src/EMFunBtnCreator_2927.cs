/*
 * Button creator for function 2927 whose override appends no buttons.
 */
using MinoLix.OperateDataSet;

public class EMFunBtnCreator_2927 : EMCreateBtnBaseClass
{
    public EMFunBtnCreator_2927()
    {
    }

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {

    }
}
