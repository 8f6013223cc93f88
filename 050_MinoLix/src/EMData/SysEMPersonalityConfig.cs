/*
 * Holds one user's personal settings as a row of the SysEMPersonalityConfig table, keyed by
 * userid. The settings cover record and page counts, date and reminder periods, panel and grid
 * display flags, search mode, default language, and three options stored as text. The static
 * constructor registers the type before first use, and the properties only pass values to and from
 * their fields. CompareTo orders rows by userid, with null first.
 */
using System;
using System.Xml.Serialization;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Untyped;

namespace MinoLix.EMData
{
    #region SysEMPersonalityConfig

    /// <summary>
    /// Entity Type 个性化配置信息
    /// </summary>
    [Table(Name = "SysEMPersonalityConfig")]
    public class SysEMPersonalityConfig : Entity<SysEMPersonalityConfig>
    {
        #region Fields

            /// <summary>
            /// The key column and the only value CompareTo reads. It starts as null, and CompareTo
            /// sorts such rows ahead of any row that has a user ID.
            /// </summary>
            private string userid = null; //userid
            /// <summary>
            /// In a new instance the numeric defaults start at 0 and the bool defaults at false;
            /// nothing here limits their ranges.
            /// </summary>
            private int defaultLoadRecordNumber;//加载默认记录
            private int defaultRecentDateNumber;//默认最近日期
            private int defaultWorkRemindPeriod;//默认工作提醒周期
            private int defaultRemindAheadDateNumber;//默认提前多少天提醒
            private bool defaultSearchTreeOpen;//默认查询中的树是否打开
            private bool defaultAssociatePanelOpen;//默认关联面板是否打开
            private int defaultSearchPageSize;//默认查询中的分页数量
            private bool defaultJXCPageMaximized;//默认进销存界面最大化还是最小化
            private bool _DefaultEHGrid;//默认表格偶行变色
            private string searchMode;//查询模式(老版本/新版本)
            /// <summary>
            /// Kept as free text such as CN or EN; nothing here checks it against the languages
            /// held in EMUILanguage.
            /// </summary>
            private string defaultLanguage;//默认语言，比如中文(CN)，英文(EN)
            /// <summary>
            /// Unlike the bool settings above, these three are kept as text. A new instance leaves
            /// them null, which matches neither "True" nor "False".
            /// </summary>
            private String _DisplaySaveAndAdd;//是否显示保存并增加?"True" : "False"
            private String _DisplaySaveAndClose;//是否显示保存并关闭?"True" : "False"
            private String _DetailGridEditMode;//随数据库表切换?"True" : "False"

        #endregion


        #region Constructors

        /// <summary>
        /// Runs once before the first instance or static member access, so the type is registered
        /// with Entity&lt;SysEMPersonalityConfig&gt; before any use.
        /// </summary>
        static SysEMPersonalityConfig()
        {
            Entity<SysEMPersonalityConfig>.RegisterType();
        }

        /// <summary>
        /// 个性化配置信息构造函数。
        /// </summary>
        public SysEMPersonalityConfig()
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// userid
        /// </summary>
        [Field(Name = "userid"), PrimaryKey, Indexed]
        public string UserID
        {
             set { userid = value; }
             get { return userid; }
        }

        [Field(Name = "DefaultLoadRecordNumber")]
        public int DefaultLoadRecordNumber
        {
            set { defaultLoadRecordNumber = value; }
            get { return defaultLoadRecordNumber; }
        }

        [Field(Name = "DefaultRecentDateNumber")]
        public int DefaultRecentDateNumber
        {
            set { defaultRecentDateNumber = value; }
            get { return defaultRecentDateNumber; }
        }

        [Field(Name = "DefaultWorkRemindPeriod")]
        public int DefaultWorkRemindPeriod
        {
            set { defaultWorkRemindPeriod = value; }
            get { return defaultWorkRemindPeriod; }
        }

        [Field(Name = "DefaultRemindAheadDateNumber")]
        public int DefaultRemindAheadDateNumber
        {
            set { defaultRemindAheadDateNumber = value; }
            get { return defaultRemindAheadDateNumber; }
        }

        [Field(Name = "DefaultSearchTreeOpen")]
        public bool DefaultSearchTreeOpen
        {
            set { defaultSearchTreeOpen = value; }
            get { return defaultSearchTreeOpen; }
        }

        [Field(Name = "DefaultAssociatePanelOpen")]
        public bool DefaultAssociatePanelOpen
        {
            set { defaultAssociatePanelOpen = value; }
            get { return defaultAssociatePanelOpen; }
        }

        [Field(Name = "DefaultSearchPageSize")]
        public int DefaultSearchPageSize
        {
            set { defaultSearchPageSize = value; }
            get { return defaultSearchPageSize; }
        }

        [Field(Name="DefaultJXCPageMaximized")]
        public bool DefaultJXCPageMaximized
        {
            set { defaultJXCPageMaximized = value; }
            get { return defaultJXCPageMaximized; }
        }

        [Field(Name = "DefaultEHGrid")]
        public bool DefaultEHGrid
        {
            set { _DefaultEHGrid = value; }
            get { return _DefaultEHGrid; }
        }

        [Field(Name = "SearchMode")]
        public string SearchMode
        {
            set { searchMode = value; }
            get { return searchMode; }
        }

        [Field(Name = "DefaultLanguage")]
        public string DefaultLanguage
        {
            set { defaultLanguage = value; }
            get { return defaultLanguage; }
        }

        [Field(Name = "DisplaySaveAndAdd")]
        public String DisplaySaveAndAdd
        {
            set { _DisplaySaveAndAdd = value; }
            get { return _DisplaySaveAndAdd; }
        }

        [Field(Name = "DisplaySaveAndClose")]
        public String DisplaySaveAndClose
        {
            set { _DisplaySaveAndClose = value; }
            get { return _DisplaySaveAndClose; }
        }

        [Field(Name = "DetailGridEditMode")]
        public String DetailGridEditMode
        {
            set { _DetailGridEditMode = value; }
            get { return _DetailGridEditMode; }
        }
        #endregion


        #region IComparable 成员

        /// <summary>
        /// Orders by userid with nulls first: two nulls give 0, null against a value gives -1, and
        /// a value against null gives 1. When both are set, String.CompareTo decides with a
        /// culture-sensitive comparison, so "u1" against "u2" is negative. The cast needs obj to be
        /// a SysEMPersonalityConfig.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // The null checks come first because calling CompareTo on a null userid would throw
            // NullReferenceException.
            if (userid == null)
            {
                if (((SysEMPersonalityConfig)obj).userid == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (((SysEMPersonalityConfig)obj).userid == null)
                {
                    return 1;
                }
                else
                {
                    // Both IDs are non-null here; only the sign of the result is meaningful, not
                    // its size.
                    return userid.CompareTo(((SysEMPersonalityConfig)obj).userid);
                }
            }
        }

        #endregion
    }
    #endregion

}
