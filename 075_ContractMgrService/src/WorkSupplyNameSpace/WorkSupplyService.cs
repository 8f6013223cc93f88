/*
 * Exposes the work supply operations as a RemObjects SDK service, registered by its attributes
 * under the name WorkSupplyService with its invoker and activator classes and a standard class
 * factory. Every public method only passes its arguments to the WorkSupplyBl instance built in the
 * constructor, so the service itself holds no business logic. The methods share one convention: a
 * bool for success, errMsg for the failure text and, for reads, dataXml carrying the result as a
 * string. Because the class implements IWorkSupplyService, a change to any public signature here
 * must be made in that interface too.
 */
namespace WorkSupplyNameSpace {
    using System;
    using System.ComponentModel;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using MinoLix.Biz;

    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [RemObjects.SDK.Server.Service(Name = "WorkSupplyService", 
        InvokerClass = typeof(WorkSupplyService_Invoker), 
        ActivatorClass = typeof(WorkSupplyService_Activator))]
    public class WorkSupplyService : RemObjects.SDK.Server.Service, IWorkSupplyService, IROService {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created once per service instance and used by every method below; nothing here locks or
        /// resets it between calls.
        /// </summary>
        private WorkSupplyBl WorkSupplybl;
        public WorkSupplyService() {
            InitializeComponent();
            // Built in the constructor so that it exists before any service method can run.
            WorkSupplybl = new WorkSupplyBl();
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// Releases components only on an explicit dispose, then lets the RemObjects base class
        /// finish its own cleanup.
        /// </summary>
        protected override void Dispose(bool aDisposing) {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// 获取申请人数据集
        /// </summary>
        public virtual bool GetWorkPerson(string userID, int viewType, out string errMsg, out string dataXml) {
            // viewType is passed through unchanged; what each value selects is decided in
            // WorkSupplyBl.
            return WorkSupplybl.GetWorkPerson(userID, viewType, out errMsg, out dataXml);
        }

        /// <summary>
        /// 获取申请工作的数据集
        /// </summary>
        public virtual bool GetWorkDetail(string WorkID, out string errMsg, out string dataXml) {
            return WorkSupplybl.GetWorkDetail(WorkID, out errMsg, out dataXml);
        }

        /// <summary>
        /// 增加申请工作
        /// </summary>
        public virtual bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out string errMsg) {
            // Every field of the new work record, including both flags and the register and update
            // times, comes from the caller; no value is stamped here.
            return WorkSupplybl.AddWork(workID, personName, startTime, endTime, registerTime, updateTime, publicPersonID, startFlag, auditFlag, remark, out errMsg);
        }

        /// <summary>
        /// 增加申请工作细目
        /// </summary>
        public virtual bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out string errMsg) {
            // effectiveFlag is a string here, unlike the bool flags of AddWork, and is forwarded
            // as it is.
            return WorkSupplybl.AddWorkDetail(workID, functionID, functionName, supplyPersonID, supplyPersonName, supplyRecord, effectiveFlag, out errMsg);
        }

        /// <summary>
        /// 查询有没有重复添加项
        /// </summary>
        public virtual bool SelectExitsFun(string workID, string functionID, string supplyID, out string errMsg, out string dataXml) {
            // The three keys go through in the same order, and any matching rows come back through
            // dataXml.
            return WorkSupplybl.SelectExitsFun(workID, functionID, supplyID,out errMsg, out dataXml);
        }

        /// <summary>
        /// 查看所有的工作类型
        /// </summary>
        public virtual bool GetFunction(out string errMsg, out string dataXml) {
            return WorkSupplybl.GetFunction(out errMsg, out dataXml);
        }

        /// <summary>
        /// 获取项目担当人
        /// </summary>
        public virtual bool GetZrPerson(out string errMsg, out string dataXml) {
            return WorkSupplybl.GetZrPerson(out errMsg, out dataXml);
        }

        /// <summary>
        /// 获取工作时间段
        /// </summary>
        public virtual bool GetWorkTime(string userId, DateTime startTime, DateTime endTime, out string errMsg, out string dataXml) {
            // The time window is forwarded unchanged, with no check at this layer that startTime
            // comes before endTime.
            return WorkSupplybl.GetWorkTime(userId, startTime, endTime, out errMsg, out dataXml);
        }

        /// <summary>
        /// 获取工作主表
        /// </summary>
        public virtual bool GetWork(string WorkID, out string errMsg, out string dataXml) {
            return WorkSupplybl.GetWork(WorkID, out errMsg, out dataXml);
        }

        /// <summary>
        /// 更新工作进展情况
        /// </summary>
        public virtual bool UpdateWorkOverFlag(string workID, out string errMsg) {
            return WorkSupplybl.UpdateWorkOverFlag(workID, out errMsg);
        }

        /// <summary>
        /// 获取工作明细的指定字符窜
        /// </summary>
        public virtual bool GetWorkDetailView(string WorkID, out string errMsg, out string dataXml) {
            return WorkSupplybl.GetWorkDetailView(WorkID,out errMsg,out dataXml);
        }

        /// <summary>
        /// 增加项目
        /// </summary>
        public virtual bool AddProject(string projectName,string projectContent,string explain,string person,string auditFlag, out string errMsg) {
            return WorkSupplybl.AddProject(projectName, projectContent, explain, person,auditFlag, out errMsg);
        }

        /// <summary>
        /// 查看负责的客户
        /// </summary>
        public virtual bool GetWorkDetailViewPerson(string person, out string errMsg, out string dataXml) {
            return WorkSupplybl.GetWorkDetailViewPerson(person,out errMsg, out dataXml);
        }

        /// <summary>
        /// 获取项目表
        /// </summary>
        public virtual bool GetProject(string person, out string errMsg, out string dataXml) {
            return WorkSupplybl.GetProject(person,out errMsg, out dataXml);
        }

        /// <summary>
        /// 删除明细
        /// </summary>
        public virtual bool DeleteWorkDetail(string workID,int funID, out string errMsg) {
            // funID is an int while workID is a string, and both go straight to the business
            // layer.
            return WorkSupplybl.DeleteWorkDetail(workID, funID, out errMsg);
        }

        /// <summary>
        /// 更新工作明细表
        /// </summary>
        public virtual bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, string workDetailXml, out string errMsg) {
            // workDetailXml carries the detail rows as one string beside the header fields, so the
            // header and its details travel in a single call.
            return WorkSupplybl.UpdateWorkDetail(workID, startTime, endTime, publicPersonID, startFlag, auditFlag, remark, workDetailXml, out errMsg);
        }

        /// <summary>
        /// 获取项目
        /// </summary>
        public virtual bool GetProjectID(int id,out string errMsg,out string dataXml) {
            return WorkSupplybl.GetProjectID(id,out errMsg,out dataXml);
        }

        /// <summary>
        /// 根据SUPPLYID 获取工作托付表
        /// </summary>
        public virtual bool GetWorkSupplyID(string supplyID,out string errMsg,out string dataXml) {
            return WorkSupplybl.GetWorkSupplyID(supplyID,out errMsg,out dataXml);
        }

        /// <summary>
        /// 更新代办
        /// </summary>
        public virtual bool UpdateWorkWeiTuo(string workId, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg) {
            // Sends both the new supplier's ID and display name plus a memo for the given work
            // item and function.
            return WorkSupplybl.UpdateWorkWeiTuo(workId, funID, supplyPersonID,supplyPerson, messageMemo,out errMsg);
        }

        /// <summary>
        /// 更新申请人
        /// </summary>
        public virtual bool UpdateWorkPerson(string workID,string person, out string errMsg) {
            return WorkSupplybl.UpdateWorkPerson(workID,person, out errMsg);
        }

        /// <summary>
        /// 更新开始标记
        /// </summary>
        public virtual bool StartWorkSupply(string userID, string workID, out string errMsg) {
            // This method takes userID first, but WorkSupplyBl.StartWorkSupply receives workID
            // first, so the two are swapped on the way through; UpdateWorkSupplyFlag below already
            // takes workID first and passes both straight on.
            return WorkSupplybl.StartWorkSupply(workID, userID, out errMsg);

        }

        /// <summary>
        /// 更新有效标记
        /// </summary>
        public virtual bool UpdateWorkSupplyFlag(string workID, string userID, out string errMsg) {
            return WorkSupplybl.UpdateWorkSupplyFlag(workID, userID, out errMsg);

        }

        /// <summary>
        /// 判断当前员工是否存在工作托付重叠
        /// </summary>
        public virtual bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime, out string errMsg, out string dataXml) {
            // gnid, proxyUserID and the time range are forwarded unchanged, and the business
            // layer's answer comes back through dataXml and the bool.
            return WorkSupplybl.GetOverlapWorkSupply(gnid, proxyUserID, beginTime, endTime, out errMsg, out dataXml);
        }
    }
}
