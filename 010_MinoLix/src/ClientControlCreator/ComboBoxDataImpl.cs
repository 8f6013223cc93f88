/*
 * Holds the combo box data that control generation reads, as three get/set properties: two
 * string-keyed dictionaries of DataSet and a flag. It computes nothing. Both dictionaries stay
 * null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 界面控件的数据处理类
    /// </summary>
    public class ComboBoxDataImpl : IComboBoxData
    {
        private Dictionary<string, DataSet> baseDataDSList = null;
        private Dictionary<string, DataSet> fixComboValue = null;
        private Boolean isFixComboLanguage = false;

        public Dictionary<string, DataSet> BaseDataDSList
        {
            get { return baseDataDSList; }
            set { baseDataDSList = value; }
        }

        /// <summary>
        /// This property reads and writes the fixComboValue field, even though its name ends in
        /// Language.
        /// </summary>
        public Dictionary<string, DataSet> FixComboValueLanguage
        {
            get { return fixComboValue; }
            set { fixComboValue = value; }
        }

        public Boolean IsFixComboLanguage
        {
            get { return isFixComboLanguage; }
            set { isFixComboLanguage = value; }
        }

    }
}
