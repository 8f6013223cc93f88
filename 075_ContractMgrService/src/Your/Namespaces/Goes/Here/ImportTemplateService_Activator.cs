/*
 * The RemObjects server uses this activator to get a new ImportTemplateService object whenever the
 * service needs an instance to handle a call.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
	[Activator]
	public class ImportTemplateService_Activator : RemObjects.SDK.Server.ServiceActivator
	{

		public ImportTemplateService_Activator() : 
				base()
		{
		}

		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new ImportTemplateService();
		}
	}
}
