/*
 * Edits the first table of a wrapped DataSet. Rows are inserted, changed or removed by index. The
 * DataSet can be given to the constructor, which insists on exactly one table, or set later
 * through OperatorDS. Insert and Modify share EditRow, which copies values only into columns that
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace MinoLix.BeldeVex
{
    /// <summary>
    /// DataSet操作工具
    /// </summary>
    public class DataSetOperator
    {
        public DataSet OperatorDS
        {
            get { return _OperatorDS; }
            set { _OperatorDS = value; }
        }

        public DataSetOperator(DataSet OperatorDS)
        {
            // Zero tables and more than one table are both refused. The parameterless constructor
            // leaves OperatorDS null until it is set.
            if (OperatorDS.Tables.Count != 1)
            {
                throw new Exception("没有可编辑的数据!");
            }
            _OperatorDS = OperatorDS;
        }
        public DataSetOperator()
        {

        }

        private void IsModify()
        {
            // Throws when the DataSet has no table at all. Modify and Delete call it before
            // indexing Tables[0].
            if (OperatorDS.Tables.Count <= 0 || OperatorDS.Tables[0].Rows.Count < 0)
            {
                throw new Exception("没有可编辑的数据行。");
            }
        }
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="FieldNameList">字段名称列表</param>
        /// <param name="ValueList">数值</param>
        /// <returns></returns>
        public bool Insert(List<string> FieldNameList, List<object> ValueList)
        {
            bool isSuccess = false;
            // NewRow takes the table's columns but stays detached until Rows.Add below, after the
            // values are filled in.
            DataRow temp = OperatorDS.Tables[0].NewRow();

            EditRow(FieldNameList, ValueList, temp, OperatorDS);

            OperatorDS.Tables[0].Rows.Add(temp);
            return isSuccess;
        }

        private void EditRow(List<string> FieldNameList, List<object> ValueList, DataRow temp, DataSet OperatorDS)
        {
            // Names and values are paired by index, so ValueList needs at least as many items as
            // FieldNameList. Example: fields ["A","X"], values [1,2] and a table with only column
            // A: A becomes 1 and X is skipped.
            for (int i = 0; i < FieldNameList.Count; i++)
            {
                if (OperatorDS.Tables[0].Columns.Contains(FieldNameList[i]))
                {
                    temp[FieldNameList[i]] = ValueList[i];
                }
            }
        }

        public bool Modify(int RowIndex, List<string> FieldNameList, List<object> ValueList)
        {
            IsModify();
            bool isSuccess = false;


            // An out-of-range RowIndex throws from the Rows indexer; the row is changed in place.
            EditRow(FieldNameList, ValueList, OperatorDS.Tables[0].Rows[RowIndex], OperatorDS);


            return isSuccess;
        }

        public bool Delete(int RowIndex)
        {
            IsModify();
            bool isSuccess = false;

            // RemoveAt takes the row out of the collection at once instead of marking it deleted.
            OperatorDS.Tables[0].Rows.RemoveAt(RowIndex);

            return isSuccess;
        }

        private DataSet _OperatorDS;
    }
}
