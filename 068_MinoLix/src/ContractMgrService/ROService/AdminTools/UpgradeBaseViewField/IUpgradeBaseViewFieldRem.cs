/*
 * Remote contract for base view fields: callers list all base views, read field data for one GNID,
 * and upgrade a named view's fields for a GNID.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.UpgradeBaseViewField
{
    /// <summary>
    /// 基础视图字段升级服务接口
    /// </summary>
    public interface IUpgradeBaseViewFieldRem : IROService
    {
        bool UpGradeViewField(string GNID, string viewName, out string ErrMsg);
        bool GetBaseViewFieldInfo(string GNID, out string outXml, out string ErrMsg);
        bool GetAllBaseViewInfo(out string outXml, out string ErrMsg);
    }
}
