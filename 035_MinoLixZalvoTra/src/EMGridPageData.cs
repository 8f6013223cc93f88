/*
 * Carries one page of grid data together with paging counters and an error text, each kept in
 * ModelBase's lowercased-key dictionary and raising PropertyChanged when set.
 */
using System.Windows;

using System.Runtime.CompilerServices;
namespace MinoLix.ZalvoTra
{
    /// <summary>
    /// EMGrid 分页数据
    /// </summary>
    public class EMGridPageData : ModelBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMGridPageData()
        {
        }

        public string DataXml
        {
            get { return this.GetPropertyValue<string>("DataXml"); }
            set { SetPropertyValue("DataXml", value); }
        }

        /// <summary>
        /// TotalPage and CurrentPage read 0 until set, and a stored string such as "3" is converted
        /// to 3.
        /// </summary>
        public int TotalPage
        {
            get { return this.GetPropertyValue<int>("TotalPage"); }
            set { SetPropertyValue("TotalPage", value); }
        }

        public int CurrentPage
        {
            get { return this.GetPropertyValue<int>("CurrentPage"); }
            set { SetPropertyValue("CurrentPage", value); }
        }

        public string ErrMsg
        {
            get { return this.GetPropertyValue<string>("ErrMsg"); }
            set { SetPropertyValue("ErrMsg", value); }
        }
    }
}
