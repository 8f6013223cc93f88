/*
 * Describes a table: its name, primary key column names and an ordered list of EMField
 * definitions. Fields enter through the two AddField overloads, both of which ignore null fields
 * and fields with a null or empty FieldName.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MinoLix.DynamicEntity.EMDataSetBase
{
    public class EMDataMeta
    {

        /// <summary>
        /// Initialized here so the AddField overloads can append at once; assigning FieldList swaps
        /// in the caller's list instead.
        /// </summary>
        private List<EMField> m_FieldList = new List<EMField>();

        public List<EMField> FieldList
        {

            get
            {

                return m_FieldList;
            }

            set
            {

                m_FieldList = value;
            }
        }

        private string m_TableName;

        public string TableName
        {

            get
            {

                return m_TableName;
            }

            set
            {

                m_TableName = value;
            }
        }

        private string[] m_PrimaryKey;

        public string[] TablePrimaryKey
        {
            
            
            get
            {

                return m_PrimaryKey;
            }

            set
            {

                m_PrimaryKey = value;
            }
        }

        /// <summary>
        /// 添加多个字段
        /// </summary>
        public void AddField(EMField[] fields)
        {

            if (fields != null && fields.Length > 0)
            {

                foreach (EMField field in fields)
                {

                    if (field != null && !string.IsNullOrEmpty(field.FieldName))
                    {

                        // Contains uses EMField.Equals, so a field whose FieldName matches one
                        // already in the list (case-sensitive) is skipped.
                        if (!this.FieldList.Contains(field))
                        {

                            this.m_FieldList.Add(field);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 添加但个字段
        /// </summary>
        public void AddField(EMField fields)
        {

            // Unlike the array overload, no Contains check is made here, so a repeated FieldName
            // is appended again.
            if (fields != null && !string.IsNullOrEmpty(fields.FieldName))
            {

                m_FieldList.Add(fields);
            }
        }
    }
}
