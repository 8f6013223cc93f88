/*
 * A RemObjects SDK service that exposes related-record operations to remote callers. Each public
 * method forwards its arguments unchanged to one RelatedRecord instance and returns that object's
 * bool and out strings as they are. The Service attribute ties this class to its invoker and
 * activator types, and StandardClassFactory selects how the SDK creates instances.
 */
namespace ContractMgrService.ROService.RelatedRecordServer
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    
    [Service(Name="RelatedRecordService", InvokerClass=typeof(RelatedRecordService_Invoker), ActivatorClass=typeof(RelatedRecordService_Activator)), StandardClassFactory]
    public class RelatedRecordService : Service, IRelatedRecordService, IROService
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private Container components;
        /// <summary>
        /// Created once in the constructor, after InitializeComponent, and shared by every method
        /// of this instance.
        /// </summary>
        private RelatedRecord relateRecord;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelatedRecordService()
        {
            this.InitializeComponent();
            this.relateRecord = new RelatedRecord();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool aDisposing)
        {
            // Owned components are released only on an explicit dispose (aDisposing true).
            // base.Dispose runs in both cases.
            if (aDisposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        
        /// <summary>
        /// The bool and both out strings come straight from RelatedRecord. dataXml carries the data
        /// and errMsg carries the error text back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetCaptionConfig(string language, out string dataXml, out string errMsg)
        {
            return this.relateRecord.GetCaptionConfig(language, out dataXml, out errMsg);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetCurrentFunction(int funId, out string dataXml, out string errMsg)
        {
            return this.relateRecord.GetCurrentFunction(funId, out dataXml, out errMsg);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetRelateModule(string userID, out string dataXml, out string errMsg)
        {
            return this.relateRecord.GetRelateModule(userID, out dataXml, out errMsg);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetRelateRecord(string sourceID, int funId, out string dataXml, out string errMsg)
        {
            return this.relateRecord.GetRelateRecord(sourceID, funId, out dataXml, out errMsg);
        }
        
        /// <summary>
        /// Passes both sides of the link, funId/sourceID and interactionFunCode/interactionKeyID,
        /// to RelatedRecord.Save in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Save(int funId, string sourceID, int interactionFunCode, string interactionKeyID, out string errMsg)
        {
            return this.relateRecord.Save(funId, sourceID, interactionFunCode, interactionKeyID, out errMsg);
        }
        
        /// <summary>
        /// Deletion needs only the key value. The outcome and errMsg are whatever RelatedRecord
        /// reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Delete(string keyValue, out string errMsg)
        {
            return this.relateRecord.Delete(keyValue, out errMsg);
        }
    }
}
