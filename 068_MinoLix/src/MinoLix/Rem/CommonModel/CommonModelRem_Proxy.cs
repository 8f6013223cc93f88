/*
 * Client-side proxy that turns each ICommonModelRem call into a RemObjects SDK request, using the
 * message and channel held by the base Proxy; a small factory class sits beside it. Every method
 * keeps the same order: InitializeRequestMessage with service and method names, one Write per
 * input, FinalizeMessage, Dispatch, one Read for Result and each out value, then Clear. Names
 * given to Write and Read must match the server's parameter names, and strings travel as ANSI
 * strings. All methods share the one __Message, so calls on the same instance share it from
 * initialization until Clear.
 */
using System;
using RemObjects.SDK;


namespace MinoLix.Rem.CommonModel
{
  /// <summary>
  /// RemObjects SDK Proxy class for interface "ICommonModelRem".
  /// </summary>
  public class CommonModelRem_Proxy : RemObjects.SDK.Proxy, ICommonModelRem, RemObjects.SDK.IROService
  {
    /// <summary>
    /// Create proxy 
    /// </summary>
    public CommonModelRem_Proxy(IMessage aMessage, IClientChannel aClientChannel) 
      : base(aMessage, aClientChannel) 
    { }

    /// <summary>
    /// Create proxy using a specific interface-name.
    /// </summary>
    /// <param name="aOverrideInterfaceName">
    /// Interface-name for use in messages
    /// </param>
    public CommonModelRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
    { }

    /// <summary>
    /// Builds on a remote service object instead of a separate message and channel; the
    /// CoCommonModelRem factory uses this form.
    /// </summary>
    public CommonModelRem_Proxy(IRemoteService aRemoteService) 
      : base(aRemoteService) 
    { }

    /// <summary>
    /// Create proxy using a specific interface-name.
    /// </summary>
    /// <param name="aOverrideInterfaceName">
    /// Interface-name for use in messages
    /// </param>
    public CommonModelRem_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName)
      : base(aRemoteService, aOverrideInterfaceName)
    { }



    #region ICommonModelRem Members

    /// <summary>
    /// Returns the fixed interface name. Request setup also passes __GetActiveInterfaceName(),
    /// which the base Proxy supplies.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "CommonModelRem";
    }

    /// <summary>
    /// 根据岗位编码查找对应的职员信息
    /// </summary>
    /// <param name="PostID">岗位编码</param>
    /// <param name="outXml"></param>
    /// <param name="ErrMsg"></param>
    /// <returns></returns>
    public virtual bool GetEmployeeInfoByPostID(string PostID, out string outXml, out string ErrMsg)
    {
      // The service name is a literal in each method rather than a call to __GetInterfaceName, so
      // the two strings are kept in step by hand.
      __Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetEmployeeInfoByPostID");

      // Inputs are written between InitializeRequestMessage and FinalizeMessage, one named entry
      // per parameter.
      __Message.WriteAnsiString("PostID",PostID);

      __Message.FinalizeMessage();
      
      // Dispatch sends the request, and the reply is then read from the same __Message. If
      // Dispatch throws, the reads and Clear are skipped and the exception reaches the caller.
      __ClientChannel.Dispatch(__Message);
  
      
      // Result is read first and the out values after it, each by the name the server gives it.
      // The caller decides what a false Result with ErrMsg means.
      bool __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");

      // Clear empties the message so the next call on this proxy starts from a fresh request.
      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// 根据条件查找职员信息 只有SearchConditionXml模式，排序自动按照照合同主页面业务员排序规则对结果排序
		/// 根据传入条件返回职员帐套表格字段（中文名）
    /// </summary>
    /// <param name="SearchConditionXml">按视图查找结构搜索条件XML</param>
    /// <param name="OrderConditionXml">直接对数据集排序条件XML</param>
    /// <param name="outXml"></param>
    /// <param name="viewName"></param>
    /// <param name="ErrMsg"></param>
    /// <returns></returns>
    public virtual bool GetEmployeeInfoByXML(string SearchConditionXml, string OrderConditionXml, out string outXml, out string viewName, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetEmployeeInfoByXML");

      // Both condition XML strings are sent as they are; the proxy neither checks nor parses them.
      __Message.WriteAnsiString("SearchConditionXml",SearchConditionXml);

      __Message.WriteAnsiString("OrderConditionXml",OrderConditionXml);

      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
  
      
      bool __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      // This call has a third output, viewName, which is read between outXml and ErrMsg by its
      // name.
      viewName = __Message.ReadAnsiString("viewName");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");

      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// 获取数据集XML（字段相同，但无数据）
    /// </summary>
    /// <param name="viewName"></param>
    /// <param name="outXml"></param>
    /// <param name="ErrMsg"></param>
    /// <returns></returns>
    public virtual bool NullDataSet(string viewName, out string outXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "NullDataSet");

      __Message.WriteAnsiString("viewName",viewName);

      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
  
      
      bool __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");

      __Message.Clear();
      return __Result;
    }

    /// <summary>
    /// 获取当前帐户下的所有有效职员的帐套信息
    /// </summary>
    /// <param name="outXml"></param>
    /// <param name="ErrMsg"></param>
    /// <returns></returns>
    public virtual bool GetAllEmployeeInfo(out string outXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetAllEmployeeInfo");

      // No inputs are written, so the request carries only the method name; GetDSFromDepartment
      // below does the same.
      __Message.FinalizeMessage();
      
      __ClientChannel.Dispatch(__Message);
  
      
      bool __Result = __Message.ReadBoolean("Result");
      outXml = __Message.ReadAnsiString("outXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");

      __Message.Clear();
      return __Result;
    }


		/// <summary>
		/// 根据视图名称获取帐套表格定义字段列信息
		/// </summary>
		/// <param name="ViewName"></param> 
		/// <returns></returns>
		public virtual bool GetDSFromBVFC(string ViewName, out string outXml, out string ErrMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetDSFromBVFC");

			__Message.WriteAnsiString("ViewName", ViewName);

			__Message.FinalizeMessage();

			__ClientChannel.Dispatch(__Message);


			bool __Result = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			ErrMsg = __Message.ReadAnsiString("ErrMsg");

			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 获取帐套表格职员的部門情況
		/// </summary>
		/// <returns></returns>
		public virtual bool GetDSFromDepartment(out string outXml, out string errorInfo)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetDSFromDepartment");

			__Message.FinalizeMessage();

			__ClientChannel.Dispatch(__Message);


			bool __Result = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			// The error output here is read under the name errorInfo, not ErrMsg, and must match
			// what this server method writes.
			errorInfo = __Message.ReadAnsiString("errorInfo");

			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 将XML条件保存到数据库 返回条件GUID
		/// </summary>
		/// <param name="xmlCondition"></param>
		/// <param name="GUID"></param>
		/// <param name="errorInfo"></param>
		/// <returns></returns>
		public virtual bool SaveXmlConditionToDB(string xmlCondition, out string GUID, out string errorInfo)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "SaveXmlConditionToDB");

			__Message.WriteAnsiString("xmlCondition", xmlCondition);

			__Message.FinalizeMessage();

			__ClientChannel.Dispatch(__Message);


			bool __Result = __Message.ReadBoolean("Result");
			// The saved condition's key comes back as an ANSI string named GUID; GetXmlCondition
			// sends that same string to read the condition back.
			GUID = __Message.ReadAnsiString("GUID");
			errorInfo = __Message.ReadAnsiString("errorInfo");

			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 根据GUID 查询条件xml
		/// </summary>
		/// <param name="GUID"></param>
		/// <param name="xmlCondition"></param>
		/// <param name="errorInfo"></param>
		/// <returns></returns>
		public virtual bool GetXmlCondition(string GUID, out string xmlCondition, out string errorInfo)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetXmlCondition");

			__Message.WriteAnsiString("GUID", GUID);

			__Message.FinalizeMessage();

			__ClientChannel.Dispatch(__Message);


			bool __Result = __Message.ReadBoolean("Result");
			xmlCondition = __Message.ReadAnsiString("xmlCondition");
			errorInfo = __Message.ReadAnsiString("errorInfo");

			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 通过条件查询获取职员信息
		/// </summary>
		/// <param name="xmlCondition"></param>
		/// <param name="outXml"></param>
		/// <param name="errorInfo"></param>
		/// <returns></returns>
		public virtual bool GetDSByXmlCondition(string xmlCondition, out string outXml, out string errorInfo)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetDSByXmlCondition");

			__Message.WriteAnsiString("xmlCondition", xmlCondition);

			__Message.FinalizeMessage();

			__ClientChannel.Dispatch(__Message);


			bool __Result = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			errorInfo = __Message.ReadAnsiString("errorInfo");

			__Message.Clear();
			return __Result;
		}

        public virtual bool GetSysModuleById(int gnid, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "CommonModelRem", __GetActiveInterfaceName(), "GetSysModuleById");

            // Unlike the other methods, the input here is an integer, written with WriteInt32
            // under the name gnid.
            __Message.WriteInt32("gnid", gnid);

            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);


            
            bool __Result =  __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            // The output names here are dataXml and errMsg, lowercase, unlike ErrMsg in the
            // methods above.
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __Result;
        }

  	#endregion
  }

	#region Coclass class and activation
	/// <summary>
	/// Coclass creator class for coclass implementing ICommonModelRem.
	/// This class can be used to create new instances of the class using static methods.
	/// </summary>
	public class CoCommonModelRem
	{
		/// <summary>
		/// The factories return the proxy typed as the interface. Neither accepts an override
		/// interface name, so that form needs a proxy constructor called directly.
		/// </summary>
		public static ICommonModelRem Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new CommonModelRem_Proxy(aMessage, aClientChannel);
		}

		public static ICommonModelRem Create(IRemoteService aRemoteService)
		{
			return new CommonModelRem_Proxy(aRemoteService);
		}
	}
	#endregion Coclass interface
}
