/*
 * Stores a record as a dictionary from column name to value and moves it to and from ADO.NET
 * DataRow objects. Both constructors first call the virtual initDefaultValues, and the DataRow
 * constructor then copies the row over those defaults. The hiding indexer keeps null rather than
 * DBNull.Value in the dictionary; CopyToDataRow turns null back into DBNull.Value, and ToString
 * writes each entry as a quoted string in a JSON object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 数据模型基类，核心类
    /// 采用Dictionary封装，继承自Dictionary<string, object>
    /// 本类的长度应尽量精简，只保留最简单的逻辑，方法属性封装等工作放在派生类中
    /// </summary>
    public class EMDataModelBase : Dictionary<string, object>
    {
        /// <summary>
        /// 构造函数
        /// <remarks>
        ///将调用继承层次上每一层的初始化方法<see cref="initDefaultValues"/><br>初始化数据模型</br>
        /// </remarks>
        /// </summary>
        public EMDataModelBase()
        {
            // An override runs before the derived class's constructor body, so it can rely on
            // field initializers but not on anything that body sets.
            initDefaultValues();
        }

        /// <summary>
        /// 构造函数
        /// <remarks>
        ///将调用继承层次上每一层的初始化方法<see cref="initDefaultValues"/><br>初始化数据模型</br>
        /// </remarks>
        /// </summary>
        public EMDataModelBase(DataRow dr)
        {
            initDefaultValues();
            // Runs after initDefaultValues, so a row column replaces a default of the same name,
            // while defaults under keys with no column remain.
            CopyFromDataRow(dr);
        }
        /// <summary>
        /// 可继承和重载的初始化方法，用于设置新建数据模型时的默认值
        /// </summary>
        protected virtual void initDefaultValues()
        {   
        }

        /// <summary>
        /// 属性访问器
        /// </summary>
        public new object this[string key]
        {
            get
            {
                // A missing key yields null rather than the KeyNotFoundException of Dictionary's
                // own indexer, so getters work on records that never loaded that column.
                if (ContainsKey(key))
                {
                    // DBNull can be present only if stored around this setter, such as through Add
                    // or a Dictionary<string, object> reference, which reaches the base indexer
                    // because this one is declared with new; the getter then replaces it with null
                    // in place.
                    if (base[key] == DBNull.Value)
                    {
                        base[key] = null;
                        return base[key];
                    }
                    else 
                        return base[key];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value == DBNull.Value)
                {
                    base[key] = null;
                }
                else
                {
                    base[key] = value;
                }
            }
        }

        /// <summary>
        /// 将数据写入到DataRow实例
        /// </summary>
        /// <param name="dr">DataRow实例</param>
        public void CopyToDataRow(DataRow dr)
        {
            // The loop is driven by the table's columns, so model keys without a column are
            // skipped and every column is assigned.
            if (dr != null && dr.Table != null)
            {
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // A column with no key in the model also reads null, so it is set to
                    // DBNull.Value, overwriting whatever the row held.
                    dr[dc.ColumnName] = this[dc.ColumnName] == null ? DBNull.Value : this[dc.ColumnName];
                }
            }
        }

        /// <summary>
        /// 从DataRow实例中获取数据
        /// </summary>
        /// <param name="dr">DataRow实例</param>
        public void CopyFromDataRow(DataRow dr)
        {
            if (dr != null && dr.Table != null)
            {
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    // Keys already in the model that the row lacks keep their values; DBNull cells
                    // arrive as null through the setter.
                    this[dc.ColumnName] = dr[dc.ColumnName];
                }
            }
        }

        /// <summary>
        /// 获取JSON字符串
        /// </summary>
        /// <returns>JSON字符串</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("{");
            int i = 0;
            foreach (KeyValuePair<string, object> item in this)
	        {
                // The comma goes between items; an empty dictionary gives "{}".
                if (i > 0)
                    sb.Append(",");
                // Keys and values are escaped, and every value, numbers
                // included, is written as a quoted string.
                sb.AppendFormat("\"{0}\":\"{1}\"", System.Web.HttpUtility.JavaScriptStringEncode(item.Key), System.Web.HttpUtility.JavaScriptStringEncode(item.Value.EMToString()));
                i++;
	        }
            sb.Append("}");
            return sb.ToString();
        }
    }
}
