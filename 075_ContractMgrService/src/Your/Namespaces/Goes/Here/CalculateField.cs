/*
 * Publishes the CalculateField remote service. Its single Calculate call creates a new
 * RelationTableCalculate.CalculateField for each request and returns that object's result and
 * error message unchanged.
 */
using System.Data.Common;
using RemObjects.SDK.Server;

using MinoLix.Util.Xml;
using MinoLix.Util.Str;

using ContractMgrService.ROService.Common;

namespace Your.Namespaces.Goes.Here
{
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	[Service(Name = "CalculateField", InvokerClass = typeof(CalculateField_Invoker), ActivatorClass = typeof(CalculateField_Activator))]
	public class CalculateField : RemObjects.SDK.Server.Service, ICalculateField
	{
		private System.ComponentModel.Container components = null;

		public CalculateField()
		{

            InitializeComponent();
		}

		private void InitializeComponent()
		{

		}


		protected override void Dispose(bool aDisposing)
		{
			if(aDisposing)
			{	
				if (components != null)
				{ 
					components.Dispose();
				}
			}

			base.Dispose(aDisposing);
		}

        public virtual bool Calculate(string GUID, int GNID, string KeyFieldName, string KeyFieldVal, out string ErrMsg)
        {
            // Fully qualified because this service class is also named CalculateField; the short
            // name here would resolve to the service itself.
            ContractMgrService.ROService.Logic.Data.RelationTableCalculate.CalculateField t_CF = new ContractMgrService.ROService.Logic.Data.RelationTableCalculate.CalculateField();
            return t_CF.Calculate(GUID, GNID, KeyFieldName, KeyFieldVal, out ErrMsg);
        }
	}
}
