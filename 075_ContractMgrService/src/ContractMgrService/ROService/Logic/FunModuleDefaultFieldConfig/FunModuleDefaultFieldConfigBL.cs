/*
 * Business layer for a module's default search-field configuration, built on
 * FunModuleDefaultFieldConfigDAO. Add, Modify and Load catch exceptions, log them through
 * ExceptionHandler, hand back the message and report success as a bool. The other four methods
 * pass straight through to the DAO, which fills their out values itself. Add refuses to insert
 * when a configuration for the module already exists.
 */
using System.Data;

using MinoLix.Common.EmException;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.FunModuleDefaultFieldConfig
{
    /// <summary>
    /// 对模块表格默认搜索字段的配置的相关方法
    /// </summary>
    internal class FunModuleDefaultFieldConfigBL
    {
        /// <summary>
        /// Created once per instance; it does the database work for every method.
        /// </summary>
        FunModuleDefaultFieldConfigDAO dao = null;
        public FunModuleDefaultFieldConfigBL()
        {
            dao = new FunModuleDefaultFieldConfigDAO();//dao的实例
        }

        /// <summary>
        /// 添加模块表格默认搜索字段配置数据
        /// </summary>
        /// <param name="funId">模块表格GNID</param>
        /// <param name="searchFieldList">表格默认搜索字段配置列表，以逗号分隔</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool Add(int funId, string searchFieldList, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                int rValue = 0;
                // Any existing row for funId blocks the insert. errMsg is then set, and because
                // rValue stays 0 the method returns false.
                DataSet ds = dao.Load(funId);//先查询，如果没有要再保存；否则该数据表在DB中一下有多条记录
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    rValue = dao.Add(funId, searchFieldList);
                }
                else
                {
                    errMsg = "配置已存在";
                }
                // Success means the DAO's insert returned a positive number.
                result = rValue > 0;
            }
            catch (System.Exception e)
            {
                // The exception is logged, and its message is handed back through errMsg.
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }

        /// <summary>
        /// 修改模块表格默认搜索字段配置数据
        /// </summary>
        /// <param name="funId">模块表格GNID</param>
        /// <param name="searchFieldList">表格默认搜索字段配置列表，以逗号分隔</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool Modify(int funId, string searchFieldList, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Modify does not check for an existing row. A DAO return of zero or less gives
                // false with an empty errMsg.
                int rValue = dao.Modify(funId, searchFieldList);
                result = rValue > 0;
            }
            catch (System.Exception e)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }

        /// <summary>
        /// 加载模块表格默认搜索字段配置数据
        /// </summary>
        /// <param name="funId">模块表格GNID</param>
        /// <param name="dataXml">默认搜索字段配置数据的XML</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool Load(int funId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                DataSet ds = dao.Load(funId);
                // An empty result still counts as success; dataXml then holds whatever XML the
                // converter makes of a set with no rows.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (System.Exception e)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return result;
        }

        /// <summary>
        /// 获取系统功能模块列表(二级菜单等)
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            // The DAO fills both out values itself, and its exceptions are not caught here.
            return dao.GetSysModuleList(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取系统菜单列表
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            return dao.GetSysMenuList(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取模块显示字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg)
        {
            // Same pass-through as the two methods above.
            return dao.GetViewFieldsByFunID(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取模块主键字段名
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            return dao.GetKeyFieldByFunId(funId, out keyField, out errMsg);
        }
    }
}
