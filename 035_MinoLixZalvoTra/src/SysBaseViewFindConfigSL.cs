/*
 * Holds one find-field setting for a view. It has three text values named Chinese, English and
 * FanTi, a field caption and name, a view name, numbering fields and a flag. Each is stored in
 * ModelBase's lowercased-key dictionary and raises PropertyChanged when set.
 */
using System.Windows;

using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra
{
    public class SysBaseViewFindConfigSL : ModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SysBaseViewFindConfigSL()
        {
        }

        public string Chinese
        {
            get { return this.GetPropertyValue<string>("Chinese"); }
            set { SetPropertyValue("Chinese", value); }
        }

        public string English
        {
            get { return this.GetPropertyValue<string>("English"); }
            set { SetPropertyValue("English", value); }
        }

        public string FanTi
        {
            get { return this.GetPropertyValue<string>("FanTi"); }
            set { SetPropertyValue("FanTi", value); }
        }

        public string FieldCaption
        {
            get { return this.GetPropertyValue<string>("FieldCaption"); }
            set { SetPropertyValue("FieldCaption", value); }
        }

        /// <summary>
        /// The key follows the property name, so code reading the inner dictionary finds this value
        /// under "fielename".
        /// </summary>
        public string FieleName
        {
            get { return this.GetPropertyValue<string>("FieleName"); }
            set { SetPropertyValue("FieleName", value); }
        }

        /// <summary>
        /// GNID and ID are stored under "gnid" and "id". A stored numeric string converts through
        /// Convert.ChangeType, while a missing or unconvertible value reads as 0.
        /// </summary>
        public int GNID
        {
            get { return this.GetPropertyValue<int>("GNID"); }
            set { SetPropertyValue("GNID", value); }
        }

        public int ID
        {
            get { return this.GetPropertyValue<int>("ID"); }
            set { SetPropertyValue("ID", value); }
        }

        public int SerialNumber
        {
            get { return this.GetPropertyValue<int>("SerialNumber"); }
            set { SetPropertyValue("SerialNumber", value); }
        }

        public string ViewName
        {
            get { return this.GetPropertyValue<string>("ViewName"); }
            set { SetPropertyValue("ViewName", value); }
        }

        /// <summary>
        /// Reads false until set, and a stored string "True" converts to true.
        /// </summary>
        public bool WithFindField
        {
            get { return this.GetPropertyValue<bool>("WithFindField"); }
            set { SetPropertyValue("WithFindField", value); }
        }
    }
}
