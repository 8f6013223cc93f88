using System;
namespace MinoLix.BaseBusiness
{
    /// <summary>数据类型
    ///
    /// </summary>
    public enum DataType
    {
        /// <summary>用户
        ///eg :员工姓名， 经办人userid
        /// </summary>
        EmployeeBH,
        /// <summary>用户
        ///eg :员工姓名， 经办人userid串以逗号分隔
        /// </summary>
        EmployeeListBH,
        /// <summary>默认
        ///
        /// </summary>
        GeneralBH,
        /// <summary>岗位
        ///
        /// </summary>
        PostBH,
        /// <summary>岗位串
        ///
        /// </summary>
        PostListBH,
        /// <summary>日期
        /// 
        /// </summary>
        DateTime,
        /// <summary>小数
        ///
        /// </summary>
        Float,
        /// <summary>布尔
        ///
        /// </summary>
        Bit
    }
    /// <summary>执行模式
    ///
    /// </summary>
    public enum FuncModuleExecuteMode
    {
        /// <summary>对比图表
        ///
        /// </summary>
        ContractChart,
        /// <summary>管理中心
        ///
        /// </summary>
        ManagerCenter,
        /// <summary>录入数据
        ///
        /// </summary>
        InputData,
        /// <summary>年度图表
        ///
        /// </summary>
        YearChart,
        /// <summary>年度查询
        ///
        /// </summary>
        YearSpanQuery,
        /// <summary>其它功能
        ///
        /// </summary>
        OtherFunction,
        /// <summary>时间段图表
        ///
        /// </summary>
        TimeSpanChart,
        /// <summary>统计图表
        ///
        /// </summary>
        StaticsChart,
        /// <summary>统计数据
        ///
        /// </summary>
        StaticsData,
        /// <summary>协同功能
        ///
        /// </summary> 
        CoordinateFunc,
        /// <summary>
        /// FGFunction has no case in FuncModuleDAO.ExecuteMode, so listing modules for it searches
        /// 执行模式 for "未知". Members use default numbering from 0, so inserting a member before
        /// another shifts the underlying value of every one after it.
        /// </summary>
        FGFunction
    }
    /// <summary>参考范围
    ///
    /// </summary>
    public enum ReferenceMode
    {
        /// <summary>当前部门
        ///
        /// </summary>
        CurrentDep = 0,
        /// <summary>上级部门
        ///
        /// </summary>
        ParentDept,
        /// <summary>当前部门与上级部门
        ///
        /// </summary>
        CurrentOrParentDep
    }
}
