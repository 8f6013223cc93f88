/*
 * Forwards requests for departments, positions and cited employees to the remote cite-employee
 * service. Each method passes its arguments and out parameters through unchanged and returns the
 * service's success flag.
 */
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.BL.ROService.CiteEmployeeServer;
public class CiteEmployee_Ser : AccessROServer
{
    public CiteEmployee_Ser()
    {

    }

    #region 获得公司所有部门
    /// <summary>
    /// The getter calls GetCiteEmployeeService on every access, so each method fetches the service
    /// again instead of caching it.
    /// </summary>
    ICiteEmployeeService CiteSer { get { return GetCiteEmployeeService(); } }
    /// <summary>
    /// 获得公司所有部门
    /// </summary>
    public virtual bool GetDepartment(out string dataXml, out string errMsg)
    {
        return CiteSer.GetDepartment(out dataXml, out errMsg);
    }

    /// <summary>
    /// 获得公司所有的职位
    /// </summary>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    public virtual bool GetAblePost(out string dataXml, out string errMsg)
    {
        return CiteSer.GetAblePost(out dataXml, out errMsg);
    }

    #endregion


    #region 引用人员
    /// <summary>
    /// 获得被引用的人员
    /// 被引用人员需要搜索的（编号、姓名）
    /// 正常显示的（编号、姓名、备注）
    /// </summary>
    /// <param name="outFieldList"></param>
    /// <param name="conditionXml"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg)
    {
        // outFieldList and conditionXml are passed to the service as is; the dataXml and errMsg
        // contents are whatever the service returns.
        return CiteSer.GetCitedEmployeeInfo(outFieldList, conditionXml, out dataXml, out errMsg);
    }

    #endregion
}
