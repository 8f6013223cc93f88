/*
 * Maps one row of the SysBaseDataDict table to an object. It names a data dictionary table, its
 * pinyin name, its key field and its display field, with English, Chinese and FanTi strings
 * alongside. The static constructor registers the type once before first use. The properties only
 * store and return their fields, and CompareTo orders rows by ID.
 */
using System;
using System.Xml.Serialization;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Untyped;

namespace MinoLix.EMData
{
    /// <summary>
    /// Entity Type 基础数据字典
    /// </summary>
    [Table(Name = "SysBaseDataDict")]
    public class SysBaseDataDict : Entity<SysBaseDataDict>
    {
                #region Fields

        /// <summary>
        /// The one field marked PrimaryKey and Indexed; CompareTo compares on it alone, so two rows
        /// with equal IDs compare as 0 whatever their other fields hold.
        /// </summary>
        private int id; //ID
        private string dataDictTableName; //数据字典表名
        private string dataDictTablePinyin; //数据字典表拼音名称
        /// <summary>
        /// KeyFieldName and PresentedFieldName hold field names as plain strings; nothing here
        /// checks them against the table named in DataDictTableName.
        /// </summary>
        private string keyFieldName; //关键字段
        private string presentedFieldName; //展示字段
        private string english;
        private string chinese;
        private String fanTi; //FanTi

        #endregion


        #region Constructors

        /// <summary>
        /// Runs once per type before the first instance or static member access, so registration
        /// with Entity&lt;SysBaseDataDict&gt; precedes any use.
        /// </summary>
        static SysBaseDataDict()
        {
            Entity<SysBaseDataDict>.RegisterType();
        }

        /// <summary>
        /// 基础数据字典构造函数。
        /// </summary>
        public SysBaseDataDict()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// ID
        /// </summary>
        [Field(Name = "ID"), Indexed, PrimaryKey]
        public int ID
        {
             set { id = value; }
             get { return id; }
        }

        /// <summary>
        /// 数据字典表名
        /// </summary>
        [Field(Name = "数据字典表名")]
        public string DataDictTableName
        {
             set { dataDictTableName = value; }
             get { return dataDictTableName; }
        }

        /// <summary>
        /// 数据字典表拼音名称
        /// </summary>
        [Field(Name = "数据字典表拼音名称")]
        public string DataDictTablePinyin
        {
             set { dataDictTablePinyin = value; }
             get { return dataDictTablePinyin; }
        }

        /// <summary>
        /// 关键字段
        /// </summary>
        [Field(Name = "关键字段")]
        public string KeyFieldName
        {
             set { keyFieldName = value; }
             get { return keyFieldName; }
        }

        /// <summary>
        /// 展示字段
        /// </summary>
        [Field(Name = "展示字段")]
        public string PresentedFieldName
        {
             set { presentedFieldName = value; }
             get { return presentedFieldName; }
        }
        /// <summary>
        /// English
        /// </summary>
        [Field(Name = "English")]
        public string English
        {
            set { english = value; }
            get { return english; }
        }

        /// <summary>
        /// Chinese
        /// </summary>
        [Field(Name = "Chinese")]
        public string Chinese
        {
            set { chinese = value; }
            get { return chinese; }
        }

        /// <summary>
        /// FanTi
        /// </summary>
        [Field(Name = "FanTi")]
        public String FanTi
        {
            set { fanTi = value; }
            get { return fanTi; }
        }

        #endregion

        #region IComparable 成员

        /// <summary>
        /// Returns this ID minus the other's, so ID 10 against ID 4 gives 6 and sorts after it. The
        /// obj argument must be a SysBaseDataDict or the cast throws.
        /// </summary>
        public override int CompareTo(object obj)
        {
            return id - ((SysBaseDataDict)obj).id;
        }

        #endregion
    }
}
