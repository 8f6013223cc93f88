/*
 * The RemObjects server uses this activator to get a new RandomChooseExpert object whenever the
 * service needs an instance to handle a call.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace RandomChoosePersons
{
	[Activator]
	public class RandomChooseExpert_Activator : RemObjects.SDK.Server.ServiceActivator
	{

		public RandomChooseExpert_Activator() : 
				base()
		{
		}

		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new RandomChooseExpert();
		}
	}
}
