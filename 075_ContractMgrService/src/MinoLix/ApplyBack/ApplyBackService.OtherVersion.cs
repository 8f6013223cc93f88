using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using System.ComponentModel;
namespace MinoLix.ApplyBack
{
    [RemObjects.SDK.Server.Service(Name = "ApplyBackService", InvokerClass = typeof(ApplyBackService_Invoker), ActivatorClass = typeof(ApplyBackService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    public class ApplyBackService : RemObjects.SDK.Server.Service, IApplyBackService
    {
        private System.ComponentModel.IContainer components = null;

        ApplyBackBL bl;

        public ApplyBackService()
        {
            InitializeComponent();
            bl = new ApplyBackBL();
        }

        private void InitializeComponent()
        {
        }
        /// <summary>
        /// 客户端可以在此添加自己需要的代码。服务端类重建时，只会保留 InitializeComponent 中的代码。
        /// </summary>
        /// <param name="aDisposing"></param>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }




        /// <summary>
        /// 插入需要反审批的数据
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool InsertApplyBack(string xml, out string errMsg)
        {
            return bl.InsertApplyBack(xml, out errMsg);
        }
        /// <summary>
        /// 插入反审批意见
        /// </summary>
        /// <param name="xml"></param> 所有节点为必须节点
        ///     AB_ID:SA_AABH,SA_AACZGH,SA_ReasonViews,SA_ReasonViews2,SA_ReasonViewsRemark,SA_ReasonViewsRemark2
        ///     AB_ID:SA_AABH,SA_AACZGH,SA_ReasonViews,SA_ReasonViews2,SA_ReasonViewsRemark,SA_ReasonViewsRemark2
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool InsertApplyBackMindContent(string xml, out string errMsg)
        {
            return bl.InsertApplyBackMindContent(xml, out errMsg);
        }
        /// <summary>
        /// 根据资源配表信息查找选智能下拉框
        /// </summary>
        /// <param name="field">资源配表字段名</param>
        /// <param name="table">资源配表表名</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSelType(string field, string table,
            out string dataXml, out string errMsg)
        {
            return bl.GetSelType(field, table, out dataXml, out errMsg);
        }
        /// <summary>
        /// 功能反审批
        /// </summary>
        /// <param name="applyBackID"></param>
        /// <param name="sourceID"></param>
        /// <param name="Gnid"></param>
        /// <param name="ReminderID"></param>
        /// <param name="ApproveID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DeleteApplyBack(string applyBackID, string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg)
        {
            return bl.DeleteApplyBack(applyBackID,  sourceID,  Gnid,  ReminderID, ApproveID, out errMsg);
        }
        /// <summary>
        /// 获取反审批信息
        /// </summary>
        /// <param name="ManID"></param>
        /// <param name="gnid"></param>
        /// <param name="sourceID"></param>
        /// <param name="dataXml"></param>
        /// <param name="FKNum"></param>
        /// <param name="FKRowIndex"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetApplyBackInfo(string ManID, int gnid, string sourceID, out string dataXml, 
                out int FKNum, out int FKRowIndex, out string errMsg)
        {
            return bl.GetApplyBackInfo(ManID,  gnid,  sourceID, out dataXml,
                 out FKNum, out FKRowIndex, out errMsg);
        }
        /// <summary>
        /// 获取图片字段
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="imageField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetImageField(string guid,
            out Binary imageField, out string errMsg)
        {
            return bl.GetImageField(guid, out imageField, out errMsg);
        }
    }
}
