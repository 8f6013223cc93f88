using System;
using RemObjects.SDK.Server;


namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
	[RemObjects.SDK.Server.ServiceAttribute(Name="ComUseSentenceService", InvokerClass=typeof(ComUseSentenceService_Invoker), ActivatorClass=typeof(ComUseSentenceService_Activator))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
	public class ComUseSentenceService : RemObjects.SDK.Server.Service, IComUseSentenceService
	{
		private System.ComponentModel.Container components = null;
		ComUseSentence comUseSentence;

		public ComUseSentenceService() : base()
		{
			InitializeComponent();
			comUseSentence= new ComUseSentence();
		}
		
		private void InitializeComponent()
		{
			//
			// NOTE: The following code is required by the ROGen Designer
			// DO NOT EDIT THE FOLLOWING CODE!
			//
		}
		
		protected override void Dispose(Boolean aDisposing)
		{
			if( aDisposing && (components != null) )
				components.Dispose();
			base.Dispose(aDisposing);
		}

		public virtual bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg)
		{
			 return comUseSentence.GetCurrentUserSentence(gNId, userId, sponsor, out dataXml, out errMsg);
		}
		
		public virtual bool Load(string guid, out string dataXml, out string errMsg)
		{
			 return comUseSentence.Load(guid, out dataXml, out errMsg);
		}
		
		public virtual bool Update(string guid, bool isPublic, string sponsor, string description, string remark, out string errMsg)
		{
			 return comUseSentence.Update(guid,isPublic,sponsor,description,remark, out errMsg);
		}
		
		public virtual bool Delete(string guid, out string errMsg)
		{
			 return comUseSentence.Delete(guid, out errMsg);
		}
		
		public virtual bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg)
		{
			 return comUseSentence.Insert(gNId, userId, isPublic, sponsor, remark, description, out errMsg);
		}

		public virtual bool GetBaseDataDict(string id, out string dataXml, out string errMsg)
		{
			return comUseSentence.GetBaseDataDict(id, out dataXml, out errMsg);
		}
	}
}
