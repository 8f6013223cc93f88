/*
 * Remoting service, registered with RemObjects SDK through ServiceAttribute and its invoker and
 * activator classes, that exposes IApplyBackService by forwarding each call to an ApplyBackBL
 * instance created when the service object is constructed. Results pass back unchanged, except
 * that GetImageField wraps the returned bytes in a RemObjects Binary for transport.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using RemObjects.SDK.Types;
using System.Data.OleDb;
using MinoLix.Biz.ApplyBack;

namespace MinoLix.ApplyBack
{
	[StandardClassFactory]
    [ServiceAttribute(Name = "ApplyBackService", InvokerClass = typeof(ApplyBackService_Invoker), ActivatorClass = typeof(ApplyBackService_Activator))]
    public class ApplyBackService : RemObjects.SDK.Server.Service, IApplyBackService
	{
        /// <summary>
        /// Business object that serves every call on this service instance; it is assigned in the
        /// constructor before InitializeComponent runs.
        /// </summary>
        MinoLix.Biz.ApplyBack.ApplyBackBL appBl = null;

		#region Designer generated code
		
		/// <summary>
		/// Required by the Designer
		/// </summary>
		private System.ComponentModel.Container components = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ApplyBackService()
		{
			appBl = new MinoLix.Biz.ApplyBack.ApplyBackBL();
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}

        /// <summary>
        /// The designer container is disposed only when disposing is requested and it exists, and
        /// base.Dispose runs in every case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool aDisposing)
        {
            // Clean up any resources being used.
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
		#endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool InsertApplyBack(string xml, out string errMsg)
        {
            return appBl.InsertApplyBack(xml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool InsertApplyBackMindContent(string xml, out string errMsg)
        {
            return appBl.InsertApplyBackMindContent(xml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetSelType(string field, string table, out string dataXml, out string errMsg)
        {
            return appBl.GetSelType(field, table, out dataXml, out errMsg);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteApplyBack(string applyBackID, string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg)
        {
            // All five identifiers pass through in the same order; no checking happens at this
            // layer.
            return appBl.DeleteApplyBack(applyBackID, sourceID, Gnid, ReminderID, ApproveID, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetApplyBackInfo(string ManID, int gnid, string sourceID, out string dataXml, out int FKNum, out int FKRowIndex, out string errMsg)
        {
            // The paging-style FKNum and FKRowIndex outputs come straight from the business layer
            // along with the data XML.
            return appBl.GetApplyBackInfo( ManID,  gnid,  sourceID, out dataXml, out FKNum, out FKRowIndex, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetImageField(string guid, out Binary imageField, out string errMsg)
        {
            byte[] image  = null;
            // When the business layer reports failure, imageField is set to null and false is
            // returned with its errMsg. On success the raw byte array is wrapped in a Binary
            // stream for the wire.
            if (appBl.GetImageField(guid, out image, out errMsg))
            {
                imageField = new Binary(image);
            }
            else
            {
                imageField = null;
                return false;
            }
            return true;
            
        }
    }
}
