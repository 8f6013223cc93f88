/*
 * Holds tabular data as a list of rows, each row a list of values, next to an EMDataMeta object.
 * Rows are added by AddNowRow, which builds an instance of a type and records its public property
 * values in order. The string indexers turn a name into a column position by searching FieldList,
 * then read or write that position in each row. FieldList must be set, in the same order as the
 * row values, before any lookup by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MinoLix.DynamicEntity.EMDataSetBase
{
    public class EMDataSet
    {

        private EMDataMeta _emdatametadata;

        private EMData _emdata;

        public EMDataMeta EMDataMeta
        {


            get
            {

                return _emdatametadata;
            }

            set
            {

                _emdatametadata = value;
            }
        }

        public EMData EMData
        {
            
            get
            {
                
                return _emdata;
            }
            
            set
            {
                
                _emdata = value;
            }
        }
    }

    /// <summary>
    /// Each inner list is one row, and column i of a row lines up with FieldList[i].
    /// </summary>
    public class EMData:List<List<object>>
    {
    
    

        private List<List<object>> m_Data = new List<List<object>>();

        private List<object> m_objectlist = new List<object>();

        private List<EMField> _emField;

        public List<EMField> FieldList
        {

            get
            {

                return _emField;
            }

            set
            {

                _emField = value;
            }
        }



        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor on type. The new row
        /// holds that fresh instance's default property values, one per public property in
        /// GetProperties order.
        /// </summary>
        public void AddNowRow(Type type)
        {
            
            object o = System.Activator.CreateInstance(type);
                
            List<System.Object> list = new List<System.Object>();

            PropertyInfo[] pif = type.GetProperties();

            foreach (PropertyInfo pi in pif)
            {
                
                object value = pi.GetValue(o, null);
                
                list.Add(value);
                
            }

            this.Add(list);

        }

        

        public List<object> this[string propertyName]
        {

            get
            {

                this.m_objectlist.Clear();

                this.m_Data = this;

                int _index = 0;

                // A linear search for the first field with exactly this name; its position is the
                // column index used for every row.
                for (int i = 0; i < FieldList.Count; i++)
                {

                    if (FieldList[i].FieldName == propertyName)
                    {

                        _index = i;

                        break;
                    }

                }

                // Collects that column across all rows. For example, FieldList [Id, Name] and rows
                // [1,"a"],[2,"b"] give ["a","b"] for "Name".
                for (int i = 0; i < m_Data.Count; i++)
                {

                    m_objectlist.Add(m_Data[i][_index]);
                }


                return m_objectlist;
            }
        }

        
        public object this[int Rindex,string propertyName]
        {

            get{
                
                this.m_Data = this;

                int _index = 0;

                for (int i = 0; i < FieldList.Count; i++)
                {

                    if (FieldList[i].FieldName == propertyName)
                    {

                        _index = i;

                        break;
                    }

                }

                // With FieldList [Id, Name], this[0,"Name"] resolves column 1 and returns the
                // second value of row 0.
                return m_Data[Rindex][_index];
            
            }

            set{
            
            
                this.m_Data = this;

                int _index = 0;

                for (int i = 0; i < FieldList.Count; i++)
                {

                    if (FieldList[i].FieldName == propertyName)
                    {

                        _index = i;

                        break;
                    }

                }

                // Replaces the value inside the existing row list and adds no rows or columns, so
                // Rindex must name an existing row.
                m_Data[Rindex][_index] = value;
            
            }
        }
    }
}
