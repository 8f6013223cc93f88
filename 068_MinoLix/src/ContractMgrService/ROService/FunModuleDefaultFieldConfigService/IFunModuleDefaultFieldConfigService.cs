/*
 * Declares a RemObjects SDK service contract for per-function default field configuration keyed by
 * an int funId. It adds, modifies and loads the search field list, and reads module lists, menus,
 * configurable view fields and the key field.
 */
using RemObjects.SDK.Server;



namespace ContractMgrService.ROService.FunModuleDefaultFieldConfigService
{
    public interface IFunModuleDefaultFieldConfigService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// Add and Modify take identical arguments, and the search field list travels as one
        /// string.
        /// </summary>
        bool Add(int funId, string searchFieldList, out string errMsg);

        bool Modify(int funId, string searchFieldList, out string errMsg);

        bool Load(int funId, out string dataXml, out string errMsg);

        bool GetSysModuleList(out string dataXml, out string errMsg);

        /// <summary>
        /// 得到配置菜单
        /// </summary>
        /// <param name="dataXml">配置菜单</param>
        /// <param name="errMsg">异常</param>
        /// <returns></returns>
        bool GetSysMenuList(out string dataXml, out string errMsg);

        //根据功能ID获取可配置字段
        bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg);

        bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg);
    }
}
