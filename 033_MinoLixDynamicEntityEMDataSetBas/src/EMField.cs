/*
 * Defines one column of the dynamic table: its name, caption, data type as a string, expression,
 * maximum length, and required, key and read-only flags. Its identity is the FieldName alone.
 * Equals and GetHashCode both use it, which lets the Contains check in EMDataMeta.AddField reject
 * duplicate names. ToString gives the display text, and Clone makes a new EMField with all eight
 * properties copied over.
 */
using System;

namespace MinoLix.DynamicEntity.EMDataSetBase
{
    public class EMField
    {

        private string _datatype;
        /// <summary>
        /// 字段数据类型
        /// </summary>
        public string DataType
        {

            get
            {

                return _datatype;
            }

            set
            {

                _datatype = value;
            }
        }

        private string _caption;
        /// <summary>
        /// 字段标题
        /// </summary>
        public string Caption
        {

            get
            {

                return _caption;
            }

            set
            {

                _caption = value;
            }
        }

        private string _fieldname;
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get
            {

                return _fieldname;
            }
            set
            {

                _fieldname = value;
            }
        }


        private string _expression;
        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression
        {

            get
            {

                return _expression;
            }

            set
            {

                _expression = value;
            }
        }

        private int _maxlenght = 0;
        /// <summary>
        /// 长度
        /// </summary>
        public int MaxLenght
        {

            get
            {

                return _maxlenght;
            }

            set
            {
                _maxlenght = value;
            }
        }

        private bool _isrequire = false;
        /// <summary>
        /// 必须。true 必须，false 允许为空
        /// </summary>
        public bool IsRequire
        {

            get
            {

                return _isrequire;
            }

            set
            {

                _isrequire = value;
            }
        }


        private bool _iskey = false;
        /// <summary>
        /// 主键。true 主键，false 非主键
        /// </summary>
        public bool IsKey
        {

            get
            {

                return _iskey;
            }

            set
            {

                _iskey = value;
            }
        }

        private bool _isreadOnly = false;
        /// <summary>
        /// 字段是否可以输入UI上，是否可以修改
        /// </summary>
         public bool IsReadOnly
        {

            get
            {

                return _isreadOnly;
            }

            set
            {

                _isreadOnly = value;
            }
        }

        /// <summary>
        /// Prefers Caption for display and falls back to FieldName when Caption is null or empty.
        /// For example, FieldName "Id" with Caption "" shows "Id".
        /// </summary>
        public override string ToString()
        {

            if (!string.IsNullOrEmpty(this.Caption))
            {

                return this.Caption;
            }
                
            return this.FieldName;
        }

        public override bool Equals(object obj)
        {

            // A null FieldName, or a null or non-EMField argument, yields false.
            if (this.FieldName == null | obj == null || !(obj is EMField))
            {
                return false;
            }

            EMField em = (obj as EMField);

            // Uses an ordinal, case-sensitive name comparison and ignores the other properties, so
            // two fields with the same name but different captions are equal.
            return this.FieldName.Equals(em.FieldName);
        }

        public override int GetHashCode()
        {


            // Hashes only FieldName so the result agrees with Equals; a null name hashes to 0.
            return this.FieldName == null ? 0 : this.FieldName.GetHashCode();

        }

        /// <summary>
        /// 复制
        /// </summary>
        public object Clone()
        {

            // Returns object, so callers cast back to EMField. Every property is assigned, with
            // strings shared by reference, which does no harm because strings are immutable.
            EMField em = new EMField();

            em.FieldName = this.FieldName;

            em.DataType = this.DataType;

            em.Caption = this.Caption;

            em.Expression = this.Expression;

            em.IsKey = this.IsKey;

            em.IsReadOnly = this.IsReadOnly;

            em.IsRequire = this.IsRequire;

            em.MaxLenght = this.MaxLenght;

            return em;
        
        }
    }
}
