using System.Data;

namespace MinoLix.BL.BudgetController
{
    /// <summary>
    /// One budget check of the controlled data against its budget (with or without entity groups):
    /// BudgetControllerManager sets the data and configuration, then calls Compare.
    /// </summary>
    public interface IBudgetController
    {
        OperState OperState { set; }

        DataSet CurrentData { set; }

        DataSet MainCtrlData { set; }

        DataSet DetailConfig { set; }

        DataSet MasterConfig { set; }

        int FunId { set; }

        bool Compare();
    }
}
