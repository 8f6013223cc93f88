/*
 * Describes a system module by its function number, function name, key field, table and view
 * names, remind field and input mode, all stored as change-notifying properties in ModelBase's
 * dictionary.
 */
using System.Windows;

using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra
{
    public class EMSysModuleSummary : ModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMSysModuleSummary()
        {
        }

        /// <summary>
        /// Read through Convert.ChangeType when the stored value is not already an int, so a
        /// numeric string converts and an unconvertible value yields 0.
        /// </summary>
        public int FunctionID
        {
            get { return this.GetPropertyValue<int>("FunctionID"); }
            set { SetPropertyValue("FunctionID", value); }
        }

        public string FunctionName
        {
            get { return this.GetPropertyValue<string>("FunctionName"); }
            set { SetPropertyValue("FunctionName", value); }
        }

        public string KeyFieldName
        {
            get { return this.GetPropertyValue<string>("KeyFieldName"); }
            set { SetPropertyValue("KeyFieldName", value); }
        }

        public string DataTableName
        {
            get { return this.GetPropertyValue<string>("DataTableName"); }
            set { SetPropertyValue("DataTableName", value); }
        }

        public string DataViewName
        {
            get { return this.GetPropertyValue<string>("DataViewName"); }
            set { SetPropertyValue("DataViewName", value); }
        }

        public string RemindFieldName
        {
            get { return this.GetPropertyValue<string>("RemindFieldName"); }
            set { SetPropertyValue("RemindFieldName", value); }
        }

        /// <summary>
        /// Kept as free text, and nothing here limits which values InputMode may hold.
        /// </summary>
        public string InputMode
        {
            get { return this.GetPropertyValue<string>("InputMode"); }
            set { SetPropertyValue("InputMode", value); }
        }
    }
}
