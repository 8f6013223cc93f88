/*
 * Design-time copy of the same contract: string-keyed DataSet maps for base data and fixed combo
 * language values, plus a flag.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;

namespace MinoLix.ClientDesignControlCreator
{
    public interface IComboBoxData
    {
        Dictionary<string, DataSet> BaseDataDSList { get; set; }
        Dictionary<string, DataSet> FixComboValueLanguage { get; set; }

        bool IsFixComboLanguage { get; set; }
    }

}
