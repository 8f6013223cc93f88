using System;
using System.Web;
using System.ComponentModel;
using System.Diagnostics;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.RecEdition
{
	[Service(Name="RecEdtionRem", InvokerClass=typeof(RecEdtionRem_Invoker), ActivatorClass=typeof(RecEdtionRem_Activator))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
	public class RecEdtionRem : RemObjects.SDK.Server.Service, IRecEdtionRem, RemObjects.SDK.IROService
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private MinoLix.Biz.RecEdition.RecEditionBL RecEdition;

#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public RecEdtionRem() : base()
		{
			///
			/// This call is required by the RemObjects SDK Service Code Generator.
			///
			InitializeComponent();
		}

#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		private void InitializeComponent()
		{
			this.RecEdition = new MinoLix.Biz.RecEdition.RecEditionBL();
		}

#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		protected override void Dispose( bool aDisposing )
		{
			if (aDisposing && components != null) 
            {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}
		
		public virtual bool GetEditionInfo(int GNID, string SourceID, out string outStr, out string ErrMsg)
		{
			return this.RecEdition.GetEditionInfo(GNID, SourceID, out outStr, out ErrMsg);
		}
		
		public virtual bool GetDetailEditionInfoByID(int GNID, string ID, out string outStr, out string ErrMsg)
		{
			return this.RecEdition.GetDetailEditionInfoByID(GNID, ID, out outStr, out ErrMsg);
		}
	} /* RecEdtionRem */
	
#if DEBUG
	#if !WindowsCE
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	#endif
#endif
	public class RecEdtionRem_Invoker : RemObjects.SDK.Server.Invoker
	{
		public RecEdtionRem_Invoker() : base()
		{
		}
		
		public static void Invoke_GetEditionInfo( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 GNID = __Message.ReadInt32("GNID");
			string SourceID = __Message.ReadAnsiString("SourceID");
			Boolean __result = ((IRecEdtionRem)(object)__Instance).GetEditionInfo(GNID, SourceID, out var outStr, out var ErrMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RecEdition", "RecEdtionRem", "GetEditionInfo");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("outStr", outStr);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_GetDetailEditionInfoByID( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 GNID = __Message.ReadInt32("GNID");
			string ID = __Message.ReadAnsiString("ID");
			Boolean __result = ((IRecEdtionRem)(object)__Instance).GetDetailEditionInfoByID(GNID, ID, out var outStr, out var ErrMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RecEdition", "RecEdtionRem", "GetDetailEditionInfoByID");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("outStr", outStr);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
	} /* RecEdtionRem_Invoker */
	
#if DEBUG
	#if !WindowsCE
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	#endif
#endif
	public class RecEdtionRem_Activator : RemObjects.SDK.Server.ServiceActivator
	{
#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public RecEdtionRem_Activator() : base () {}
		
		public override RemObjects.SDK.IROService CreateInstance()
		{
			RemObjects.SDK.IROService __Result = new RecEdtionRem();

			return __Result;
		}

	} /* RecEdtionRem_Activator */
} /* namespace MinoLix.Rem.RecEdition */
