/*
 * Holds one rule configuration as a change-notifying model. Every property reads and writes a slot
 * in the dictionary inherited from ModelBase, keyed by the property's own name in lower case, and
 * setting a property raises PropertyChanged for bindings. A property that was never set reads as
 * its type's default: null for the strings, 0 for Gnid and false for isgloble.
 */
using System.Windows;
using System.Runtime.CompilerServices;
using MinoLix.ZalvoTra;
namespace MinoLix.ZalvoTra.AutoCoop
{
    /// <summary>
    /// 规则配置
    /// </summary>
    public class AutoCoopConfig:ModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoCoopConfig()
        {
        }

        /// <summary>
        /// Stored under the key "id", so it reads null until set.
        /// </summary>
        public string ID
        {
            get { return this.GetPropertyValue<string>("ID"); }
            set { SetPropertyValue("ID", value); }
        }

        public int Gnid
        {
            get { return this.GetPropertyValue<int>("Gnid"); }
            set { SetPropertyValue("Gnid", value); }
        }

        public string GnName
        {
            get { return this.GetPropertyValue<string>("GnName"); }
            set { SetPropertyValue("GnName", value); }
        }

        /// <summary>
        /// kind is read through ModelBase's enum branch. A stored value that cannot be cast
        /// directly is parsed from its string form, ignoring case, and a value that cannot be
        /// parsed reads as the enum's default.
        /// </summary>
        public AccepterKind kind
        {
            get { return this.GetPropertyValue<AccepterKind>("kind"); }
            set { SetPropertyValue("kind", value); }
        }

        public string kindName
        {
            get { return this.GetPropertyValue<string>("kindName"); }
            set { SetPropertyValue("kindName", value); }
        }

        public string accepter
        {
            get { return this.GetPropertyValue<string>("accepter"); }
            set { SetPropertyValue("accepter", value); }
        }

        public string accepterName
        {
            get { return this.GetPropertyValue<string>("accepterName"); }
            set { SetPropertyValue("accepterName", value); }
        }

        public string zrrid
        {
            get { return this.GetPropertyValue<string>("zrrid"); }
            set { SetPropertyValue("zrrid", value); }
        }

        public bool isgloble
        {
            get { return this.GetPropertyValue<bool>("isgloble"); }
            set { SetPropertyValue("isgloble", value); }
        }

        public string ExtendInfo
        {
            get { return this.GetPropertyValue<string>("ExtendInfo"); }
            set { SetPropertyValue("ExtendInfo", value); }
        }
    }
}
