using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.CiteEmployeeServer
{
    /// <summary>
    /// Employee selection for reference fields.
    /// </summary>
    public interface ICiteEmployeeService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 参照员工集合
        /// </summary>
        /// <param name="dataXml">部门选择集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetDepartment(out string dataXml, out string errMsg);

        /// <summary>
        /// 参照员工集合
        /// </summary>
        /// <param name="dataXml">可选岗位数据库</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetAblePost(out string dataXml, out string errMsg);

        /// <summary>
        /// 参照员工集合
        /// </summary>
        /// <param name="outFieldList"></param>
        /// <param name="conditionXml"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
         bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg);
    }

   


}
