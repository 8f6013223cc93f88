using System;

namespace MinoLix.BudgetControl
{
    /// <summary>
    /// When a controlled config applies (its controlmode column). The stored numbers are named
    /// nowhere in the code: they follow the order of the members.
    /// </summary>
    public enum EnumControlMode
    {
        //提醒
        Prompt,
        //保存时强制控制
        Strong,
        //提交前检查
        Checking,
        //提交
        Submitting
    }

    /// <summary>
    /// How the target records hang on the controlling record (the mcmode column): the
    /// controlling module's own table, or the detail table of a master-detail module.
    /// </summary>
    public enum BCMasterControlMode
    {
        SingleTable,
        MasterDetail
    }

    /// <summary>
    /// Gives a DataTable.Compute filter for the rows of one source (empty: all rows).
    /// </summary>
    public delegate string FilterGenerator<T>(T source);
}
