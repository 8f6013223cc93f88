  /*
   * Builds client proxies for many remote services, all of which reach one server through a single
   * binary message object and one TCP client channel. The constructor reads the port, host and an
   * optional timeout from the application settings, and it turns on compression with a size cap of
   * 52,428,800 bytes. Every factory method passes the same two fields to a Co*.Create call and
   * returns the proxy interface it gets back. Nothing is cached, so each factory call returns a
   * new proxy, while the message and channel stay the same for the life of the instance.
   */
  using System;
  using System.Threading;
  
  using RemObjects.SDK;
  
  using ContractMgrService.ROService;
  
  /// <summary>
  /// Instances share no state: each construction reads the configuration again and builds its own
  /// message and channel, so proxies from two instances are built on different objects. The
  /// protected factories can only be called from this class or a class that derives from it.
  /// </summary>
  public class AccessROServer
    {

        /// <summary>
        /// Transport passed to every Create call. It is public and writable, so assigning a new
        /// channel to it changes what later factory calls build their proxies on. Host, port and
        /// timeout are set only in the constructor.
        /// </summary>
        public RemObjects.SDK.IpTcpClientChannel ipTcpChannelStand;
        /// <summary>
        /// Message object shared with the channel in every Create call. Its compression setting and
        /// size cap are set once in the constructor and are not touched again in this class.
        /// </summary>
        public RemObjects.SDK.BinMessage binMessageStand;
        /// <summary>
        /// Builds the message first and the channel second, reading three application settings.
        /// Only the timeout has a fallback. A missing or unparsable port, or unparsable timeout
        /// text, throws out of the constructor, so no instance is produced.
        /// </summary>
        public AccessROServer()
        {
            binMessageStand = new RemObjects.SDK.BinMessage();
            // Compresses the binary payload of every call made through proxies of this instance.
            binMessageStand.UseCompression = true;
            // 50 * 1024 * 1024 = 52,428,800 bytes, which is 50 MiB. This is a constant expression,
            // so raising the first factor to 2048 or more would overflow int and fail at compile
            // time; 2047 still fits.
            binMessageStand.MaxMessageSize = 50 * 1024 * 1024;
            ipTcpChannelStand = new RemObjects.SDK.IpTcpClientChannel();
            // AppSettings returns null for a missing TcpPort key, and Int32.Parse then throws
            // ArgumentNullException. Text such as "8090" gives port 8090, while "port8090" throws
            // FormatException. The value is not checked against the valid port range here.
            ipTcpChannelStand.Port = Int32.Parse(System.Configuration.ConfigurationManager.AppSettings["TcpPort"]);
            // The host is assigned with no null or empty check, so a missing RoServerIP key passes
            // null straight to Hostname.
            ipTcpChannelStand.Hostname = System.Configuration.ConfigurationManager.AppSettings["RoServerIP"];
            // The optional RemObjectTimeout setting is looked up twice: once for the null test and
            // once for parsing. When it is absent the timeout is 120. When it is present its
            // ToString text is parsed, so "300" gives 300 and "5m" throws FormatException from the
            // constructor. Zero or negative numbers are not rejected here.
            ipTcpChannelStand.Timeout = EMWebCommonTool.GetWebconfigKeyObj("RemObjectTimeout") == null ? 120 : int.Parse(EMWebCommonTool.GetWebconfigKeyObj("RemObjectTimeout").ToString());
        }


        /// <summary>
        /// The unqualified CoDataVindicateLoaderService name is resolved through the using
        /// directives. Like every factory here, this calls Create on each call, so a caller that
        /// wants a single proxy must keep the result.
        /// </summary>
        public ContractMgrService.ROService.IDataVindicateLoaderService DVLoaderSer()
        {
            return (CoDataVindicateLoaderService.Create(binMessageStand, ipTcpChannelStand));
        }

        /// <summary>
        /// Builds the same IFunIDQueryService proxy as GetFunIDQueryService, with the same Create
        /// call on the same message and channel.
        /// </summary>
        public ContractMgrService.ROService.Common.IFunIDQueryService CommonService()
        {
            return (ContractMgrService.ROService.Common.CoFunIDQueryService.Create(binMessageStand, ipTcpChannelStand));
        }

        public ContractMgrService.ROService.MainPageServer.IMainPageService MainPageSer()
        {
            return (ContractMgrService.ROService.MainPageServer.CoMainPageService.Create(binMessageStand, ipTcpChannelStand));
        }

        /// <summary>
        /// Returns an IPublicService proxy, the same type GetPublicService builds with a fully
        /// qualified name. Here the unqualified CoPublicService is resolved through the using
        /// directives.
        /// </summary>
        public ContractMgrService.ROService.IPublicService CreateGUID()
        {
            return (CoPublicService.Create(binMessageStand, ipTcpChannelStand));
        }

        public ContractMgrService.ROService.ControlPosServer.IControlPosService ControlPosSer()
        {
            return (ContractMgrService.ROService.ControlPosServer.CoControlPosService.Create(binMessageStand, ipTcpChannelStand));
        }

        /// <summary>
        /// The MinoLix.GeneralService namespace is written in full because only
        /// ContractMgrService.ROService is imported. The same holds for every other namespace
        /// outside it in this class.
        /// </summary>
        public MinoLix.GeneralService.IGeneralService GetGeneralService()
        {
            return (MinoLix.GeneralService.CoGeneralService.Create(binMessageStand, ipTcpChannelStand));
        }

        /// <summary>
        /// Each call creates a new proxy, so calling this inside a loop creates one proxy per pass
        /// unless the caller keeps the first result.
        /// </summary>
        public MinoLix.CreateControls.IMulConditionQueryCtrl MulConditionQuery()
        {
            return (MinoLix.CreateControls.CoMulConditionQueryCtrl.Create(binMessageStand, ipTcpChannelStand));
        }


        /// <summary>
        /// 统计报表
        /// </summary>
        /// <returns></returns>
        public MinoLix.BL.ROService.ReportServer.IReportService GetReportServer()
        {
            // Same proxy type and same Create call as ReportService further down, so the two
            // results are built alike.
            return MinoLix.BL.ROService.ReportServer.CoReportService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// First of six methods in this class that build an IGridAndRelationDataService proxy. All
        /// six call CoGridAndRelationDataService.Create with this instance's message and channel,
        /// so their results are built alike.
        /// </summary>
        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService gridServer()
        {
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        public MinoLix.ContractManager.IUserInfoService UserInfoSer()
        {
            return (MinoLix.ContractManager.CoUserInfoService.Create(binMessageStand, ipTcpChannelStand));
        }

        /// <summary>
        /// Saver counterpart to DVLoaderSer. Both use the one channel of this instance, so loads
        /// and saves made through them reach the same host and port.
        /// </summary>
        public ContractMgrService.ROService.IDataVindicateSaverService SaveUIDataServer()
        {
            return (CoDataVindicateSaverService.Create(binMessageStand, ipTcpChannelStand));
        }

        public ContractMgrService.ROService.ClientUIServer.IClientUIControlsService clientUIControls()
        {
            return ContractMgrService.ROService.ClientUIServer.CoClientUIControlsService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.CheckDataServer.ICheckDataService GetCheckDataServer()
        {
            return ContractMgrService.ROService.CheckDataServer.CoCheckDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// Uses the BusinessCooperation namespace, which is a different namespace from the
        /// BussinessCooperation one that getAssistanceServer uses. The two proxies are therefore of
        /// unrelated types.
        /// </summary>
        public ContractMgrService.ROService.BusinessCooperation.ICooperationService GetCooperationServer()
        {
            return ContractMgrService.ROService.BusinessCooperation.CoCooperationService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// Protected, unlike most factories here, so callers outside this class or its subclasses
        /// cannot reach this proxy.
        /// </summary>
        protected MinoLix.BL.ROService.CiteDataServer.ICiteDataService CiteDataService()
        {
            return MinoLix.BL.ROService.CiteDataServer.CoCiteDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        protected MinoLix.BL.ROService.CommonUseSentenceServer.IComUseSentenceService GetComUseSentenceService()
        {
            return MinoLix.BL.ROService.CommonUseSentenceServer.CoComUseSentenceService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// Second grid-and-relation factory. It performs exactly the call gridServer performs.
        /// </summary>
        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService GetIGridAndRelationDataService()
        {
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        protected MinoLix.BL.ROService.CiteEmployeeServer.ICiteEmployeeService GetCiteEmployeeService()
        {
            return MinoLix.BL.ROService.CiteEmployeeServer.CoCiteEmployeeService.Create(binMessageStand, ipTcpChannelStand);
        }
        protected MinoLix.BL.ROService.RegionServer.IRegionService GetRegionService()
        {
            return MinoLix.BL.ROService.RegionServer.CoRegionService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// Protected version of the public GetBaseData, which builds the same IBasicDataService
        /// proxy for outside callers.
        /// </summary>
        protected ContractMgrService.ROService.SystemTools.IBasicDataService GetBasicDataService()
        {
            return ContractMgrService.ROService.SystemTools.CoBasicDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// AppendFileServer returns the same IFileService type through the same Create call. Calls
        /// from either proxy go through the message whose cap was set to 52,428,800 bytes in the
        /// constructor.
        /// </summary>
        public ContractMgrService.ROService.FileServer.IFileService GetUpLoadFileServer()
        {
            return ContractMgrService.ROService.FileServer.CoFileService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// The BussinessCooperation namespace is distinct from the BusinessCooperation namespace
        /// behind GetCooperationServer, so this returns an unrelated interface type.
        /// </summary>
        public ContractMgrService.ROService.BussinessCooperation.IAssistanceManagerService getAssistanceServer()
        {
            return ContractMgrService.ROService.BussinessCooperation.CoAssistanceManagerService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// Second IFileService factory, identical in effect to GetUpLoadFileServer.
        /// </summary>
        public ContractMgrService.ROService.FileServer.IFileService AppendFileServer()
        {
            return ContractMgrService.ROService.FileServer.CoFileService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 创建服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService gridDataServer()
        {
            // Third grid-and-relation factory, with the same Create call and the same message and
            // channel as gridServer.
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 数据缓存
        /// </summary>
        /// <returns></returns>
        public MinoLix.DataCache.IDataCacheService GetDataCache()
        {
            // This class keeps no cache of its own. It returns a new cache service proxy on every
            // call, and any caching happens behind the remote service.
            return MinoLix.DataCache.CoDataCacheService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 服务器端分组数据统计
        /// </summary>
        /// <returns></returns>
        public MinoLix.GroupSummary.IGroupSummaryService GetGroupSummaryService()
        {
            // The grouped results come back through the shared compressed message, so they are
            // subject to the same size cap as every other call.
            return MinoLix.GroupSummary.CoGroupSummaryService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 动态关联记录
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.RelatedRecordServer.IRelatedRecordService RelatedRecordServer()
        {
            return ContractMgrService.ROService.RelatedRecordServer.CoRelatedRecordService.Create(binMessageStand, ipTcpChannelStand);
        }


        public ContractMgrService.ROService.RemindServer.IReminderService GetRemind()
        {
            return ContractMgrService.ROService.RemindServer.CoReminderService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.MyDeskTopServer.IMyDeskTopService GetDeskTopServer()
        {
            return ContractMgrService.ROService.MyDeskTopServer.CoMyDeskTopService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.HelpServer.IHelpService HelpService()
        {
            return ContractMgrService.ROService.HelpServer.CoHelpService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.SystemTools.IBasicDataService GetBaseData()
        {
            // Public route to the IBasicDataService proxy that the protected GetBasicDataService
            // also builds.
            return ContractMgrService.ROService.SystemTools.CoBasicDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        ///用户和角色管理
        public ContractMgrService.ROService.AdminTools.UserAndRoleService.IUserAndRoleService GetUserAndRoleManager()
        {
            return ContractMgrService.ROService.AdminTools.UserAndRoleService.CoUserAndRoleService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 个性化查询配置服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.SystemTools.IPersonalitySearchConfigRem GetPersonalitySearchConfig()
        {
            return ContractMgrService.ROService.SystemTools.CoPersonalitySearchConfigRem.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 表格数据
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService GetGridAndRelation()
        {
            // Fourth grid-and-relation factory. Its result matches gridServer's.
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 获取摘录
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService GetAcrossCollectRem()
        {
            // Same IAcrossCollectService proxy that GetAcrossCollectService builds.
            return ContractMgrService.ROService.AcrossCollectServer.CoAcrossCollectService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.GoodsUnitConversionServer.IGoodsUnitConversionService GetGoodsUnitChange()
        {
            return ContractMgrService.ROService.GoodsUnitConversionServer.CoGoodsUnitConversionService.Create(binMessageStand, ipTcpChannelStand);
        }

        public EMServiceDEV.GeneralService.ILogManagerRem GetLogManager()
        {
            // Proxy from the EMServiceDEV.GeneralService namespace, written in full. It uses the
            // same message and channel as the ContractMgrService proxies.
            return EMServiceDEV.GeneralService.CoLogManagerRem.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 个性化配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.SystemTools.IIndividualityConfigurationRem GetPersonallyConfigRem()
        {
            return ContractMgrService.ROService.SystemTools.CoIndividualityConfigurationRem.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 密码管理
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.SystemTools.IUserPasswordService GetUserPassword()
        {
            return ContractMgrService.ROService.SystemTools.CoUserPasswordService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 获取表格数据
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService GetGridData()
        {
            // Fifth grid-and-relation factory, again calling CoGridAndRelationDataService.Create
            // with the shared message and channel.
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 导入历史数据
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.ImportDataServer.IImportHistoryDataService GetImportHistoryDataService()
        {
            return ContractMgrService.ROService.ImportDataServer.CoImportHistoryDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 批量操作模块服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.BatchOperServer.IBatchOperateServerService GetBatchOperateSer()
        {
            return ContractMgrService.ROService.BatchOperServer.CoBatchOperateServerService.Create(binMessageStand, ipTcpChannelStand);
        }

        //历史版本管理
        public ContractMgrService.ROService.Logic.Data.HistroyVerManger.IHistroyVerMangerService GetHistoryVerMangerService()
        {
            return ContractMgrService.ROService.Logic.Data.HistroyVerManger.CoHistroyVerMangerService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 功能模块配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer.IConfigModuleService GetConfigModuleService()
        {
            return ContractMgrService.ROService.AdminTools.ConfigModuleAttrServer.CoConfigModuleService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 公用函数
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.IPublicService GetPublicService()
        {
            // Fully qualified counterpart of CreateGUID. Both return an IPublicService proxy from
            // CoPublicService.Create.
            return ContractMgrService.ROService.CoPublicService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 获取汇率
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.SystemTools.ExchangeRate.IExchangeRateService GetExchangeRate()
        {
            // Each exchange rate lookup made through this proxy travels over the host and port
            // read from TcpPort and RoServerIP.
            return ContractMgrService.ROService.SystemTools.ExchangeRate.CoExchangeRateService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 配置个性化 - 设置是否能显示查询与多条件
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer.IMulQueryFieldConfigService GetIMulQueryFieldConfigService()
        {
            return ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer.CoMulQueryFieldConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 公司信息设置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.AdminTools.CompanyInfoServer.ICompanyInfoService GetCompanyInfo()
        {
            return ContractMgrService.ROService.AdminTools.CompanyInfoServer.CoCompanyInfoService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 全局配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.AdminTools.GlobalConfig.IGlobalConfigService GetGlobalConfig()
        {
            return ContractMgrService.ROService.AdminTools.GlobalConfig.CoGlobalConfigService.Create(binMessageStand, ipTcpChannelStand);
        }


        /// <summary>
        /// 按钮标题配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer.IButtonTileConfigService GetButtonTileConfig()
        {
            return ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer.CoButtonTileConfigService.Create(binMessageStand, ipTcpChannelStand);
        }


        /// <summary>
        /// 网格视图标题配置
        /// </summary>
        /// <returns></returns>
        public Your.Namespaces.Goes.Here.IGridColumnCaptionConfigService GetGridColumnCaptionConfigService()
        {
            // The Your.Namespaces.Goes.Here namespace is written in full because it is not
            // imported. Several factories below use this same namespace.
            return Your.Namespaces.Goes.Here.CoGridColumnCaptionConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 功能模块关联配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.SysModuleAssociateConfigServer.ISysModuleAssociateConfigService GetISysModuleAssociateConfigService()
        {
            return ContractMgrService.ROService.SysModuleAssociateConfigServer.CoSysModuleAssociateConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 网格列是否显示设置
        /// </summary>
        /// <returns></returns>
        public Your.Namespaces.Goes.Here.IColumnVisibilityConfigService GetIColumnVisibilityConfigService()
        {
            return Your.Namespaces.Goes.Here.CoColumnVisibilityConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.AdminTools.ReportTemplateManager.IReportTemplateManagerRem GetReportTemplateManager()
        {
            return ContractMgrService.ROService.AdminTools.ReportTemplateManager.CoReportTemplateManagerRem.Create(binMessageStand, ipTcpChannelStand);
        }


        /// <summary>
        /// 报表
        /// </summary>
        /// <returns></returns>
        public MinoLix.BL.ROService.ReportServer.IReportService ReportService()
        {
            // Same IReportService proxy that GetReportServer returns.
            return MinoLix.BL.ROService.ReportServer.CoReportService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.DataRevelationServer.IGridAndRelationDataService GetGridDataServer()
        {
            // Sixth and last grid-and-relation factory. It performs the same Create call as the
            // other five.
            return ContractMgrService.ROService.DataRevelationServer.CoGridAndRelationDataService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 表格控件对象
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.DataVindicateServer.IGroupBoxService groupBoxSer()
        {
            return ContractMgrService.ROService.DataVindicateServer.CoGroupBoxService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 配置自由表格
        /// </summary>
        /// <returns></returns>
        public Your.Namespaces.Goes.Here.ISysFreeGridConfigService GetISysFreeGridConfigService()
        {
            return Your.Namespaces.Goes.Here.CoSysFreeGridConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 获得高级查询服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.BL.ROService.AdvanceSearchServer.IAdvanceSearchService GetAdvSerService()
        {
            return MinoLix.BL.ROService.AdvanceSearchServer.CoAdvanceSearchService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.AcrossCollectServer.IAcrossCollectService GetAcrossCollectService()
        {
            // Same proxy that GetAcrossCollectRem returns, built with the same Create call.
            return ContractMgrService.ROService.AcrossCollectServer.CoAcrossCollectService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 通用查询服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.Common.IFunIDQueryService GetFunIDQueryService()
        {
            // Produces what CommonService produces, through the same CoFunIDQueryService.Create
            // call.
            return ContractMgrService.ROService.Common.CoFunIDQueryService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 供货信息管理
        /// </summary>
        /// <returns></returns>
        public WorkSupplyNameSpace.IWorkSupplyService WorkSupplyService()
        {
            // The WorkSupplyNameSpace proxy shares this instance's channel, so it uses the same
            // timeout as every other proxy here.
            return WorkSupplyNameSpace.CoWorkSupplyService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 主页配置
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.Configuration.MainPageConfigServer.IMainPageConfigService GetIMainPageConfigService()
        {
            return ContractMgrService.ROService.Configuration.MainPageConfigServer.CoMainPageConfigService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 页签配置服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.Logic.Configuration.ITabSheetConfigService GetTabSheetConfig()
        {
            return ContractMgrService.ROService.Logic.Configuration.CoTabSheetConfigService.Create(binMessageStand, ipTcpChannelStand);
        }


        /// <summary>
        /// 提醒服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.Remind.BusinessRemind.IBusinessRemind GetBusinessService()
        {
            return MinoLix.Remind.BusinessRemind.CoBusinessRemind.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 批量转财务服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.BatchBalanceServer.IBatchBalanceService GetBatchBalanceService()
        {
            return ContractMgrService.ROService.BatchBalanceServer.CoBatchBalanceService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿类型模板
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractTemplateService GetTemplateServer()
        {
            // First of eight factories from the MinoLix.FormatDraft namespace. Each one builds a
            // separate proxy over the same message and channel.
            return MinoLix.FormatDraft.CoContractTemplateService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿类型管理模块
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractCategoryService GetCategoryServer()
        {
            return MinoLix.FormatDraft.CoContractCategoryService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿条文服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractItemService GetItemServer()
        {
            // Another FormatDraft proxy. Keeping the result lets one proxy serve several calls
            // instead of creating one per call.
            return MinoLix.FormatDraft.CoContractItemService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿 变量服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractVarService GetVarServer()
        {
            return MinoLix.FormatDraft.CoContractVarService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿根据合同选项选择指定危条文服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IDraftUrlCheckService GetContraftDraftUrl()
        {
            // Returns a FormatDraft proxy of type IDraftUrlCheckService, built over the shared
            // message and channel.
            return MinoLix.FormatDraft.CoDraftUrlCheckService.Create(binMessageStand, ipTcpChannelStand);
        }


        /// <summary>
        /// 条文模板选择条件服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractSelectionStyleService GetSelectionStyleService()
        {
            return MinoLix.FormatDraft.CoContractSelectionStyleService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 条文模板字体样式服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IContractDraftStyleModelService GetDraftStyleModelService()
        {
            return MinoLix.FormatDraft.CoContractDraftStyleModelService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 条文模板条文编号生成规则服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IDraftNumRule GetDraftNumRuleService()
        {
            // IDraftNumRule's Co class is named CoDraftNumRule, without a Service suffix, and
            // takes the same two arguments as the others.
            return MinoLix.FormatDraft.CoDraftNumRule.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 合同草稿表格服务
        /// </summary>
        /// <returns></returns>
        public MinoLix.FormatDraft.IDraftLayOutTableService GetDraftLayOutTableService()
        {
            // Last of the FormatDraft factories, built like the rest.
            return MinoLix.FormatDraft.CoDraftLayOutTableService.Create(binMessageStand, ipTcpChannelStand);
        }


        //流程配置服务端
        public DalleNix.IAssBinaryConfigService GetAssBinaryConfigService()
        {
            // Proxy from the DalleNix namespace, written in full since that namespace is not
            // imported.
            return DalleNix.CoAssBinaryConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
        public MinoLix.ApplyBack.IApplyBackService ApplyBackService()
        {
            return MinoLix.ApplyBack.CoApplyBackService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// Workflow watch proxy from the Your.Namespaces.Goes.Here namespace, built on the shared
        /// message and channel.
        /// </summary>
        public Your.Namespaces.Goes.Here.IWorkFlowWatch WorkFlowWatchService()
        {
            return Your.Namespaces.Goes.Here.CoWorkFlowWatch.Create(binMessageStand, ipTcpChannelStand);
        }
        public Your.Namespaces.Goes.Here.IImportTemplateService ImportTemplateService()
        {
            return Your.Namespaces.Goes.Here.CoImportTemplateService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 配置模块默认带出字段服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.FunModuleDefaultFieldConfigService.IFunModuleDefaultFieldConfigService GetFunModuleDefaultFieldConfig()
        {
            // The interface and Co class are nested in a namespace of the same name, so the full
            // path repeats FunModuleDefaultFieldConfigService.
            return ContractMgrService.ROService.FunModuleDefaultFieldConfigService.CoFunModuleDefaultFieldConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 配置模块默认高级查询带出字段服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.FunModuleMulSearchDefField.IFunModuleMulSearchDefFieldService GetFunModuleMulSearchDefFieldService()
        {
            return ContractMgrService.ROService.FunModuleMulSearchDefField.CoFunModuleMulSearchDefFieldService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 实时获取数据服务
        /// </summary>
        /// <returns></returns>
        public Your.Namespaces.Goes.Here.IDataStatService GetDataStatData()
        {
            // Each call to this method creates a new data statistics proxy, so a caller that polls
            // can keep one proxy instead of calling this every time.
            return Your.Namespaces.Goes.Here.CoDataStatService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// 配置默认查询字段
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.PersonalityConfigServer.IPersonalityConfigService GetPersonalityConfig()
        {
            return ContractMgrService.ROService.PersonalityConfigServer.CoPersonalityConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.EvaluationPaperService.IEvaluationPaperService GetEvaluationPaperService()
        {
            return ContractMgrService.ROService.EvaluationPaperService.CoEvaluationPaperService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.GanttService.IGanttService GetGanttService()
        {
            return ContractMgrService.ROService.GanttService.CoGanttService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.ProjectTreeService.IProjectTreeService GetProjectTreeService()
        {
            return ContractMgrService.ROService.ProjectTreeService.CoProjectTreeService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// Flex report proxy. Its results pass through the same compressed message and size cap as
        /// all other calls.
        /// </summary>
        public ContractMgrService.ROService.FlexReportService.IFlexReportService GetFlexReportService()
        {
            return ContractMgrService.ROService.FlexReportService.CoFlexReportService.Create(binMessageStand, ipTcpChannelStand);
        }
        public Your.Namespaces.Goes.Here.IGetDataService GetFalshChartDataService()
        {
            return Your.Namespaces.Goes.Here.CoGetDataService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// Proxy from the EMShortcutFunAndAddConfig namespace, written in full because it is not
        /// imported.
        /// </summary>
        public EMShortcutFunAndAddConfig.IEMShortcutFunAndAddConfigServerService GetShortcutFunAndAddConfigServer()
        {
            return EMShortcutFunAndAddConfig.CoEMShortcutFunAndAddConfigServerService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 报表转 流程中的 报表转换服务
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.BrasaVelService.IBrasaVelService GetBrasaVelService()
        {
            return ContractMgrService.ROService.BrasaVelService.CoBrasaVelService.Create(binMessageStand, ipTcpChannelStand);
        }

        public ContractMgrService.ROService.PreWarningFieldConfigService.IPreWarningFieldConfigService GetPreWarningFieldConfigService()
        {

            return ContractMgrService.ROService.PreWarningFieldConfigService.CoPreWarningFieldConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
        /// <summary>
        /// ICalculateField's Co class is named CoCalculateField and is created with the same two
        /// shared objects.
        /// </summary>
        public Your.Namespaces.Goes.Here.ICalculateField GetCalculateService()
        {
            return Your.Namespaces.Goes.Here.CoCalculateField.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// 质疑 数据导入
        /// </summary>
        /// <returns></returns>
        public ContractMgrService.ROService.ImportModMapDataService.IImportModMapDataService GetImportModMapDataService()
        {
            return ContractMgrService.ROService.ImportModMapDataService.CoImportModMapDataService.Create(binMessageStand, ipTcpChannelStand);
        }
        public ContractMgrService.ROService.EMBudgetService.IEMBudgetService GetEMBudgetService()
        {
            return ContractMgrService.ROService.EMBudgetService.CoEMBudgetService.Create(binMessageStand, ipTcpChannelStand);
        }

        /// <summary>
        /// Last factory. Like every method above, it calls Create with binMessageStand and
        /// ipTcpChannelStand as they stand at the time of the call.
        /// </summary>
        public ContractMgrService.ROService.EMSysRunServer.IEMSysRunServer GetEMSysRunServer()
        {
            return ContractMgrService.ROService.EMSysRunServer.CoEMSysRunServer.Create(binMessageStand, ipTcpChannelStand);
        }
    }
