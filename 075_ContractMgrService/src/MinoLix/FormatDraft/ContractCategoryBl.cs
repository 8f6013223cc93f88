 /*
  * Exposes contract-template editing as four RemObjects SDK services, covering clause blocks and
  * their content, clause variables, selection and item styles, and draft style models. Each
  * service class builds its own business objects in its constructor. Every remote method passes
  * its arguments straight through and returns the callee's bool, while the callee fills the out
  * parameters such as errMsg, dataXml or an int. No method here validates, transforms or catches
  * anything, so the business layer alone decides the result and the error text. The four classes
  * share no fields or instances with each other.
  */
 namespace MinoLix.FormatDraft
 {
     using RemObjects.SDK;
     using RemObjects.SDK.Server;
     using RemObjects.SDK.Server.ClassFactories;
     using System.ComponentModel;
     using System.Runtime.CompilerServices;
     using System.Security;
     using System.Security.Cryptography;
     using MinoLix.Biz.FormatDraft;
     

     /// <summary>
     /// The Service attribute publishes this class under the name ContractItemService and names the
     /// activator and invoker types used to create it and dispatch calls to it.
     /// StandardClassFactory creates a fresh instance per request, so the Contract object lives
     /// only for one call and keeps no state between calls.
     /// </summary>
     [StandardClassFactory, Service(Name="ContractItemService", ActivatorClass=typeof(ContractItemService_Activator), InvokerClass=typeof(ContractItemService_Invoker))]
     public class ContractItemService : RemObjects.SDK.Server.Service, IContractItemService, IROService
     {
         /// <summary>
         /// The designer container; Dispose releases it only when it is not null.
         /// </summary>
         private IContainer components;
         /// <summary>
         /// The business object behind every method of this service. It is created once per
         /// instance and shared by all calls on that instance.
         /// </summary>
         private MinoLix.Biz.FormatDraft.ContractCategoryBl Contract;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public ContractItemService()
         {
             // Contract must be set before any remote method runs, because each method
             // dereferences it without a null check.
             this.Contract = new MinoLix.Biz.FormatDraft.ContractCategoryBl();
             // The designer hook has an empty body, so construction adds nothing after the
             // business object is created.
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             // Nested components are released only on explicit disposal (aDisposing true).
             // base.Dispose runs in both cases, so the base service's own cleanup is never
             // skipped.
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         /// <summary>
         /// The business method receives itemType before VarCode, the reverse of this method's
         /// order. One is a string and the other an int, so the call compiles only in that order.
         /// Keep the two signatures aligned when changing either one.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 ///  更新模板条款内容
		 /// </summary>
		 /// <param name="TemolateID">模板ID</param>
		 /// <param name="itemID">条款块ID</param>
		 /// <param name="ID">条款内容ID</param>
		 /// <param name="ItemPartType">条款内容类型</param>
		 /// <param name="ItemPartContent">条款内容</param>
		 /// <param name="VarCode">变量code</param>
		 /// <param name="errMsg">错误信息</param>
         public virtual bool UpdateTemplateItemPart(string TemolateID, int itemID, int ID, string ItemPartType, string ItemPartContent,int VarCode,string itemType,bool bolNewPar, out string errMsg)
         {
             return this.Contract.UpdateTemplateItemPart(TemolateID, itemID, ID, ItemPartType, ItemPartContent,itemType, VarCode,bolNewPar, out errMsg);
         }

         /// <summary>
         /// All seven inputs go through in the order they arrive, and the business layer's bool is
         /// returned unchanged with its errMsg.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 /// 添加模板条款内容
		 /// </summary>
		 /// <param name="ItemID">所属条款块ID</param>
		 /// <param name="TemplateID">模板ID</param>
		 /// <param name="ItemPartType">条款内容类型</param>
		 /// <param name="ItemPartContent">条款内容</param>
		 /// <param name="errMsg">错误信息</param>
         public virtual bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent,int VarCode,string ItemType, bool bolNewPar,out string errMsg)
         {
             return this.Contract.AddTemplateItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent,VarCode,ItemType,bolNewPar, out errMsg);
         }

         /// <summary>
         /// MoveTo is passed on as is. Any check of its range against the existing entries has to
         /// come from the business layer, since nothing is checked here.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo, out string errMsg)
         {
             return this.Contract.SortTemplateItemPart(ItemID, TemplateID, ID, MoveTo, out errMsg);
         }

         /// <summary>
         /// The outcome and the message come solely from the business layer. This method adds no
         /// existence check or confirmation before forwarding.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 /// 删除模板条款内容
		 /// </summary>
		 /// <param name="ID">条款内容ID</param>
		 /// <param name="templateID">模板ID</param>
		 /// <param name="errMsg">错误信息</param>
         public virtual bool DeleteTemplateItemPart(int ID, string templateID, out string errMsg)
         {
             return this.Contract.DeleteTemplateItemPart(ID, templateID, out errMsg);
         }

         /// <summary>
         /// Because these are out parameters, C# guarantees the callee assigns both errMsg and
         /// dataXml on every normal return, so a client gets both strings even when the result is
         /// false.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 /// 通过模板ID获取条款
		 /// </summary>
		 /// <param name="tid">模板ID</param>
		 /// <param name="errMsg">错误信息</param>
		 /// <param name="dataXml">条款Xml</param>
         public virtual bool GetItemByTid(string tid, out string errMsg, out string dataXml)
         {
             return this.Contract.GetItemByTid(tid, out errMsg, out dataXml);
         }

         /// <summary>
         /// The six inputs keep their order into the business layer. Adjacent string parameters
         /// would still compile if swapped, so reorder them only on both sides together.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 /// 添加条款块
		 /// </summary>
		 /// <param name="templateID">模板ID</param>
		 /// <param name="errMsg">错误信息</param>
         public virtual bool AddItem(string itemName,string templateID,string itemType,string itemDuty,int itemNumber, bool TableJoin, out string errMsg)
         {
             return this.Contract.AddItem(itemName,templateID, itemType, itemDuty, itemNumber,TableJoin, out errMsg);
         }

         /// <summary>
         /// The block is looked up by an int id together with a string templateID.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetItemType(int id, string templateID, out string errMsg, out string dataXml)
         {
             return this.Contract.GetItemType(id, templateID, out errMsg, out dataXml);
         }

         /// <summary>
         /// tid is an int here, while GetItemByTid and GetItemPartTid take tid as a string. Callers
         /// must pass the type that matches the method they call.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetIPartTid(int tid, out string errMsg, out string dataXml)
         {
             return this.Contract.GetIPartTid(tid, out errMsg, out dataXml);
         }

         /// <summary>
         /// The block is deleted by its int ID, scoped by the string templateID, and the result is
         /// returned unchanged.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DeleteItem(int ID, string templateID, out string errMsg)
         {
             return this.Contract.DeleteItem(ID, templateID, out errMsg);
         }

         /// <summary>
         /// Takes the same string tid as GetItemByTid but calls a different business method, so the
         /// two can return different XML for the same template.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetItemPartTid(string tid, out string errMsg, out string dataXml)
         {
             return this.Contract.GetItemPartTid(tid, out errMsg, out dataXml);
         }
         /// <summary>
         /// Takes the same id and templateID pair as GetItemType but reads through a different
         /// business method.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetPartID(int id, string templateID, out string errMsg, out string dataXml)
         {
             return this.Contract.GetPartID(id, templateID, out errMsg, out dataXml);
         }


         /// <summary>
         /// Free-table detail rows are keyed by termID plus contractTempletID, with Order passed
         /// unchanged to the business layer.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg)
         {
             return this.Contract.AddFreeTableTermDetail(termID, termDetail, Order, contractTempletID, out errMsg);
         }

         /// <summary>
         /// Update and delete of free-table details take only varID and no template ID, unlike the
         /// add and get methods.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdateFreeTableTermDetai(int varID, string NewParam, int Order, out string errMsg)
         {
             return this.Contract.UpdateFreeTableTermDetai(varID, NewParam, Order, out errMsg);
         }
         /// <summary>
         /// Uses the same varID key as UpdateFreeTableTermDetai. The result depends entirely on the
         /// business layer.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DeleteFreeTableTermDetai(int varID, out string errMsg)
         {
             return this.Contract.DeleteFreeTableTermDetai(varID, out errMsg);
         }

         /// <summary>
         /// Reads by the same termID and contractTempletID pair that AddFreeTableTermDetail writes
         /// with.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml)
         {
             return this.Contract.GetFreeTableTermDetail(termID, contractTempletID, out errMsg, out dataXml);
         }

         /// <summary>
         /// Unlike AddItem, this method takes no template ID or item type. The block is identified
         /// by itemID alone.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
		 /// <summary>
		 /// 修改条款块
		 /// </summary>
		 /// <param name="itemID">条款块ID</param>
		 /// <param name="itemName">条款块名</param>
		 /// <param name="itemNumber">条款块编号</param>
		 /// <param name="errMsg">错误信息</param>
         public virtual bool UpdateItem(int itemID, string itemName, int itemNumber, bool TableJoin, out string errMsg)
         {
             return this.Contract.UpdateItem(itemID, itemName, itemNumber,TableJoin, out errMsg);
         }

         /// <summary>
         /// The out parameters come in the order dataXml then errMsg, which is the reverse of
         /// GetItemByTid and its neighbours. Clients that match them by position must follow this
         /// order.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetContraftDraftItem(string templateID, string openType, out string dataXml, out string errMsg)
         {
             return this.Contract.GetContraftDraftItem(templateID, openType, out dataXml, out errMsg);
         }

         /// <summary>
         /// Returns the number through the out int maxSn. Its value on a false result is whatever
         /// the business layer assigned.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg)
         {
             return this.Contract.GetMaxItemNumber(templateID, out maxSn, out errMsg);
         }

         /// <summary>
         /// Besides errMsg, this method returns dataXml from the business layer along with the sort
         /// result.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool SortItem(int itemID, string templateID, int MoveTo, out string errMsg, out string dataXml)
         {
             return this.Contract.SortItem(itemID, templateID, MoveTo, out errMsg, out dataXml);
         }

         /// <summary>
         /// Takes the template as a string tid and the block as an int itemID, and forwards both
         /// unchanged.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DelateItemVar(string tid, int itemID, out string errMsg)
         {
             return this.Contract.DelateItemVar(tid, itemID, out errMsg);
         }
     }

     /// <summary>
     /// Published as ContractVarService. It follows the same per-request, pass-through pattern,
     /// with its own ContractCategoryBl instance separate from the other services.
     /// </summary>
     [StandardClassFactory, Service(Name="ContractVarService", ActivatorClass=typeof(ContractVarService_Activator), InvokerClass=typeof(ContractVarService_Invoker))]
     public class ContractVarService : RemObjects.SDK.Server.Service, IContractVarService, IROService
     {
         private IContainer components;
         private MinoLix.Biz.FormatDraft.ContractCategoryBl Contract;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public ContractVarService()
         {
             // Created before any call so that every variable method can dereference Contract
             // directly.
             this.Contract = new MinoLix.Biz.FormatDraft.ContractCategoryBl();
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             // Same disposal rule as the other services: components only on explicit disposal, and
             // the base always.
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         /// <summary>
         /// Thirteen inputs are passed in order, eight of them strings next to one another, so a
         /// swapped pair would compile silently. The second out value is an int named dataXml.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg, out int dataXml)
         {
             return this.Contract.AddTemplateItemVar(VarName, ItemID, TemplateID, VarType, VarLength, InputAlert, VarProperty, Select, DefaultValue, Description, StrSelectOptions, TableName, ColumnName, out errMsg, out dataXml);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml)
         {
             // itemType is a string filter here and is passed unchanged with itemID.
             return this.Contract.GetItemPart(itemID, itemType, out errMsg, out dataXml);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml)
         {
             // Reads one variable by varID, scoped by templateID.
             return this.Contract.GetTemplateItemVarID(varID, templateID, out errMsg, out dataXml);
         }

         /// <summary>
         /// Takes the same thirteen inputs as AddTemplateItemVar, preceded by varID, and has no int
         /// out value. Keep both parameter lists in step.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdateTemplateItemVar(int varID, string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg)
         {
             return this.Contract.UpdateTemplateItemVar(varID, VarName, ItemID, TemplateID, VarType, VarLength, InputAlert, VarProperty, Select, DefaultValue, Description, StrSelectOptions, TableName, ColumnName, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
         {
             // Lists variables for one block (itemID) of template tid as XML.
             return this.Contract.GetVarList(itemID, tid, out errMsg, out dataXml);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg)
         {
             // The value comes back through the out int varID, not through the bool.
             return this.Contract.GetMaxVarID(itemID, tid, out varID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdateVarListValue(string draftID, int GNID, string varListValue, out string errMsg)
         {
             // Keyed by draftID and GNID rather than by a template, and varListValue is forwarded
             // as one string.
             return this.Contract.UpdateVarListValue(draftID, GNID, varListValue, out errMsg);
         }
     }

     /// <summary>
     /// Published as ContractSelectionStyleService. This is the only service here that holds two
     /// business objects.
     /// </summary>
     [StandardClassFactory, Service(Name="ContractSelectionStyleService", ActivatorClass=typeof(ContractSelectionStyleService_Activator), InvokerClass=typeof(ContractSelectionStyleService_Invoker))]
     public class ContractSelectionStyleService : RemObjects.SDK.Server.Service, IContractSelectionStyleService, IROService
     {
         private IContainer components;
         private MinoLix.Biz.FormatDraft.ContractCategoryBl Contract;
         /// <summary>
         /// A second business object that is used only by GetContractDraftItemStyle.
         /// </summary>
         private ContractDraftItemStyleOperatorBl cdsobl;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public ContractSelectionStyleService()
         {
             this.Contract = new MinoLix.Biz.FormatDraft.ContractCategoryBl();
             // Both business objects exist before any call, so either routing path can run right
             // away.
             this.cdsobl = new ContractDraftItemStyleOperatorBl();
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             // Disposal follows the same pattern; neither business object is disposed here.
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdateContractSelectionStyle(string styleId, string contractModuleCode, int itemId, out string errMsg)
         {
             // Forwards styleId, contractModuleCode and itemId unchanged, returning the business
             // layer's bool and errMsg.
             return this.Contract.UpdateContractSelectionStyle(styleId, contractModuleCode, itemId, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
         {
             // Takes no styleId, unlike the update, so any choice of style is made in the business
             // layer.
             return this.Contract.AddContractSelectionStyle(contractModuleCode, itemId, out errMsg);
         }

         /// <summary>
         /// Not virtual, unlike most methods here, so a derived service cannot override it.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public bool GetContractSelectionStyle(string contractModuleCode, int itemId, out string dataXml, out string errMsg)
         {
             return this.Contract.GetContractSelectionStyle(contractModuleCode, itemId, out dataXml, out errMsg);
         }

         /// <summary>
         /// Also not virtual. It deletes by contractModuleCode and itemId.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public bool DelContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
         {
             return this.Contract.DelContractSelectionStyle(contractModuleCode, itemId, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetGlobalModuleItemStyle(string templateID, out string dataXml, out string errMsg)
         {
             // Global item styles are read per templateID.
             return this.Contract.GetGlobalModuleItemStyle(templateID, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool CreateGlobalModuleItemStyle(string templateID, string styleID, out string errMsg)
         {
             // Links styleID to templateID through the business layer.
             return this.Contract.CreateGlobalModuleItemStyle(templateID, styleID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DelGlobalModuleItemStyle(string code, out string errMsg)
         {
             // Deletes by a single code string rather than by the templateID used to create the
             // link.
             return this.Contract.DelGlobalModuleItemStyle(code, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public bool GetContractDraftItemStyle(string moduleId, int itemId, out string dataXml, out string errMsg)
         {
             // The only call routed to cdsobl rather than Contract. It is also not virtual.
             return this.cdsobl.GetContractDraftItemStyle(moduleId, itemId, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetTemplateUsingStyle(string TemplateID, out string dataXml, out string errMsg)
         {
             // Returns dataXml for the template, with errMsg as the last out parameter.
             return this.Contract.GetTemplateUsingStyle(TemplateID, out dataXml, out errMsg);
         }
     }

     /// <summary>
     /// Published as ContractDraftStyleModelService, with one ContractCategoryBl per instance and
     /// pass-through methods.
     /// </summary>
     [StandardClassFactory, Service(Name="ContractDraftStyleModelService", ActivatorClass=typeof(ContractDraftStyleModelService_Activator), InvokerClass=typeof(ContractDraftStyleModelService_Invoker))]
     public class ContractDraftStyleModelService : RemObjects.SDK.Server.Service, IContractDraftStyleModelService, IROService
     {
         private IContainer components;
         private MinoLix.Biz.FormatDraft.ContractCategoryBl Contract;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public ContractDraftStyleModelService()
         {
             // Every style-model method depends on this object being set here.
             this.Contract = new MinoLix.Biz.FormatDraft.ContractCategoryBl();
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddContractDraftStyleModel(string modifyxml, out string errMsg)
         {
             // The whole model arrives as one XML string. Any parsing or validation of it happens
             // in the business layer.
             return this.Contract.AddContractDraftStyleModel(modifyxml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdateContractDraftStyleModel(string StyleID, string modifydataxml, out string errMsg)
         {
             // The style is selected by StyleID, and modifydataxml is forwarded untouched.
             return this.Contract.UpdateContractDraftStyleModel(StyleID, modifydataxml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DeleteContractDraftStyleModel(string styleId, out string errMsg)
         {
             // Deletes by styleId, and the result and message come straight from the business
             // layer.
             return this.Contract.DeleteContractDraftStyleModel(styleId, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetContractDraftStyleModelByItemDuty(string styleId, out string dataXml, out string errMsg)
         {
             // Despite its name, this method takes a styleId and forwards it unchanged.
             return this.Contract.GetContractDraftStyleModelByItemDuty(styleId, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetContraftDraftStyle(string templateID, out string dataXml, out string errMsg)
         {
             // Reads by templateID rather than by style.
             return this.Contract.GetContraftDraftStyle(templateID, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetContractDraftStyleModelByStyleID(string styleId, out string dataXml, out string errMsg)
         {
             // Uses the same styleId key as the delete and update calls.
             return this.Contract.GetContractDraftStyleModelByStyleID(styleId, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public bool GetAllContractDraftStyleModel(out string dataXml, out string errMsg)
         {
             // Takes no filter and is not virtual, so every override point is on the other
             // methods.
             return this.Contract.GetAllContractDraftStyleModel(out dataXml, out errMsg);
         }
     }
 }
