/*
 * Maps one record of the workflow system-module table onto typed properties. Each property reads
 * and writes a single entry of the base class's string-keyed indexer and converts on read with
 * EMTo<T>. The key literals therefore decide which stored value each property reaches. Nothing is
 * cached here: every get goes back to the indexer.
 */
using System;
using System.Data.SqlClient;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// 工作流系统模块信息表的数据模型类
    /// </summary>
    public class SysModuleInfo:EMDataModelBase
    {
        /// <summary>
        /// 功能编号
        /// </summary>
        public int GNID
        {
            // The getter and setter share one key literal. If one is edited and not the other,
            // writes and reads go to different entries.
            get { return this["功能编号"].EMTo<int>(); }
            set { this["功能编号"] = value; }
        }


        /// <summary>
        /// 功能名称
        /// </summary>
        public string ModuleName
        {
            get { return this["功能名称"].EMTo<string>(); }
            set { this["功能名称"] = value; }
        }


        /// <summary>
        /// 数据表名称
        /// </summary>
        public string TableName
        {
            get { return this["数据表名称"].EMTo<string>(); }
            set { this["数据表名称"] = value; }
        }


        /// <summary>
        /// 数据视图名称
        /// </summary>
        public string ViewName
        {
            get { return this["数据视图名称"].EMTo<string>(); }
            set { this["数据视图名称"] = value; }
        }


        /// <summary>
        /// 关键字段名称
        /// </summary>
        public string KeyFieldName
        {
            get { return this["关键字段名称"].EMTo<string>(); }
            set { this["关键字段名称"] = value; }
        }


        /// <summary>
        /// 工作流模式
        /// </summary>
        public string WorkFlowMode
        {
            get { return this["工作流模式"].EMTo<string>(); }
            set { this["工作流模式"] = value; }
        }

        /// <summary>
        /// 审批人是否允许修改审批结果
        /// </summary>
        public bool AllowApproverEdit
        {
            // EMTo<bool> decides what a missing or non-boolean entry becomes; this class adds no
            // handling of its own.
            get { return this["允许审批人修改"].EMTo<bool>(); }
            set { this["允许审批人修改"] = value; }
        }



        /// <summary>
        /// 审批状态字段
        /// </summary>
        public string AppStateField
        {
            get { return this["审批状态字段"].EMTo<string>(); }
            set { this["审批状态字段"] = value; }
        }

    }
}
