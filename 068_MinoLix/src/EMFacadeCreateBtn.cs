/// <summary>
/// 功能按钮生成器接口
/// </summary>
public class EMFacadeCreateBtn
{
    /// <summary>
    /// 生成按钮接口
    /// </summary>
    /// <param name="funId">功能Id</param>
    /// <param name="funBtn">按钮实体</param>
    public void EMCreteFunBtn(int funId, EMCreateBtnEntity funBtn)
    {
        EMCreateFunBtnFactory createBtn = new EMCreateFunBtnFactory(funId);
        // Only funIds for which the factory supplies a creator get a button; any other funId is
        // skipped without an error.
        if (createBtn.baseclass != null)
        {
            createBtn.baseclass.ExecCreatorBtn(funBtn);
        }
    }
}
