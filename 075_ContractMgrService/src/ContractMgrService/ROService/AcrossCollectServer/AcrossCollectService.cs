/*
 * Declares the remote contract for saved projects that hold x-axis, y-axis and count field lists,
 * along with view schema and field list lookups. It also provides the service class that forwards
 * each call unchanged to one AcrossCollector built in its constructor. Every operation returns a
 * success flag and reports problems through an errMsg out parameter, and the service adds no
 * checks of its own. The Service attribute ties the class to its invoker and activator by type, so
 * renaming either of those types means updating the attribute.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.AcrossCollectServer
{
    /// <summary>
    /// Each method is marked as a request message, so its return value and out parameters travel
    /// back to the client in the response.
    /// </summary>
    public interface IAcrossCollectService
    {
        [InterfaceMethod(MessageType=MethodType.Request)]
        bool GetViewSchema(string viewName, out string outXml,out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetSearchFieldList(string funId, out string outStr, out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool DeleteAcrossCollectProjectByID(string ID,out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);

        [InterfaceMethod(MessageType = MethodType.Request)]
        bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);
    }

    // remove the InvokerClass attribute if you don't want compiler optimizations to increase service performance
    [Service(Name = "AcrossCollectService", InvokerClass = typeof(AcrossCollectService_Invoker), ActivatorClass = typeof(AcrossCollectService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public class AcrossCollectService : Service, RemObjects.SDK.IROService ,IAcrossCollectService
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created once per service instance and used by every interface method below, so all calls
        /// on one instance share the same collector.
        /// </summary>
        AcrossCollector acrossCollectServer;
        public AcrossCollectService()
        {
            InitializeComponent();
            acrossCollectServer = new AcrossCollector();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // Only a managed dispose touches the designer container, and components stays null
            // because InitializeComponent adds nothing, so the inner dispose is skipped.
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Service dispose runs whether or not aDisposing is true.
            base.Dispose(aDisposing);
        }


        public virtual bool GetViewSchema(string viewName, out string outXml,out string errMsg)
        {
            return acrossCollectServer.GetViewSchema(viewName, out outXml, out errMsg);
        }


        public virtual bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg)
        {
            return acrossCollectServer.GetOutFieldList(funId, userId, out outStr, out errMsg);
        }
        public virtual bool GetSearchFieldList(string funId, out string outStr, out string errMsg)
        {
            return acrossCollectServer.GetSearchFieldList(funId, out outStr, out errMsg);
        }
        public virtual bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg)
        {
            return acrossCollectServer.GetAcrossCollectProjectList(funId, userId, out outXml, out errMsg);
        }

        /// <summary>
        /// The interface name adds ByID, but the collector method is plain Delete with the ID
        /// passed first and errMsg passed back unchanged.
        /// </summary>
        public virtual bool DeleteAcrossCollectProjectByID(string ID, out string errMsg)
        {
            return acrossCollectServer.Delete(ID, out errMsg);
        }
        /// <summary>
        /// Update and Save take identical arguments. The method the client calls decides whether
        /// the collector's Update or Save runs. All ten strings are forwarded in declared order,
        /// including isPublic and isCommonMark, which are kept as text.
        /// </summary>
        public virtual bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
        {
            return acrossCollectServer.Update(ID, funCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, isCommonMark, out errMsg);
        }

        /// <summary>
        /// Same argument order as the update call above, so a change to one signature has to be
        /// mirrored in the other, in the interface and in the collector.
        /// </summary>
        public virtual bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
        {
            return acrossCollectServer.Save(ID, funCode, x_axisFieldList, y_axisFieldList, countFieldList, principalID, projectName, isPublic, note, isCommonMark, out errMsg);
        }
    }
}
