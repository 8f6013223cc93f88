/*
 * Exposes saving a business reminder as a RemObjects service. Its one method forwards to a
 * BusinessRemin object created in the constructor and returns that object's status and errMsg.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.Remind; 
using ContractMgrService.ROService.Logic.BusinessCooperation.BusinessRemind;

namespace MinoLix.Remind.BusinessRemind
{
	#region Service Class BusinessRemind
    [Service(Name = "BusinessRemind", InvokerClass = typeof(BusinessRemind_Invoker), ActivatorClass = typeof(BusinessRemind_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
	public class BusinessRemind : RemObjects.SDK.Server.Service, IBusinessRemind, IROService
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One BusinessRemin exists per service instance, created before InitializeComponent runs.
		/// </summary>
		private ContractMgrService.ROService.Logic.BusinessCooperation.BusinessRemind.BusinessRemin remind ;
		public BusinessRemind()
		{
			remind=new ContractMgrService.ROService.Logic.BusinessCooperation.BusinessRemind.BusinessRemin();
			InitializeComponent();
		}
			
		#region Designer generated code

		private void InitializeComponent()
		{
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null))
				components.Dispose();

			base.Dispose(aDisposing);
		}
		#endregion
		#region Support Source Code

        public virtual Boolean SaveBusinessRemindInfo(int funId, string sourceCode, string userId, string ReminEmpCodeList, String ReminSay, out String errMsg)
		{
			// The arguments are passed in a different order from this method's own parameters: the
			// reminder employee list goes third and userId fourth.
			return remind.AddBusinessRemind(funId,sourceCode,ReminEmpCodeList,userId,ReminSay,out errMsg);
        }

		#endregion
	}
	#endregion
}
