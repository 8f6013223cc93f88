/*
 * Exposes contract-template management as a RemObjects SDK service. It lists templates per
 * category, adds, updates and deletes templates with their page setup, and reads items, variables
 * and generated drafts. It also clears temporary data. Every service method forwards its arguments
 * unchanged to the ContractCategoryBl kept in Contract and returns that result. Errors come back
 * through the errMsg out parameter.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Biz.FormatDraft;
namespace MinoLix.FormatDraft
{
	/// <summary>
	/// Registers the class under the name ContractTemplateService with the invoker and activator
	/// types the SDK uses to route client calls to these virtual methods.
	/// </summary>
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(Name = "ContractTemplateService", InvokerClass = typeof(ContractTemplateService_Invoker), ActivatorClass = typeof(ContractTemplateService_Activator))]
	public class ContractTemplateService : RemObjects.SDK.Server.Service, IContractTemplateService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// A separate ContractCategoryBl from the one in ContractCategoryService; the two services
        /// share no state through this field.
        /// </summary>
        ContractCategoryBl Contract = new ContractCategoryBl();
        public ContractTemplateService()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Standard dispose pattern: owned components are released only on an explicit dispose,
        /// then the base service is disposed.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #region 获取模板
        /// <summary>
	    /// 获取指定合同分类ID下的所有合同模板。
	    /// </summary>
	    /// <param name="categoryID"></param>
	    /// <param name="errMsg"></param>
	    /// <returns></returns>
        public virtual bool GetTemplateByCategory(string categoryID, int GNID,  out string errMsg, out string dataXml)
        {
            // categoryID and GNID are both passed on; the matching templates come back as XML in
            // dataXml.
            return Contract.GetTemplateByCategory(categoryID, GNID, out errMsg, out dataXml);
        }
        #endregion

        #region 保存新建模板
        /// <summary>
        /// 往数据库中增加一行新模板记录，并返回全部模板信息到客户端。
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool AddTemplate(string templateName, string categoryID,
            bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime,
            string person, string remarks, int PaperSize, int Orientation, decimal TopMargin, decimal BottomMargin, decimal LeftMargin, decimal RightMargin,
            decimal HeaderDistance, decimal FooterDistance, decimal PaperWidth, decimal PaperHeight, int UsingGNID,
            out string dataXml, out string errMsg)
        {
            // Template fields and all page-setup values (size, orientation, margins, header and
            // footer distances, paper width and height) are saved in one call; dataXml holds
            // whatever the business layer returns after the insert.
            return Contract.AddTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime, person, remarks,
                PaperSize, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance,
                 PaperWidth, PaperHeight, UsingGNID, out dataXml, out errMsg);
        }
        #endregion

        #region 保存编辑的模板
        /// <summary>
        /// 模板保存和发布的处理方法
        /// 添加页面设置
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="categoryID"></param>
        /// <param name="publicFlag"></param>
        /// <param name="checkFlag"></param>
        /// <param name="createTime"></param>
        /// <param name="updateTime"></param>
        /// <param name="person"></param>
        /// <param name="remarks"></param>
        /// <param name="templateID"></param>
        /// <param name="PaperSize"></param>
        /// <param name="Orientation"></param>
        /// <param name="TopMargin"></param>
        /// <param name="BottomMargin"></param>
        /// <param name="LeftMargin"></param>
        /// <param name="RightMargin"></param>
        /// <param name="HeaderDistance"></param>
        /// <param name="FooterDistance"></param>
        /// <param name="PaperWidth"></param>
        /// <param name="PaperHeight"></param>
        /// <param name="UsingGNID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateTemplate(string templateName, string categoryID,
            bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime,
            string person, string remarks, string templateID, int PaperSize, int Orientation, decimal TopMargin,
            decimal BottomMargin, decimal LeftMargin, decimal RightMargin, decimal HeaderDistance, decimal FooterDistance, decimal PaperWidth, decimal PaperHeight,
                       int UsingGNID, out string errMsg)
        {
            // templateID comes after remarks in this signature but is passed after PaperHeight to
            // the business layer; keep each position matched if either signature changes.
            return Contract.UpdateTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime,
                person, remarks, PaperSize, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance, PaperWidth, PaperHeight,
                templateID, UsingGNID, out errMsg);
        }

        #endregion

        #region 删除模板
        /// <summary>
        /// 从客户端删除相应的模板
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DeleteTemplate(string templateID, out string errMsg)
        {
            // Forwards the template ID unchanged.
            return Contract.DeleteTemplate(templateID, out errMsg);
        }
        #endregion

        /// <summary>
        /// /// 获取模板条款
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="temolateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool SlectTemplateItem(int itemID, string temolateID, out string dataXml, out string errMsg)
        {
            // Argument order is kept: item ID first, then template ID.
            return Contract.SlectTemplateItem(itemID, temolateID, out dataXml,out errMsg);
        }

        #region 生成变量列表

        /// <summary>
        /// 插入变量列表
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="SourceKeyVal"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool InsertRecordToTemplateVariable(string tid, object SourceKeyVal,int GNID, out string errMsg)
        {
            // tid, SourceKeyVal and GNID are passed on as they are; SourceKeyVal is typed object,
            // so its runtime type comes from the client.
            return Contract.InsertRecordToTemplateVariable(tid, SourceKeyVal,GNID, out errMsg);
        }

        #endregion

        #region 生成正式合同文本

        /// <summary>
        /// 生成合同文本
        /// </summary>
        /// <param name="did"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetHTDraft(string did, out string errMsg, out string dataXml)
        {
            // In this group errMsg comes before dataXml, and that order is kept when forwarding.
            return Contract.GetHTDraft(did, out errMsg, out dataXml);

        }

        /// <summary>
        /// 取得合同文本信息。
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetHTDraftDetail(string did,out string errMsg, out string dataXml)
        {
            // Forwards the draft ID; the business layer produces the detail XML.
            return Contract.GetHTDraftDetail(did,out errMsg, out dataXml);
        }


        public virtual bool GetHTDraftProduct(string did, out string errMsg, out string dataXml)
        {
            // Forwards the draft ID; the business layer produces the product XML.
            return Contract.GetHTDraftProduct(did, out errMsg, out dataXml);
        }

        #endregion

        #region 保存文档到服务器上

        public virtual bool GetDraftDetail(out string errMsg, out string dataXml)
        {
            // Calls the parameterless GetHTDraftDetail overload, unlike GetHTDraftDetail above,
            // which passes a draft ID.
            return Contract.GetHTDraftDetail(out errMsg, out dataXml);
        }
        
        #endregion

        public virtual bool GetZebrenPerson(out string errmsg, out string dataXml)
        {
            // Forwards to the business layer unchanged.
            return Contract.GetZebrenPerson(out errmsg, out dataXml);
        }

        #region 取得模板信息

        public virtual bool GetTemplateById(string id, out string errMsg, out string dataXml)
        {
            // Forwards the template ID unchanged; errMsg comes before dataXml.
            return Contract.GetTemplateById(id, out errMsg, out dataXml);
        }

        public virtual bool GetVarByTid(string tid, out string dataXml, out string errMsg)
        {
            // Here dataXml comes before errMsg, the reverse of GetTemplateById.
            return Contract.GetVarByTid(tid, out dataXml, out errMsg);
        }

        #endregion

        /// <summary>
        /// 清理临时表
        /// </summary>
        /// <param name="SourceKeyVal"></param>
        /// <param name="GNID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool ClearTemplate(object SourceKeyVal, int GNID, out string errMsg)
        {
            // SourceKeyVal and GNID are forwarded unchanged to the business layer's clearing step.
            return Contract.ClearTemplate(SourceKeyVal, GNID,out errMsg);
        }
    }
}
