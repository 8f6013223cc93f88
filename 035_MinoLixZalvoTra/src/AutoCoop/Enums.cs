/*
 * Declares integer-backed choices for automatic collaboration: how a recipient is picked, and
 * which of three configuration tables a setting refers to.
 */
namespace MinoLix.ZalvoTra.AutoCoop
{
    #region 直接取枚举的名称做为字段名称

    //接收人种类：使用角色(0)、使用用户(1)、使用表字段(2)
    public enum AccepterKind
    {
        Post=0,
        User=1,
        TabField=2
    }

    #endregion


    //自动协同配置表。EMAutoEncyclicConfig（自动发送）、EMAutoBizAssistCfg（自动发送|业务辅助）、EMOrdinaryAutoRemindCfg（自动发送|接收催办提醒）。
    public enum AutoCoopCfgTable
    {
        EMAutoEncyclicConfig = 0,
        EMAutoBizAssistCfg = 1,
        EMOrdinaryAutoRemindCfg = 2
    }

}
