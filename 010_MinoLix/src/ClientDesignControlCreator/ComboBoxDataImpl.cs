/*
 * Holds combo-box data as settable properties: two string-keyed DataSet dictionaries, one for base
 * data and one for per-language fixed values, plus a flag for using the latter.
 */
using MinoLix.ClientControlCreator.Control.Base;

using System;
using System.Collections.Generic;

using System.Data;

namespace MinoLix.ClientDesignControlCreator
{
    public class ComboBoxDataImpl : IComboBoxData
    {
        public Dictionary<String, System.Data.DataSet> BaseDataDSList { get; set; }
        public Dictionary<String, System.Data.DataSet> FixComboValueLanguage { get; set; }
        public Boolean IsFixComboLanguage { get; set; }
    }
}
