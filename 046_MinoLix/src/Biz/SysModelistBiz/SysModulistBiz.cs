/*
 * Fetches the workflow configuration dataset for a function number through the data layer and
 * returns it as XML, reporting failure through the out error string instead of throwing.
 */
using System;
using MinoLix.DA;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.DataModel.WorkFlow;
namespace MinoLix.Biz.SysModelistBiz
{
    /// <summary>
    /// 创建时间：2010-7-15
    /// 功能：模块菜单业务逻辑层
    /// </summary>
    public class SysModulistBiz
    {
        /// <summary>
        /// 2010/8/3 为页面初始化填充菜单下拉框
        /// </summary>
        /// <param name="dataXml">out全年层数据集</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>true成功false失败</returns>
        public bool GetSysModuleById(int gnid, out string dataXml, out string errMsg)
        {
           

            // Callers must check the bool result, since query and conversion errors are caught
            // here rather than thrown.
            try
            {
                DataSet ds;
                ds = new CommonModelDAO().GetSysConfigForWF(gnid);

                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                dataXml= string.Empty;
                // The full exception text, stack trace included, goes back to the caller, and the
                // XML stays empty.
                errMsg = ex.ToString();
                return false;
            }
        }

     
    }
}
