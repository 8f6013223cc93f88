using MinoLix.DA;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.Employee
{
    /// <summary>
    /// 员工生命周期管理层
    /// </summary>
    public interface IEmpService
    {
        /// <summary>
        /// 根据用户ID和岗位获取员工信息
        /// </summary>
        bool GetEmpInfoByPostID(string userID, string postID, out string EmpInfo, out string errorInfo);

        /// <summary>
        /// 获取人员视图架构
        /// </summary>
        /// <returns></returns>
        bool GetEmpViewSchema(out string empViewSchema, out string errorInfo);

        /// <summary>
        /// 根据员工编号获取姓名
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        string GetEmpNameById(string empId);
        
        /// <summary>
        /// 根据用户ID列表获取姓名列表（分号分隔)
        /// </summary>
        /// <param name="empIdList"></param>
        /// <returns></returns>
        string GetEmpNameListByIdList(string empIdList);

        /// <summary>
        /// 根据审批人员列表获取相应的审批期限
        /// </summary>
        /// <returns></returns>
        bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据岗位编号获取员工数据
        /// </summary>
        /// <returns></returns>
        bool GetEmpByPostionID(string PostIDList, out string dataXml, out string errMsg);
    }   
  
}
