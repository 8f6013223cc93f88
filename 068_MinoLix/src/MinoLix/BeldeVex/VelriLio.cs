/*
 * Base for editing one in-memory DataSet through a DataSetOperator, while a separate temp store
 * built by DataSetStoreFactory from the store type, application key and container keeps it. Add,
 * Modify and Delete each run a virtual Before hook, then check that a data set has been set, then
 * pass the work to the operator, then run an After hook, and return the operator's result.
 * Subclasses must set the data set with InitalOperDS before any edit. Dispose deletes the temp
 * store.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace MinoLix.BeldeVex
{ 
    /// <summary>
    /// 操作数据集基类
    /// </summary>
    public abstract class VelriLio
    {
        //临时数据集操作实体
        private ITempDataSetStore _TempDataStoreOp;
        //应用程序缓存中约定的key值
        private String _ApplicationKey;
        //数据集集合所在的容器
        private Object _OpStroreContainer;
        //数据存储类型
        private DataStoreType? _DataStoreType;
        //数据集高级操作
        private DataSetOperator _DSOperator;

        public ITempDataSetStore TempDataStoreOp
        {
            get { return _TempDataStoreOp; }
            set { _TempDataStoreOp = value; }
        }

        public string ApplicationKey
        {
            get { return _ApplicationKey; }
            set 
            { 
                _ApplicationKey=value;
                // Rebuilds the temp store from the current store type and container, so those two
                // need to be set before the key; changing them afterwards does not rebuild it.
                CreateTempDsStoreInstance(this._DataStoreType, this._ApplicationKey, this._OpStroreContainer);
            }
        }

        public Object OpStroreContainer
        {
            get { return _OpStroreContainer; }
            set { _OpStroreContainer = value; }
        }

        public DataStoreType? DataStoreType
        {
            get { return _DataStoreType; }
            set { _DataStoreType = value; }
        }

        private DataSetOperator DSOperator
        {
            get { return _DSOperator; }
            set { _DSOperator = value; }
        }

        public VelriLio()
        {
            // Created here so DSOperator is non-null for the object's whole life; only its
            // OperatorDS starts empty until InitalOperDS is called.
            DSOperator = new DataSetOperator();
        }


        /// <summary>
        /// 初始化数据集储器操作类
        /// </summary>
        public void InitalDataStoreOperate()
        {
            DataSetStoreFactory DsStoreFactory = new DataSetStoreFactory();
            // Builds the store the same way as the ApplicationKey setter, so calling it after all
            // three values are set picks up a type or container changed since the key was set.
            TempDataStoreOp = DsStoreFactory.Instance(this.DataStoreType,ApplicationKey, OpStroreContainer);
        }

        /// <summary>
        /// 设置操作数据集
        /// </summary>
        /// <param name="OpDs"></param>
        protected void InitalOperDS(DataSet OpDs)
        {
            DSOperator.OperatorDS = OpDs;
        }

        protected DataSet GetOperatorDS()
        {
            return DSOperator.OperatorDS;
        }

        public void CheckOpDs()
        {
            // Throws before any edit reaches the operator when no data set has been given through
            // InitalOperDS.
            if (DSOperator == null || DSOperator.OperatorDS == null)
            {
                throw new Exception("必须调用 LoadDataSet(DataSet OpDs) 方法！");
            }
        }

        public virtual void BeforeAdd()
        {
        }

        /// <summary>
        /// 增加结果集的一行
        /// </summary>
        /// <returns></returns>
        public bool Add(List<string> FieldNameList, List<object> ValueList)
        {
            bool Result = false;
            // BeforeAdd runs before the data-set check, so it still runs when CheckOpDs then
            // throws, and AfterAdd is skipped in that case.
            BeforeAdd();
            Result = ExecuteAdd(FieldNameList, ValueList);
            AfterAdd();
            return Result;
        }

        bool ExecuteAdd(List<string> FieldNameList, List<object> ValueList)
        {
            CheckOpDs();
            return DSOperator.Insert(FieldNameList, ValueList);
        }

        public virtual void AfterAdd()
        {
        }

        public virtual void BeforeModify()
        {
        }

        /// <summary>
        /// 修改数据值
        /// </summary>
        /// <param name="RowIndex"></param>
        /// <param name="FieldNameList"></param>
        /// <param name="ValueList"></param>
        /// <returns></returns>
        public bool Modify(Int32 RowIndex, List<string> FieldNameList, List<object> ValueList)
        {
            bool Result = false;
            BeforeModify();
            // Follows the same order as Add: if the check or the operator call fails, AfterModify
            // is skipped, while BeforeModify has already run.
            Result = ExecuteModify(RowIndex, FieldNameList, ValueList);
            AfterModify();
            return Result;
        }

        bool ExecuteModify(Int32 RowIndex, List<string> FieldNameList, List<object> ValueList)
        {
            CheckOpDs();
            return DSOperator.Modify(RowIndex, FieldNameList, ValueList);
        }

        public virtual void AfterModify()
        {
        }

        public virtual void BeforeDelete()
        {
        }

        public bool Delete(Int32 RowIndex)
        {
            bool Result = false;
            BeforeDelete();
            Result = ExecuteDelete(RowIndex);
            AfterDelete();
            return Result;
        }

        bool ExecuteDelete(Int32 RowIndex)
        {
            CheckOpDs();
            // RowIndex is passed on unchanged; checking its range is left to the operator.
            return DSOperator.Delete(RowIndex);
        }

        public virtual void AfterDelete()
        {
        }

        private void CreateTempDsStoreInstance(DataStoreType? InstanceType, string Key, Object Container)
        {
            DataSetStoreFactory DsStoreFactory = new DataSetStoreFactory();
            _TempDataStoreOp=DsStoreFactory.Instance(InstanceType,Key, Container);
        }

        public void Dispose()
        {
            // Clears only the temp store; the operator's in-memory data set is left as it is.
            this._TempDataStoreOp.Delete();
        }
    }
}
