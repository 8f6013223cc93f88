/*
 * Client-side proxy for the remote CiteEmployeeService. Each call writes its inputs into a
 * RemObjects SDK message, dispatches it over the client channel and reads the reply back into a
 * boolean result plus dataXml and errMsg. Each method clears the proxy's message after reading the
 * reply, so the same message object can serve the next call. CoCiteEmployeeService is a small
 * factory that returns the proxy behind the ICiteEmployeeService interface.
 */
using System;
using System.Windows.Forms;

using RemObjects.SDK;


namespace MinoLix.BL.ROService.CiteEmployeeServer 
{
    public class CiteEmployeeService_Proxy : RemObjects.SDK.Proxy, ICiteEmployeeService
    {
        public CiteEmployeeService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        public CiteEmployeeService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public CiteEmployeeService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

		public CiteEmployeeService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Names the remote interface these calls target.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return @"CiteEmployeeService";
        }

        public virtual bool GetDepartment(out string dataXml, out string errMsg)
        {
            // The request carries the service and method names; with no inputs, it is finalized
            // immediately and dispatched.
            __Message.InitializeRequestMessage(__ClientChannel, @"CiteEmployeeService", __GetActiveInterfaceName(), @"GetDepartment");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// Once Dispatch returns, the reply values are read by name from the same message
			// object that carried the request.
			bool __Result = /*Boolean*/__Message.ReadBoolean("Result");
			dataXml = /*String*/__Message.ReadAnsiString("dataXml");
			errMsg = /*String*/__Message.ReadAnsiString("errMsg");
			// Clearing empties the message before the proxy's next call.
			__Message.Clear();
			return __Result;
		}

        public virtual bool GetAblePost(out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, @"CiteEmployeeService", __GetActiveInterfaceName(), @"GetAblePost");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = /*Boolean*/__Message.ReadBoolean("Result");
			dataXml = /*String*/__Message.ReadAnsiString("dataXml");
			errMsg = /*String*/__Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

        public virtual bool GetCitedEmployeeInfo(string outFieldList, string conditionXml, out string dataXml, out string errMsg)
        {
			__Message.InitializeRequestMessage(__ClientChannel, @"CiteEmployeeService", __GetActiveInterfaceName(), @"GetCitedEmployeeInfo");
			// The two inputs are written as named ANSI string parameters before the message is
			// finalized.
			__Message.WriteAnsiString("outFieldList", outFieldList);
			__Message.WriteAnsiString("conditionXml", conditionXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = /*Boolean*/__Message.ReadBoolean("Result");
			dataXml = /*String*/__Message.ReadAnsiString("dataXml");
			errMsg = /*String*/__Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

    }  //-- CiteEmployeeService_Proxy  --//

    public class CoCiteEmployeeService
    {
        /// <summary>
        /// Both overloads return the proxy typed as the interface, so callers depend only on
        /// ICiteEmployeeService.
        /// </summary>
        public static ICiteEmployeeService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
			return new CiteEmployeeService_Proxy(aMessage, aClientChannel);
		}

        public static ICiteEmployeeService Create(IRemoteService aRemoteService)
        {
			return new CiteEmployeeService_Proxy(aRemoteService);
		}
    }  //-- CoCiteEmployeeService  --//
}
