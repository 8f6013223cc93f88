/*
 * Publishes form-control operations as the RemObjects SDK service ClientUIControlsService. Each
 * public method passes its arguments to one ClientUIControls instance created in the constructor
 * and returns its Boolean result. Serialized controls, XML and an error message come back through
 * out parameters. Two pairs of methods share an underlying call: both record-set methods call
 * GetMasterAndDetailRecordSetXML, and both form methods call CreateFormControls, differing in the
 * extra argument they pass.
 */
using System;
using System.Data.Common;
using RemObjects.SDK.Server;

#region hint

namespace ContractMgrService.ROService.ClientUIServer
{
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [RemObjects.SDK.Server.Service(Name = "ClientUIControlsService", InvokerClass = typeof(ClientUIControlsService_Invoker), ActivatorClass = typeof(ClientUIControlsService_Activator))]
    public class ClientUIControlsService : RemObjects.SDK.Server.Service, IClientUIControlsService
	{
        private System.ComponentModel.Container components;
        private ClientUIControls clientControls;
		public ClientUIControlsService() : base()
		{
			InitializeComponent();
            // Created after InitializeComponent; every public method depends on it being set.
            clientControls = new ClientUIControls();
		}
		
		private void InitializeComponent()
		{
		}
		
		protected override void Dispose(Boolean aDisposing)
		{
			if(aDisposing && components != null)
				components.Dispose();
			
			base.Dispose(aDisposing);
		}

        public virtual Boolean CreateFormControls(Int32 emgnid, String postId, String language, String ieVersion, String createType, String dataVindicateXml,
            Boolean controlState, out String serializedFormControls, out String errMsg)
		{
            return clientControls.CreateFormControls(emgnid, postId, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
        }

        public virtual Boolean GetControlsPos(Int32 EMGNID, out String controlPosXml, out String errMsg)
        {
            return clientControls.GetControlsPos(EMGNID, out controlPosXml, out errMsg);
        } 
		
		public virtual Boolean GetMasterAndDetailRecordSetXML(Int32 EMGNID, Object keyFieldValue, String operState, String userId, out String masterRecordSetXml, out String detailRecordSetXml, out String errMsg)
		{
            return clientControls.GetMasterAndDetailRecordSetXML(EMGNID, keyFieldValue, operState, userId, out masterRecordSetXml, out detailRecordSetXml, out errMsg);
        }
		
		public virtual Boolean GetMasterAndDetailRecordSetSchemaXML(Int32 EMGNID, Object keyFieldValue, String operState, String userId, ResultType ResultDataType, out String masterRecordSetXml, out String detailRecordSetXml, out String errMsg)
		{
            // Calls the same ClientUIControls method as GetMasterAndDetailRecordSetXML but adds
            // ClientUIControls.ResultType.XmlSchema as the result type, placed before the out
            // parameters.
            return clientControls.GetMasterAndDetailRecordSetXML(EMGNID, keyFieldValue, operState, userId, ClientUIControls.ResultType.XmlSchema,out masterRecordSetXml, out detailRecordSetXml, out errMsg);
        }

        public virtual Boolean CreateFormControlXml(Int32 emgnid, String postId, String openType, String language, String ieVersion, String createType, String dataVindicateXml,
            Boolean controlState, out String serializedFormControls, out String errMsg)
        {
            // Uses the CreateFormControls overload that also takes openType, passed right after
            // postId; the other arguments follow in the same order as in CreateFormControls above.
            return clientControls.CreateFormControls(emgnid, postId, openType, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
        }


    }
}
#endregion
