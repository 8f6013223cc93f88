/*
 * Maps one row of the EMUILanguage table to an object. The object holds an ID, English, Chinese
 * and FanTi text each with a matching title, and SourceName, Caption and Title strings. The static
 * constructor registers the type with Entity<EMUILanguage> before any use. Each property only
 * stores and returns its backing field, with a Field attribute naming its column, and CompareTo
 * orders rows by ID alone.
 */
using System;
using System.Xml.Serialization;
using Mirono.DEO;
using Mirono.DEO.Typed;
using Mirono.DEO.Untyped;

namespace MinoLix.EMData
{
    #region EMUILanguage

    /// <summary>
    /// Entity Type ApplicationLanguage
    /// </summary>
    [Table(Name = "EMUILanguage")]
    public class EMUILanguage : Entity<EMUILanguage>
    {
        #region Fields

            /// <summary>
            /// Backing field for ID, which carries PrimaryKey and Indexed and is the only value
            /// CompareTo reads.
            /// </summary>
            private int id;
            private string english;
            private string chinese;
            private string english_Title;
            private string chinese_Title;
            private String fanTi;
            private String fanTi_Title;
            private String sourceName;
            private String caption;
            private String title;

        #endregion


        #region Constructors

        /// <summary>
        /// C# runs a static constructor once, before the first instance is made or any static
        /// member is touched, so RegisterType is called before the type's first use.
        /// </summary>
        static EMUILanguage()
        {
            Entity<EMUILanguage>.RegisterType();
        }

        /// <summary>
        /// ApplicationLanguage构造函数。
        /// </summary>
        public EMUILanguage()
        { }

        #endregion

        #region Public Properties

        /// <summary>
        /// ID
        /// </summary>
        [Field(Name = "ID"), PrimaryKey, Indexed]
        public  int ID
        {
             set { id = value; }
             get { return id; }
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
        /// English_Title
        /// </summary>
        [Field(Name = "English_Title")]
        public string English_Title
        {
             set { english_Title = value; }
             get { return english_Title; }
        }

        /// <summary>
        /// Chinese_Title
        /// </summary>
        [Field(Name = "Chinese_Title")]
        public string Chinese_Title
        {
             set { chinese_Title = value; }
             get { return chinese_Title; }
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

        /// <summary>
        /// FanTi_Title
        /// </summary>
        [Field(Name = "FanTi_Title")]
        public String FanTi_Title
        {
             set { fanTi_Title = value; }
             get { return fanTi_Title; }
        }

        /// <summary>
        /// SourceName
        /// </summary>
        [Field(Name = "SourceName")]
        public String SourceName
        {
             set { sourceName = value; }
             get { return sourceName; }
        }

        /// <summary>
        /// Caption
        /// </summary>
        [Field(Name = "Caption")]
        public String Caption
        {
             set { caption = value; }
             get { return caption; }
        }

        /// <summary>
        /// Title
        /// </summary>
        [Field(Name = "Title")]
        public String Title
        {
             set { title = value; }
             get { return title; }
        }
        #endregion

        #region IComparable 成员

        /// <summary>
        /// Sorts ascending by ID, and only the sign of the difference matters: IDs 3 and 7 give 3 -
        /// 7 = -4, so the first row sorts ahead, while equal IDs give 0. None of the text fields
        /// play any part.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // The cast needs obj to be an EMUILanguage; any other type throws InvalidCastException
            // and null throws NullReferenceException.
            return (id - ((EMUILanguage)obj).id);
        }

        #endregion
    }
    #endregion

}
