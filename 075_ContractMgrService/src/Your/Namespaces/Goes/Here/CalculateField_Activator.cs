using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
	/// <summary>
	/// Returns a new CalculateField service instance for each activation.
	/// </summary>
	[ActivatorAttribute()]
	public class CalculateField_Activator : RemObjects.SDK.Server.ServiceActivator
	{
		// Don't modify this method! This might get removed soon
		public override RemObjects.SDK.IROService CreateInstance()
		{
			return new  CalculateField();
		}
	}
}
