/*
 * Carries everything one extension call needs. The factory fills the plug-in assembly file, class
 * name and condition XML from the config row selected by FuncID. The main and detail data sets are
 * what the condition is tested against, and the plug-in receives the same object.
 */
using System.Collections.Generic;
using System.Data;

namespace ModuleDataEventExtend
{
    /// <summary>
    /// 事件扩展对象参数对象
    /// </summary>
    public class ExtendConfigParameter
    {
        private string dllName;
        /// <summary>
        /// A file name, resolved under the Bin folder of the application base directory.
        /// </summary>
        public string DllName
        {
            get { return dllName; }
            set { dllName = value; }
        }
        private string className;
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
        private string conditionXml;
        public string ConditionXml
        {
            get { return conditionXml; }
            set { conditionXml = value; }
        }
        private int funcID;
        public int FuncID
        {
            get { return funcID; }
            set { funcID = value; }
        }
        private string operaType;
        public string OperaType
        {
            get { return operaType; }
            set { operaType = value; }
        }

        private List<DataSet> detaildataSourcelist;
        /// <summary>
        /// Must be non-null for detail data sets to be checked; only the first table of each set is
        /// filtered.
        /// </summary>
        public List<DataSet> DetailDataSourceList
        {
            get { return detaildataSourcelist; }
            set { detaildataSourcelist = value; }
        }

        private DataSet maindataSource;
        public DataSet MainDataSource
        {
            get { return maindataSource; }
            set { maindataSource = value; }
        }

        private List<string> detailDataSourceTabName;

        public List<string> DetailDataSourceTabName
        {
            get { return detailDataSourceTabName; }
            set { detailDataSourceTabName = value; }
        }
    }
}
