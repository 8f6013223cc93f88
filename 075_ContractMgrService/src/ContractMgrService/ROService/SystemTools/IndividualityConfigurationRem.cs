/*
 * Exposes per-user personal configuration as a RemObjects SDK service; the Service attribute names
 * its invoker and activator classes. The constructor calls InitializeComponent, which builds one
 * IndividualityConfig per instance, and the three service methods pass their arguments straight to
 * it. Reading goes to GetConfig, changing existing settings goes to UpdateConfig, and adding new
 * ones goes to SaveConfig. Results and error text come back unchanged through the bool return and
 * out parameters.
 */
using System.ComponentModel; 
using MinoLix.Util;   
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.SystemTools 
{  
	/// <summary>
	/// 个性化配置服务
	/// </summary>
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory() ] 
	[Service(Name="IndividualityConfigurationRem", InvokerClass=typeof(IndividualityConfigurationRem_Invoker), ActivatorClass=typeof(IndividualityConfigurationRem_Activator))]
	public class IndividualityConfigurationRem : Service,IIndividualityConfigurationRem
	{
		/// <summary>
		/// This is disposed only when Dispose runs with aDisposing true and the field is not null.
		/// </summary>
		private Container components;
		/// <summary>
		/// InitializeComponent creates this object, and every service method calls through it, so
		/// the constructor must have run InitializeComponent before any call.
		/// </summary>
		private IndividualityConfig personallyConfig;
    
		/// <summary>
		/// 初始化 IndividualityConfigurationRem 类的新实例。
		/// </summary> 
		public IndividualityConfigurationRem() 
		{
			// 该调用是 Rem 设计器所必需的。 
			InitializeComponent();
		} 
    
		/// <summary> 
		/// 清理所有正在使用的资源。 
		/// </summary> 
		/// <param name="aDisposing">如果应释放托管资源，为 true；否则为 false。</param> 
		protected override void Dispose( bool aDisposing ) 
		{ 
			// Components are released only on an explicit dispose (aDisposing true). The base
			// Dispose runs in every case, after that check.
			if( aDisposing && components != null ) 
			{ 
				components.Dispose(); 
			} 
			base.Dispose( aDisposing ); 
		} 
    
		#region ROService 设计器生成的代码 
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。 
		/// </summary> 
		private void InitializeComponent() 
		{ 
			personallyConfig = new IndividualityConfig();
		} 
		#endregion
     
		/// <summary>
		/// The user's settings come back as XML in outXml; the success flag and errMsg are whatever
		/// GetConfig reports.
		/// </summary>
		public virtual bool GetIndividualityConfiguration( string userId, out string outXml, out string errMsg)
        {
            return personallyConfig.GetConfig(userId, out outXml, out errMsg);
        }

        /// <summary>
        /// Arguments pass to UpdateConfig in the same order. Page size, remind period, language and
        /// grid edit mode stay strings here and are not checked.
        /// </summary>
        public virtual bool UpdateIndividualityConfiguration( string userId, 
                                                              string defaultSearchPageSize, 
                                                              string defaultWorkRemindPeriod,
                                                              string defaultLanguage,
                                                              bool DisplaySaveAndAdd,
                                                              bool DisplaySaveAndClose,
                                                              bool DefaultAssociatePanelOpen,
                                                              bool DefaultSearchTreePanelOpen,
                                                              string DetailGridEditMode,
                                                              out string errMsg)
        {
            return personallyConfig.UpdateConfig(userId, defaultSearchPageSize, 
                                                 defaultWorkRemindPeriod,defaultLanguage,
                                                 DisplaySaveAndAdd,
                                                 DisplaySaveAndClose,
                                                 DefaultAssociatePanelOpen,
                                                 DefaultSearchTreePanelOpen,
                                                 DetailGridEditMode,
                                                 out errMsg);
        }
        /// <summary>
        /// This has the same parameter list as the update method but is routed to SaveConfig, so
        /// callers choose between adding and changing a user's settings.
        /// </summary>
        public virtual bool InsertIndividualityConfiguration(string userId,
                                                              string defaultSearchPageSize,
                                                              string defaultWorkRemindPeriod,
                                                              string defaultLanguage,
                                                              bool DisplaySaveAndAdd,
                                                              bool DisplaySaveAndClose,
                                                              bool DefaultAssociatePanelOpen,
                                                              bool DefaultSearchTreePanelOpen,
                                                              string DetailGridEditMode,
                                                              out string errMsg)
        {
            return personallyConfig.SaveConfig(userId, defaultSearchPageSize, 
                                               defaultWorkRemindPeriod, defaultLanguage,
                                               DisplaySaveAndAdd,
                                               DisplaySaveAndClose,
                                               DefaultAssociatePanelOpen,
                                               DefaultSearchTreePanelOpen,
                                               DetailGridEditMode,
                                               out errMsg);
        }
    } 
} 
