/*
 * Publishes CiteEmployeeService over RemObjects SDK for departments, citable posts and employee
 * data of the cited side. Each service method forwards to the CiteEmployeeManager made in the
 * constructor. That manager does the DAL call, the XML conversion and the error handling; the
 * service adds nothing. The Service attribute names the invoker that decodes requests and the
 * activator that builds instances.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.BL.ROService.CiteEmployeeServer
{
    [Service(Name = "CiteEmployeeService", InvokerClass = typeof(CiteEmployeeService_Invoker), ActivatorClass = typeof(CiteEmployeeService_Activator))]
    [StandardClassFactory]
    public class CiteEmployeeService : RemObjects.SDK.Server.Service, ICiteEmployeeService
    {
        #region <<< Designer Supported Code >>>

        private Container components;
        /// <summary>
        /// One manager per service instance, shared by all three calls.
        /// </summary>
        private CiteEmployeeManager citeEmployeeMgr;
        public CiteEmployeeService()
        {
            InitializeComponent();

            citeEmployeeMgr = new CiteEmployeeManager();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose; it is never assigned here, so it
        /// stays null and only the base disposal does work.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        #endregion <<< Designer Supported Code >>>

        /// <summary>
        /// 获取应用系统数据库中的部门信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDepartment(out string dataXml, out string errMsg)
        {
            return citeEmployeeMgr.GetDepartment(out dataXml, out errMsg);
        }
        /// <summary>
        /// 获取应用系统中可引用的岗位信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetAblePost(out string dataXml, out string errMsg)
        {
            return citeEmployeeMgr.GetAblePost(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取被引用方的员工信息
        /// </summary>
        /// <param name="outFieldList">",," + 员工编码 + "," + 姓名 + "," + 所属部门 + "," + 岗位 + "," + 工号 + "," + 职员类别 + "," + 手机 + "," + 邮箱 + ",,,,"</param>
        /// <param name="conditionXml"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg)
        {
            return citeEmployeeMgr.GetCitedEmployeeInfo(outFieldList, conditionXml, out dataXml, out errMsg);
        }
    }
}
