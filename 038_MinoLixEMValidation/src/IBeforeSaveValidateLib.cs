using System.Data;
using MinoLix.DataBaseClient;

namespace MinoLix.EMValidation
{
    /// <summary>
    /// A validation plug-in that the server runs before a module's data is saved
    /// (class MinoLix.EMValidation.BeforeSaveValation_ plus the function number).
    /// </summary>
    public interface IBeforeSaveValidateLib
    {
        IEMDataAccess dataAccess { get; set; }

        int funId { get; set; }

        object PrimaryKeyFieldValue { get; set; }

        DataSet MasterData { get; set; }

        object DetailData { get; set; }

        /// <summary>
        /// Returns false and a message in errMsg when the data may not be saved.
        /// </summary>
        bool ExecuteValidate(out string errMsg);
    }
}
