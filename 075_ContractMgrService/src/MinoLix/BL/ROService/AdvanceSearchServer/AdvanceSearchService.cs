/*
 * Server-side RemObjects service for saved search schemes, registered as AdvanceSearchService with
 * its invoker and activator classes. Each interface method passes its arguments unchanged to an
 * AdvanceSearcher created in the constructor. It returns that call's Boolean result along with
 * dataXml and errMsg. Add, Del and Update change schemes, and the Get methods read them back as
 * XML. Several service methods map to searcher methods with different names, so the logic for a
 * given call is found under the searcher's name.
 */
using System.ComponentModel;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.AdvanceSearchServer
{
    [RemObjects.SDK.Server.ServiceAttribute(Name = "AdvanceSearchService", InvokerClass = typeof(AdvanceSearchService_Invoker), ActivatorClass = typeof(AdvanceSearchService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class AdvanceSearchService : RemObjects.SDK.Server.Service, IAdvanceSearchService
    {
        #region Private Field

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds all of the search-scheme logic; the service itself adds no checks or conversions.
        /// </summary>
        private AdvanceSearcher advanceSearcher;

        #endregion

        #region Contructor

        public AdvanceSearchService()
            : base()
        {
            this.InitializeComponent();

            // Created once per service instance and reused for every call that instance handles.
            this.advanceSearcher = new AdvanceSearcher();
        }

        private void InitializeComponent()
        {
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Designer components are disposed only when aDisposing is true; the base class is
        /// disposed either way.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if ((aDisposing) && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(aDisposing);
        }
        #endregion

        #region IAdvanceSearcherService Members

        /// <summary>
        /// 新增方案
        /// </summary>
        /// <param name="code">方案编码</param>
        /// <param name="userId">用户ID</param>
        /// <param name="methodName">方案名称</param>
        /// <param name="description">方案说明</param>
        /// <param name="searchCondition">查询方案条件</param>
        /// <param name="orderSetting">排序方案条件</param>
        /// <param name="isOpen">是否公开</param>
        /// <param name="tableName">方案对应的业务表名称</param>
        /// <param name="chkcommonUse">常用方案</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen, string tableName, string chkcommonUse, out string errMsg)
        {
            // All nine inputs pass straight through in the same order, and errMsg is filled by the
            // searcher.
            return this.advanceSearcher.Add(code, userId, methodName, description, searchCondition, orderSetting, isOpen, tableName, chkcommonUse, out errMsg);
        }

        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool Del(string code, out string errMsg)
        {
            // Deletion is keyed by the scheme code alone.
            return this.advanceSearcher.Del(code, out errMsg);
        }

        /// <summary>
        /// 更新方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="methodName"></param>
        /// <param name="description"></param>
        /// <param name="isOpen"></param>
        /// <param name="chkcommonUse"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool Update(string code, string methodName, string description, bool isOpen, string chkcommonUse, out string errMsg)
        {
            // Takes name, description, isOpen and chkcommonUse for the given code; the search and
            // order conditions are not part of this call.
            return this.advanceSearcher.Update(code, methodName, description, isOpen, chkcommonUse, out errMsg);
        }

        /// <summary>
        /// 读取对应编码的方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDetailMethod(string code, out string dataXml, out string errMsg)
        {
            // GetDetailMethod is served by AdvanceSearcher.GetScheme, which returns the scheme for
            // the given code as XML.
            return this.advanceSearcher.GetScheme(code, out dataXml, out errMsg);
        }

        /// <summary>
        /// 读取对应编码的方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDetailOpenMethod(string code, string methodName, bool isOpen, out string dataXml, out string errMsg)
        {
            // Forwards to GetSchemeByOpenFlag, which receives methodName and isOpen as well as the
            // code.
            return this.advanceSearcher.GetSchemeByOpenFlag(code, methodName, isOpen, out dataXml, out errMsg);
        }

        public virtual bool GetExistMethod(string userId, string tableName, out string dataXml, out string errMsg)
        {
            // Looks schemes up by user and table through GetExistScheme; the resulting XML comes
            // back in dataXml.
            return this.advanceSearcher.GetExistScheme(userId, tableName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据设定的查询方案编码返回该查询方案名称，及是否公开
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSchemeNameAndFlag(string code, out string dataXml, out string errMsg)
        {
            // Same-named pass-through; the searcher fills dataXml with the scheme's name and open
            // flag for the code.
            return this.advanceSearcher.GetSchemeNameAndFlag(code, out dataXml, out errMsg);
        }

        #endregion
    }
}
