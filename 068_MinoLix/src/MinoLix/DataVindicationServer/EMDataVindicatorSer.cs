/*
 * Exposes a flat set of service methods for editing module records from the web UI: building form
 * controls and loading data, locking and unlocking records, saving, contract money totals, balance
 * checks, templates and relation configuration. Almost every method passes its arguments to a
 * collaborator and returns that collaborator's bool, string and out values unchanged. The
 * collaborator is reached through an accessor such as DVLoaderSer(), SaveUIDataServer(),
 * clientUIControls() or GetCooperationServer(), or is a newly created DAL or validator. SaveData
 * has a flow of its own: it maps the open type to a database operation, saves the master and
 * detail XML, and runs the save-extension event with the parsed data sets. It then folds the
 * outcome into a string of the form key$message. Several wrappers drop the collaborator's error
 * text and return only the value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.DataVindicator.DAL;
using ModuleDataEventExtend;
using MinoLix.Util.Xml;
using ContractMgrService.ROService;
using System.Web;
using System.Xml;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.Util;
using System.Web.UI.WebControls;
using DevExpress.XtraPivotGrid;
using System.ServiceModel;
using System.ServiceModel.Configuration;

using ContractMgrService.ROService.DataVindicateServer.ContractBalanceValidateServer;


namespace MinoLix.DataVindicationServer
{
    /// <summary>
    /// The class holds no fields. Each call reaches its collaborator through an accessor at the
    /// time of the call, so no state is kept here between requests. Every method carries
    /// MethodImplOptions.NoInlining, which keeps it as a separate frame for the JIT.
    /// </summary>
    public class EMDataVindicatorSer : global::AccessROServer
    {
        #region 构造函数

        /// <summary>
        /// This constructor does no setup of its own, since the class has no fields to initialize.
        /// </summary>
        public EMDataVindicatorSer()
        {
        }

        #region 从字段取值函数

        /// <summary>
        /// 根据实体编号返回符号单据号码的字符串，如果单据号没有，则返回单据代码+“名称”和单据状态值
        /// </summary>
        /// <param name="iFunCode">实体编号</param>
        /// <param name="strKeyFieldVal">意义在变动的字符串</param>
        /// <returns>满足单据号的字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDataSumNum(int iFunCode, string strKeyFieldVal)
        {
            // The loader's error text is captured only to satisfy the out parameter and is then
            // dropped. The caller receives only whatever strSumValue the loader left, with no
            // success flag.
            string errorInfo;
            string strSumValue;
            DVLoaderSer().GetSumNote(iFunCode, strKeyFieldVal, out strSumValue, out errorInfo);
            return strSumValue;
        }
        #endregion
        /// <summary>
        /// 返回用户所属的部门信息字符串
        /// </summary>
        /// <param name="UserCode">当前用户的代码</param>
        /// <returns>带有部门信息的字符串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetDeptMsg(string UserCode)
        {
            // As in GetDataSumNum, the loader's error text is dropped, and the caller receives
            // only the department string.
            string strDeptMsg;
            string errInfo;
            DVLoaderSer().GetDeptInfo(UserCode, out strDeptMsg, out errInfo);
            return strDeptMsg;
        }

        /// <summary>
        /// 锁定数据
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="strKeyFieldVal">关键字符串值</param>
        /// <param name="AppID">应用标识</param>
        /// <param name="UserCode">用户代码</param>
        /// <param name="strErrMsg">锁定返回消息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddLockData(int iFunCode, string KeyFieldVal, string AppID, string UserCode, out string strErrMsg)
        {
            // Locking goes through a new EMDataVindicatorHelperDAL, while DeleteLockData releases
            // through DVLoaderSer().UnLockData. Both take the module number, key value and user
            // code; only the lock call also takes AppID. The bool and strErrMsg come straight from
            // the DAL.
            return new EMDataVindicatorHelperDAL().LockData(iFunCode, KeyFieldVal, AppID, UserCode, out strErrMsg);

        }

        /// <summary>
        /// 检查是否为已修改数据
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="strUserCode">用户代码</param>
        /// <param name="strKeyFieldValue">关键值</param>
        /// <param name="strMode">编辑还是审批的标识</param>
        /// <param name="sErrMsg">输出的错误信息</param>
        /// <returns>不是已修改数据时返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckDataModification(int iFunCode, string strUserCode, string language, string strKeyFieldValue, string strMode, out string sErrMsg)
        {
            // Adds the WorkFlowMode value read from web configuration, converted with ToString, as
            // an extra argument beside strMode. The check service therefore sees both the
            // edit-or-approve mode and the configured workflow mode. With identical inputs, the
            // outcome can still differ between configurations.
            return GetCheckDataServer().IsCheckDataModification(iFunCode, strUserCode, language, strKeyFieldValue, strMode, EMWebCommonTool.GetWebconfigKeyObj("WorkFlowMode").ToString(), out sErrMsg);

        }

        /// <summary>
        /// Asks the same check service used by CheckDataModification whether the user may change
        /// the record, without a mode or workflow setting. The bool and errMsg come straight from
        /// that service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg)
        {
            return GetCheckDataServer().CanModifyData(funId, userId, language, keyFieldVal, out errMsg);
        }

        /// <summary>
        /// 创建表单控件
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="postId">来源(-1:没有来源)</param>
        /// <param name="strLanguage">用户选择的语言</param>
        /// <param name="strMSIE">IE浏览器版本</param>
        /// <param name="strDataXml">数据集Xml</param>
        /// <param name="controlFlag">是否为只读状态(false:只读)</param>
        /// <param name="strMasterControlXml">返回的UI控件Xml字符串</param>
        /// <param name="strErrMsg">错误返回信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateFormControls(int iFunCode, string postId, string strLanguage, string strMSIE, string strDataXml, bool controlFlag, out string strMasterControlXml, out string strErrMsg)
        {
            // Builds the main form. CreateDetailFormControls makes the same call with the create
            // type "Detail" instead of "Main", so the two methods differ only in that literal.
            return clientUIControls().CreateFormControls(iFunCode, postId, strLanguage, strMSIE, "Main", strDataXml, controlFlag, out strMasterControlXml, out strErrMsg);
        }

        /// <summary>
        /// 创建表单控件
        /// </summary>
        /// <param name="emgnid">功能模块编号</param>
        /// <param name="postId">来源(-1:没有来源)</param>
        /// <param name="openType">打开类型</param>
        /// <param name="language">用户选择语言</param>
        /// <param name="ieVersion">当前IE版本</param>
        /// <param name="createType">创建方式（“Main”：主显新增模式）</param>
        /// <param name="dataVindicateXml">数据Xml串</param>
        /// <param name="controlFlag">是否为只读状态(false:只读)</param>
        /// <param name="strMasterControlXml">返回的UI控件Xml字符串</param>
        /// <param name="errMsg">错误返回信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateFormControlXml(int emgnid, string postId, string openType, string language, string ieVersion, string createType, string dataVindicateXml, bool controlFlag, out string strMasterControlXml, out string errMsg)
        {
            // Unlike CreateFormControls, this goes through the Xml variant of the control builder,
            // which also receives the open type. The builder's bool, control XML and error text
            // are returned unchanged.
            return clientUIControls().CreateFormControlXml(emgnid, postId, openType, language, ieVersion, "Main", dataVindicateXml, controlFlag, out strMasterControlXml, out errMsg);
        }


        /// <summary>
        /// 创建详细信息表单控件
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="postId">来源(-1:没有来源)</param>
        /// <param name="strLanguage">用户选择的语言</param>
        /// <param name="strMSIE">IE浏览器版本</param>
        /// <param name="strDataXml">数据集Xml</param>
        /// <param name="controlFlag">是否为只读状态(false:只读)</param>
        /// <param name="strMasterControlXml">返回的UI控件Xml字符串</param>
        /// <param name="strErrMsg">错误返回信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CreateDetailFormControls(int iFunCode, string postId, string strLanguage, string strMSIE, string strDataXml, bool controlFlag, out string strMasterControlXml, out string strErrMsg)
        {
            // Only the create type "Detail" separates this from CreateFormControls. The control
            // flag keeps the same meaning, where false means read-only.
            return clientUIControls().CreateFormControls(iFunCode, postId, strLanguage, strMSIE, "Detail", strDataXml, controlFlag, out strMasterControlXml, out strErrMsg);

        }

        /// <summary>
        /// 获取控件的位置信息
        /// </summary>
        /// <param name="FunCode">        功能模块编号</param>
        /// <param name="strControlPosXml">控件的位置信息DataSet.GetXml()</param>
        /// <param name="sErrMessage">错误信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetControlPos(int FunCode, out string strControlPosXml, out string sErrMessage)
        {
            // Control positions come back from the UI control service as DataSet XML, together
            // with its bool and error text, with no processing here.
            return clientUIControls().GetControlsPos(FunCode, out strControlPosXml, out sErrMessage);
        }

        /// <summary>
        /// 获取标签页的标题
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="stype">预制控制方式</param>
        /// <param name="strLanguage">当前选择的语言，如en-US\zh-CN</param>
        /// <returns>返回标签页标题集合，如：基本信息,详细信息：,连接信息,客户端</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTabSheetList(int iFunCode, string stype, string strLanguage)
        {
            // This overload makes the same loader call as the bool overload but returns only the
            // caption text. It drops both the success flag and the error text, so a failure shows
            // only through what the text contains.
            string TabSheet = "";
            string errorInfo;

            DVLoaderSer().GetTableSheetCaption(iFunCode, strLanguage, out TabSheet, out errorInfo);
            return TabSheet;
        }

        /// <summary>
        /// 获取标签页的标题
        /// </summary>
        /// <param name="iFunCode">功能模块编号</param>
        /// <param name="stype">新增Add，更新Edit，审核Check</param>
        /// <param name="strLanguage">当前选择的语言，如en-US\zh-CN</param>
        /// <returns>返回标签页标题的Xml串</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetTabSheetList(int iFunCode, string stype, string strLanguage, out string strDataXml, out string strErrMsg)
        {
            // This is the same loader call as the string overload, but it keeps the success flag
            // and error text for the caller.
            return DVLoaderSer().GetTableSheetCaption(iFunCode, strLanguage, out strDataXml, out strErrMsg);
        }
        /// <summary>
        /// 修改合同结清标志
        /// </summary>
        /// <param name="strCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EditHTJieQingBiaoZhi(string strCode, out string errMsg)
        {
            // The settle flag for the contract identified by strCode is changed by the save
            // service. Its result and errMsg are returned as they are.
            return SaveUIDataServer().ModifySettleFlag(strCode, out errMsg);
        }

        /// <summary>
        /// 删除锁定的数据
        /// </summary>
        /// <param name="strFunCode">功能模块编号</param>
        /// <param name="strKeyFieldValue">主表关键字字段的值</param>
        /// <param name="strUserCode">当前用户的代码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteLockData(string strFunCode, string strKeyFieldValue, string strUserCode)
        {
            string errorInfo = "";
            // int.Parse throws FormatException for a non-numeric strFunCode and
            // ArgumentNullException for null, before any unlock is tried. The loader's unlock
            // error is written to errorInfo and then discarded, so this void method gives no sign
            // of failure.
            DVLoaderSer().UnLockData(int.Parse(strFunCode), strKeyFieldValue, strUserCode, out errorInfo);
        }

        /// <summary>
        /// 记录关闭页面日志
        /// </summary>
        /// <param name="fromGUID"></param>
        /// <param name="userId"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClosePageLog(string fromGUID, string userId)
        {
            // Writes the page-close entry for fromGUID and the user through the general service.
            // OpenPageLog writes the opening entry and takes the same GUID.
            GetGeneralService().WriteLoginOffFormToDatabase(fromGUID, userId);
        }
        /// <summary>
        /// 记录打开页面日志
        /// </summary>
        /// <param name="fromGUID"></param>
        /// <param name="PageName"></param>
        /// <param name="userId"></param>
        /// <param name="clientIP"></param>
        /// <param name="clientName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenPageLog(string fromGUID, string PageName, string userId, string clientIP, string clientName)
        {
            // The page-open entry also records the page name and the client IP and name.
            // ClosePageLog later receives only the GUID and the user.
            GetGeneralService().WriteLoginInFormToDatabase(fromGUID, PageName, userId, clientIP, clientName);
        }
        /// <summary>
        /// 保存数据集的数据
        /// </summary>
        /// <param name="strLanguage">语言(EN-US)</param>
        /// <param name="strUserCode">用户代码(当前系统登陆用户的代码)</param>
        /// <param name="iFunCode">要操作的实体编号（如合同档案的编号为5）</param>
        /// <param name="MasterTabName">当用同步保存时的主表名</param>
        /// <param name="strKeyField">主表的关键字字段</param>
        /// <param name="strKeyFieldVal">主表关键字段的值</param>
        /// <param name="strMaterDataXml">Web界面传上来的主表数据</param>
        /// <param name="strDetailDataXml">Web界面传上来的明细界面数据(DSComm.GetXml()格式(DataSetName="MainTabDataSource"))</param>
        /// <param name="strOpenType">数据的关键字段的值 'Add'为新增,'WFEdit'和'Edit'为修改,'Delete'为删除,'Supply:数据追送.用于算回款率时,归类为修改数据;新增数据时,归类为新增'</param>
        /// <returns>保存后生成的关键字段值$返回信息</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SaveData(string strLanguage, string strUserCode, int iFunCode, string MasterTabName, string strKeyField
            , string strKeyFieldVal, string strMaterDataXml, string strDetailDataXml, string strOpenType)
        {
            // Both values feed the result string key$message. strNewKeyFieldVal is overwritten by
            // the save call's out value.
            string saveInfo = "";
            string strNewKeyFieldVal = "";
            // otAdd is the fallback operation. A strOpenType that matches no case leaves otAdd in
            // place, with an empty success message and an empty extension operation type.
            ContractMgrService.ROService.EMDependDataBaseOperType opertype = ContractMgrService.ROService.EMDependDataBaseOperType.otAdd;

            try
            {
                //操作触发数据扩展配置类型
                string operaType = "";
                // Maps the UI open type to three things: a database operation, a success message
                // and the operation type given to extensions. For example, "Supply" becomes
                // otModify with the update message and operaType "Update", and "RelationAdd" is
                // saved exactly like "Add".
                switch (strOpenType)
                {
                    case "Add":
                    case "RelationAdd":
                        opertype = ContractMgrService.ROService.EMDependDataBaseOperType.otAdd;
                        saveInfo = "保存成功！";
                        operaType = "Add";
                        break;
                    case "WFEdit":
                    case "Edit":
                    case "Supply":
                        opertype = ContractMgrService.ROService.EMDependDataBaseOperType.otModify;
                        saveInfo = "修改成功！";
                        operaType = "Update";
                        break;
                    case "Delete":
                        opertype = ContractMgrService.ROService.EMDependDataBaseOperType.otDel;
                        saveInfo = "删除成功！";
                        operaType = "Delete";
                        break;
                    default: break;
                }
                string errInfo = "";

                // One call saves the master and detail XML together with history data and returns
                // the key value produced by the save. For an add, this is the new key the caller
                // finds before the dollar sign.
                bool flag = SaveUIDataServer().UpdateDataAccordToXMLAndSaveHistoryData(strLanguage, strUserCode, iFunCode, strKeyFieldVal, strMaterDataXml, strDetailDataXml, opertype, out strNewKeyFieldVal,out errInfo);

                // A failed save is turned into an exception. The outer catch then builds the
                // key$error string, and the extension event is skipped.
                if (!flag)
                    throw new Exception(errInfo);
                
                //执行保存数据扩展事件
                try
                {
                    //添加保存操作类型
                    ExtendConfigParameter extendParam = new ExtendConfigParameter();

                    // Extensions receive the module number and the mapped operation type (Add,
                    // Update or Delete), not the raw UI open type such as WFEdit or Supply.
                    extendParam.FuncID = iFunCode;
                    extendParam.OperaType = operaType;

                    //主表数据源
                    extendParam.MainDataSource = DSXmlConvertor.GetDSFromXml(strMaterDataXml);
                    //明细数据源
                    XmlDocument XmlDetail = XmlOperator.Load(strDetailDataXml);//将xml文件加载到XmlDocument
                    // The detail XML is expected to be a declaration followed by one root element
                    // whose children are the detail tables, so ChildNodes[1] is that root. With
                    // fewer than two top-level nodes, for example XML without a declaration, the
                    // count stays 0 and no detail data sets are passed.
                    int nChildCount = 0;
                    if (XmlDetail.ChildNodes.Count > 1)
                    {
                        nChildCount = XmlDetail.ChildNodes[1].ChildNodes.Count;//XmlDetail.ChildNodes[0]为xml声明"<?xml?>"
                    }

                    // The two lists stay index-aligned: entry i of each comes from the same child
                    // element. For a root holding elements A and B, the lists become the DataSets
                    // of A and B and the names "A" and "B".
                    List<DataSet> detailDataSourceList = new List<DataSet>();
                    List<string> detailDataSourceTabName = new List<string>();
                    for (int i = 0; i < nChildCount; i++)
                    {
                        detailDataSourceList.Add(DSXmlConvertor.GetDSFromXml(XmlDetail.ChildNodes[1].ChildNodes[i].OuterXml));
                        detailDataSourceTabName.Add(XmlDetail.ChildNodes[1].ChildNodes[i].Name);
                    }

                    extendParam.DetailDataSourceList = detailDataSourceList;
                    extendParam.DetailDataSourceTabName = detailDataSourceTabName;

                    // A new factory runs the save-button extensions for the module. Any exception
                    // from building the parameters or from the extensions is logged and swallowed.
                    // The save is then still reported with the mapped success message.
                    ExecEventExtendFactory eventExtendFactory = new ExecEventExtendFactory();

                    eventExtendFactory.ExecSaveButtonExtendEvent(extendParam);

                }
                catch (Exception exce)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error("执行数据扩展事件出错！");
                    NLog.LogManager.GetCurrentClassLogger().Error(exce);
                }
            }


            catch (Exception ex)
            {
                // Failures return the same key$text shape as success: the key value held at that
                // point, a dollar sign and the exception message. Only the text after the dollar
                // sign tells the two outcomes apart.
                return strNewKeyFieldVal + "$" + ex.Message;

            }

            // As a success example, an add that yields key 123 returns 123, a dollar sign and the
            // add success message.
            return strNewKeyFieldVal + "$" + saveInfo;
        }

        /// <summary>
        /// 刷新扩展数据
        /// </summary>
        /// <param name="iFunCode">实体功能模块编号</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <param name="ErrorInfo">错误信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RefurbishExpandData(int iFunCode, string strKeyFieldVal, out string ErrorInfo)
        {
            // Expanded data for one record is refreshed by the save service's RefreshExpandData.
            // Its result and ErrorInfo are returned unchanged.
            return SaveUIDataServer().RefreshExpandData(iFunCode, strKeyFieldVal, out ErrorInfo);
        }

        /// <summary>
        /// 获取合同的合同款项合计和安排款项合计的值
        /// </summary>
        /// <param name="strHTCode">合同代码</param>
        /// <param name="strHTMoney">合同款项合计</param>
        /// <param name="strHTAPMoney">安排款项合计</param>
        /// <param name="strErrMsg">错误的信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetCurrentContractMoenyAndArrangeHTMoney(string strHTCode, out string strHTMoney, out string strHTAPMoney, out string strErrMsg)
        {
            bool b = false;
            string strMoney;
            // The loader returns both totals in one comma-separated string, contract total first
            // and arranged total second. For example, "1000,400" gives strHTMoney "1000" and
            // strHTAPMoney "400". Any parts after the second are ignored.
            b = DVLoaderSer().GetContractAndArrangeMoney(strHTCode, out strMoney, out strErrMsg);
            // The string must contain at least one comma. With fewer than two parts, or when the
            // loader fails, both totals are returned empty and the result is false.
            string[] strArry = (strMoney ?? "").Split(',');
            // On this path, strErrMsg keeps whatever the loader set. That can be empty when the
            // loader succeeded but the string had too few parts.
            if (!b || strArry.Length < 2)
            {
                strHTMoney = "";
                strHTAPMoney = "";
                return false;
            }
            strHTMoney = strArry[0];
            strHTAPMoney = strArry[1];
            return b;

        }

        /// <summary>
        /// 获取合同的合同款项合计，安排款项合计，结算款项合计，总计
        /// </summary>
        /// <param name="strHTCode">合同代码</param>
        /// <param name="strHTApCode">安排款代码</param>
        /// <param name="strHTMoney">合同款项合计</param>
        /// <param name="strHTApMoney">安排款项合计</param>
        /// <param name="strHTJsMoney">结算款项合计</param>
        /// <param name="strHTSumMoney">总计</param>
        /// <param name="strErrMsg">错误的信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetContractCountMoney(string strHTCode, string strHTApCode, out string strHTMoney, out string strHTApMoney, out string strHTJsMoney, out string strHTSumMoney, out string strErrMsg)
        {
            bool b = false;
            string strMoney;
            // Four totals arrive in one string in the order contract, arranged, settled and grand
            // total. For example, "100,40,30,170" fills the four outputs in that order, and extra
            // parts are ignored.
            b = DVLoaderSer().GetContractAboutMoney(strHTCode, strHTApCode, out strMoney, out strErrMsg);
            // The split must yield at least four parts; otherwise, or when the loader fails, all
            // values are returned empty and the result is false.
            string[] strArry = (strMoney ?? "").Split(',');
            // A null string from the loader is treated as empty, which splits into a single part
            // and so takes the false path with all four outputs empty.
            if (!b || strArry.Length < 4)
            {
                strHTMoney = "";
                strHTApMoney = "";
                strHTJsMoney = "";
                strHTSumMoney = "";
                return false;
            }
            strHTMoney = strArry[0];
            strHTApMoney = strArry[1];
            strHTJsMoney = strArry[2];
            strHTSumMoney = strArry[3];
            return b;

        }
        /// <summary>
        /// 获取文件的存储路径
        /// </summary>
        /// <param name="strKeyFieldVal">成品条码</param>
        /// <param name="strGUID">字段值</param>
        /// <param name="strFieldName">字段名称</param>
        /// <returns>文件的存储路径</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetImageGUID(string strKeyFieldVal, string strGUID, out string strFieldName)
        {
            string errorInfo="";
            // The loader's error text is discarded. Only its bool and the file name written to
            // strFieldName reach the caller.
            return DVLoaderSer().GetContractDraftFileName(strKeyFieldVal, strGUID, out strFieldName, out errorInfo);
        }

        /// <summary>
        /// 回复签证申请单
        /// </summary>
        /// <param name="strXml">外系统传来的单据的主表数据(DataSet格式)</param>
        /// <param name="sType">发起方订单类型("签证")</param>
        /// <returns>成功返回true,否则返回false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ResponseCooperation(string strXml, string sType)
        {
            // The external document's master data XML and the initiator type go to the cooperation
            // service, whose bool is returned without further checks.
            return GetCooperationServer().ResponseCooperation(strXml, sType);

        }

        /// <summary>
        /// 传送单据到另一系统。一般是根据某个单据的KeyFieldVal传送到另一系统。<br></br>
        ///</summary>
        /// <param name="receivedXml"></param>
        /// <param name="execMode"></param>
        ///<returns></returns>
        /// <remarks>已知的前台调度：<br></br>
        ///		<br></br>
        ///	1、客户订单的签证申请单协作模式调用：<br></br>
        ///		strXml:发起方订单类型("签证")<br></br>
        ///		execMode:发起方模块编号(固定值:"5")<br></br>
        ///		执行的类型:获取签证的签证信息<br></br>
        /// </remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetPrincipal(string receivedXml, string execMode)
        {
            // Both strings are passed to the cooperation service unchanged, and its string result
            // is returned as is, with no parsing here.
            return GetCooperationServer().GetPrincipal(receivedXml, execMode);

        }

        /// <summary>
        /// 订单是否可操作
        /// </summary>
        /// <param name="receivedXml"></param>
        /// <param name="execMode"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Int32 PeopdomToClick(string receivedXml, string execMode)
        {
            // The cooperation service's integer verdict on whether the order can be operated is
            // returned without mapping to a bool.
            return GetCooperationServer().PopedomToClick(receivedXml, execMode);
        }

        /// <summary>
        /// 执行的发票金额保存到合同金额中
        /// </summary>
        /// <param name="strContractCode">合同代码</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveExecMoneyToContractMoney(string strContractCode)
        {
            string errorInfo;
            // The save service's error text is discarded and the method returns nothing, so a
            // failed transfer of invoice money into the contract money is silent to the caller.
            SaveUIDataServer().AddExcMoneyToContractMoney(strContractCode, out errorInfo);
        }

        /// <summary>
        /// 获取主表和明细表的Xml字符串
        /// </summary>
        /// <param name="GNID">   模块编号</param>
        /// <param name="strKeyFiledVal">当前主表的关键字段值:新增时为－2,修改、删除时为具体的值</param>
        /// <param name="opentype">数据滑单的打开方式：新增"Add",更新　"Edit",删除"Delete",其它情况返回结构</param>
        /// <param name="strUserCode">当前用户的代码</param>
        /// <param name="strUIControlDataXml">主表的数据和控件属性(包括明细)</param>
        /// <param name="sDetailDataXml">主表的数据和结构(包括明细)(DataSetOperate(object DataObj, int formCount, string[] tabNames).GetXml())</param>
        /// <param name="sErrMsg">错误信息</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetMasterAndDetailRecordSetXML(int GNID, string strKeyFiledVal, string opentype, string userCode, out string strUIControlDataXml, out string sDetailDataXml, out string sErrMsg)
        {
            // Both XML outputs and the error text come from one call to the UI control service and
            // are returned unchanged, together with its bool.
            return clientUIControls().GetMasterAndDetailRecordSetXML(GNID, strKeyFiledVal, opentype, userCode, out strUIControlDataXml, out sDetailDataXml, out sErrMsg);
        }

        /// <summary>
        /// 功能模块的缺省值管理
        /// </summary>
        /// <param name="strGNID">功能模块编号</param>
        /// <param name="FormName">字段所在的表名或Web界面的编号</param>
        /// <param name="UserID">当前操作用户的代码</param>
        /// <param name="strControlDataXml">管理完后的字段信息(返回为空时表示无缺省值)</param>
        /// <param name="strErrMsg">错误信息</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool EMMoRenZhiManage(string strGNID, string FormName, string UserID, out string strControlDataXml, out string strErrMsg)
        {
            // Default-value management is done by the loader's ManageDefaultValue, keyed by the
            // module number and the user. Its result and outputs are returned unchanged.
            return DVLoaderSer().ManageDefaultValue(strGNID, UserID, out strControlDataXml, out strErrMsg);
        }
        /// <summary>
        /// 按调度码获取字段调度
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDetailGridUIControls(int funcode, out string dataXml, out string errMsg)
        {
            // The detail grid's UI control setup is read from the loader by module number.
            return DVLoaderSer().GetDetailGridUIControls(funcode, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取字段名和列名映射
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetModuleDetailConfigFieldName(string tabname, out string dataXml, out string errMsg)
        {
            // Unlike most lookups here, the field-name to column-name mapping is found by table
            // name rather than by module number.
            return DVLoaderSer().GetModuleDetailConfigFieldName(tabname, out dataXml, out errMsg);
        }

        /// <summary>
        /// Reads the key data XML for a module through the common service, the only call in this
        /// class that goes through that accessor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetKeyDataXml(int funcode, out string dataXml, out string errMsg)
        {
            return this.CommonService().GetKeyDataXml(funcode, out dataXml, out errMsg);
        }

        /// <summary>
        ///  隐藏或显示余额和明细单据
        /// </summary>
        /// <param name="contractID">合同ID</param>
        /// <param name="balancePlanID">余额计划单ID</param>
        /// <param name="Language">语言版本:'en-us','zh-cn'</param>
        /// <param name="remindmsg">提示信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AfterBalancePlan(string contractID, string balancePlanID, string Language, out string remindmsg, out string errMsg)
        {
            // Each balance method creates a new ContractBalanceValidator and returns its bool,
            // reminder text and error text unchanged. This one runs after a balance plan is
            // handled.
            return new ContractBalanceValidator().AfterBalancePlan(contractID, balancePlanID,  Language, out remindmsg, out errMsg);
        }

        /// <summary>
        /// 隐藏或显示明细单据上的‘清零’按钮
        /// </summary>
        /// <param name="contractID">合同ID</param>
        /// <param name="balanceDetailID">余额计划单ID</param>
        /// <param name="balancePlanID">明细单ID</param>
        /// <param name="currentbalacemoney">当前余额金额(单据保存后上个单据变更为storagamoney,若无上个单据,则storagamoney为0.若当前余额金额大于storagamoney,则隐藏按钮)</param>
        /// <param name="balanceDirect">余额方向(判断变更金额使用:当balancedirect=0,变动金额为debetbalacemoney;若balancedirect=1,变动金额为贷方金额credittbalacemoney)</param>
        /// <param name="Language">语言版本</param>
        /// <param name="remindmsg">提示信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AfterBalanceDetail(string contractID, string balanceDetailID, string balancePlanID, decimal currentbalacemoney,
            string balanceDirect,  string Language, out string remindmsg, out string errMsg)
        {
            // This follows the same pattern as AfterBalancePlan for a detail document. The decimal
            // amount and the balance direction are passed through without checks.
            return new ContractBalanceValidator().AfterBalanceDetail(contractID, balanceDetailID, balancePlanID, currentbalacemoney,
                balanceDirect, Language, out remindmsg, out errMsg);

        }

        /// <summary>
        /// 模块保存前是否继续进行余额单据处理
        /// </summary>
        /// <param name="contractID">合同ID</param>
        /// <param name="balanceDetailID">余额计划单ID</param>
        /// <param name="currentbalacemoney">当前余额金额</param>
        /// <param name="balanceDirect">余额方向</param>
        /// <param name="Language">语言版本</param>
        /// <param name="remindmsg">提示信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeforeBalancePlan(string contractID, string balanceDetailID, decimal currentbalacemoney, string balanceDirect,
             string Language, out string remindmsg, out string errMsg)
        {
            // This check runs before a balance plan is saved. Only the detail id, amount and
            // direction are passed, with no plan id.
            return new ContractBalanceValidator().BeforeBalancePlan(contractID, balanceDetailID, currentbalacemoney, balanceDirect,
                 Language, out remindmsg, out errMsg);
        }

        /// <summary>
        /// 模块保存前是否继续进行余额明细单据处理
        /// </summary>
        /// <param name="contractID">合同ID</param>
        /// <param name="balanceDetailID">余额计划单ID</param>
        /// <param name="balancePlanID">明细单ID</param>
        /// <param name="currentbalacemoney">当前余额金额</param>
        /// <param name="balanceDirect">余额方向</param>
        /// <param name="Language">语言版本</param>
        /// <param name="remindmsg">提示信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BeforeBalanceDetail(string contractID, string balanceDetailID, string balancePlanID, decimal currentbalacemoney,
            string balanceDirect, string Language, out string remindmsg, out string errMsg)
        {
            // This is the detail counterpart of BeforeBalancePlan and also receives the plan id.
            return new ContractBalanceValidator().BeforeBalanceDetail(contractID, balanceDetailID, balancePlanID, currentbalacemoney,
                balanceDirect, Language, out remindmsg, out errMsg);


        }


        /// <summary>
        /// 获取主、从表关联的配置信息
        /// </summary>
        /// <param name="funId">功能模块编号</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldVal">字段名</param>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetRelateConfigData(int funId, string fieldName, string fieldVal, out string dataXml,
            out string errMsg)
        {
            // Relation configuration is looked up in the loader by module number, field name and
            // field value.
            return DVLoaderSer().GetRelateConfigData(funId, fieldName, fieldVal, out dataXml, out errMsg);
        }
        /// <summary>
        /// 更新合同完成状态
        /// </summary>
        /// <param name="contractId">合同编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateContractCompleteFlag(string contractId, out string errMsg)
        {
            // The contract's completion flag is updated by the loader, and its result and errMsg
            // are returned as they are.
            return DVLoaderSer().UpdateContractCompleteFlag(contractId, out errMsg);
        }

        /// <summary>
        /// 更新纳入到合同总金额方法
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="language">语言</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="contractId">合同编号</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId, out string errMsg)
        {
            // This passes no amount and leaves the figure to the save service, while
            // ModifyContractMoney passes an explicit money value.
            return SaveUIDataServer().AddToContractMoney(funId, language, keyFieldVal, contractId, out errMsg);
        }

        /// <summary>
        /// 更新纳入合同金额
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="language">语言</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="contractId">合同编号</param>
        /// <param name="money">金额</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId,double money, out string errMsg)
        {
            // The money is a double handed straight to the save service, with no rounding or range
            // check at this level.
            return SaveUIDataServer().ModifyContractMoney(funId, language, keyFieldVal, contractId, money,out errMsg);
        }


        /// <summary>
        /// 清除图片的掩板代码
        /// </summary>
        /// <param name="funId">功能模块Id</param>
        /// <param name="keyFieldVal">主键Id</param>
        /// <param name="ImgFieldName">图片字段名</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ClearImage(int funId, string keyFieldVal, string ImgFieldName, out string errMsg)
        {
            // Clears the image field named by ImgFieldName on one record through the loader's
            // ClearImageField.
            return DVLoaderSer().ClearImageField(funId, keyFieldVal, ImgFieldName, out errMsg);
        }

        /// <summary>
        /// 保存PDF数据
        /// </summary>
        /// <param name="draftcode">记录编号</param>
        /// <param name="userCode">当前操作人</param>
        /// <param name="FieldValue">保存的值</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>返回是否正确</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SavePDF(string draftcode, string userCode,object FieldValue, out string errMsg)
        {
            // FieldValue is typed object, so any value reaches the save service's SavePDF
            // unchanged. Its bool and errMsg are returned.
            return SaveUIDataServer().SavePDF(draftcode, userCode, FieldValue, out errMsg);
        }


        /// <summary>
        /// 下级功能模块的备注功能
        /// </summary>
        /// <param name="funId">模块编号</param>
        /// <param name="SourceId">当前记录编号</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>返回检查结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckData_Approve(string funId, string SourceId, out string errMsg)
        {
            // The module number arrives here as a string and goes to the save service as is. Most
            // other methods take an int.
            return SaveUIDataServer().CheckData_Approve(funId, SourceId, out errMsg);
        }

        /// <summary>
        /// 更新合同的退换货时间
        /// </summary>
        /// <param name="contractId">合同编号</param>
        /// <param name="returnDate">退换货时间</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>返回计算结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg)
        {
            // returnDate is a string passed through without parsing, so its format is left
            // entirely to the save service.
            return SaveUIDataServer().UpdateContractReturnDate(contractId, returnDate, out errMsg);
        }


        //更新合同的勇银时间
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateYongYinDate(string contractId, string returnDate, out string errMsg)
        {
            // This has the same shape as UpdateContractReturnDate but for a different contract
            // date, and the date string is likewise passed without parsing.
            return SaveUIDataServer().UpdateYongYinDate(contractId, returnDate, out errMsg);
        }


        /// <summary>
        /// 获取关联子功能
        /// </summary>
        /// <param name="funId">主体功能模块编号</param>
        /// <param name="langage">语言</param>
        /// <param name="suzerainRelationData">包容关系模块的DataSet数据</param>
        /// <param name="dispRelationData">派生关系模块的DataSet数据</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>返回执行结果</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg)
        {
            // The containment and derived relation data come back from one save service call as
            // two separate outputs.
            return SaveUIDataServer().GetRelationDetailTabConfigData(funId, langage, out suzerainRelationData, out dispRelationData, out errMsg);
        }



        /// <summary>
        /// 获取派生关联子功能
        /// </summary>
        /// <param name="MainFunId">主功能模块编号</param>
        /// <param name="RelationFunId">关联模块编号</param>
        /// <param name="dataXml">输出的Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>返回是否成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg)
        {
            // Derived-relation configuration is keyed by the pair of main and related module
            // numbers.
            return SaveUIDataServer().GetDispRelationConfigData(MainFunId, RelationFunId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Returns the containment-relation configuration for a pair of main and related modules.
        /// This is the counterpart of GetDispRelationConfigData and uses the same save service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg)
        {
            return SaveUIDataServer().GetSuzerainRelationConfig(MainFunId, relationFunId, out dataXml, out errMsg);
        }

        #region 单据簿

        /// <summary>
        /// 获取配置的Word模板静态方法(供客户化使用)
        /// </summary>
        /// <param name="funId">模块编号</param>
        /// <param name="dataXml">提取后的数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEMModuleWordTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            // The Word, HTML and report template lookups each go to the loader by module number
            // and return its XML and error text as they are.
            return DVLoaderSer().GetEMModuleWordTemplateConfigData(funId, out dataXml, out errMsg);
        }


        /// <summary>
        /// 获取配置的html模板静态方法(供客户化使用)
        /// </summary>
        /// <param name="funId">模块编号</param>
        /// <param name="dataXml">提取后的数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEMModuleHTMLTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            // Unlike the Word and report lookups, this one is virtual, so a subclass can replace
            // how HTML template configuration is fetched.
            return DVLoaderSer().GetEMModuleHTMLTemplateConfigData(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取配置的报表模板静态方法(供客户化使用)
        /// </summary>
        /// <param name="funId">模块编号</param>
        /// <param name="dataXml">提取后的数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetEMModuleBadgeConfigData(int funId, out string dataXml, out string errMsg)
        {
            // The report template configuration comes from the loader, keyed by module number
            // only.
            return DVLoaderSer().GetEMModuleBadgeConfigData(funId, out dataXml, out errMsg);
        }


        #endregion

        /// <summary>
        /// 根据配置提取关联功能模块的数据
        /// </summary>
        /// <param name="funId">功能模块编号</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="dataXml">提取后的数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetSPHQData(int funId, string keyFieldVal, out string dataXml, out string errMsg)
        {
            // Forwards to the loader's GetSQHQData, which extracts the related module data for one
            // record by its key value.
            return DVLoaderSer().GetSQHQData(funId, keyFieldVal, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取多主从单据簿关联关系配置
        /// </summary>
        /// <param name="masterTableGNID">主表编号int形式(如采购单的编号：1六位)</param>
        /// <param name="detailTableGNID">明细表编号int形式(如采购单明细的编号：1六位)</param>
        /// <param name="dataXml">返回配置(例:EMPA_(纸制)采购订单下达单_2.EMT_FormH,EMPA_(纸制)采购订单下达单_2.Row70,EMPA_(纸制)采购订单明细表_a.EMT_FormH,EMPA_(纸制)采购订单明细表_a.Row06,联动生成张数,1#...逗号分隔,多主从采购计划_与__加工单_,EMPA_(纸制)多主从采购计划_7.EMT_FormH,EMPA_(纸制)多主从采购计划_7.Row77,EMPA_(纸制)加工单_.EMT_FormH,EMPA_(纸制)加工单_.Row77,联动生成张数,0#一个采购计划可以关联两个或更多的加工单,多从表_与清单_,EMPA_(纸制)多从表_7.EMT_FormH,EMPA_(纸制)多从表_7.Row57,EMPA_(纸制)清单_.EMT_FormH,EMPA_(纸制)清单_.Row57,联动生成张数,0#一个采购计划对应一个清单,一个加工单也对应一个清单,不可为同一个清单,多从表_1,EMPA_(纸制)多从表_7.EMT_FormH,EMPA_(纸制)多从表_7.Row07,EMPA_(纸制)采购计划_1.EMT_FormH,EMPA_(纸制)采购计划_1.Row12,联动生成张数,0#说明描述1,多从表_2,EMPA_(纸制)多从表_7.EMT_FormH,EMPA_(纸制)多从表_7.Row07,EMPA_(纸制)采购计划_1.EMT_FormH,EMPA_(纸制)采购计划_1.Row12,联动生成张数,0#说明描述2,多从表_3,EMPA_(纸制)多从表_7.EMT_FormH,EMPA_(纸制)多从表_7.Row07,EMPA_(纸制)采购计划_1.EMT_FormH,EMPA_(纸制)采购计划_1.Row12,联动生成张数,0#说明描述3)</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetMultiRefConfig(int masterTableGNID, int detailTableGNID, out string dataXml, out string errMsg)
        {
            // The multi master-detail configuration comes from a separate module-association
            // service, keyed by the master and detail table numbers.
            return GetISysModuleAssociateConfigService().GetMultiRefConfig(masterTableGNID, detailTableGNID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 执行计算字段的缺省值
        /// </summary>
        /// <param name="funId">模块编号</param>
        /// <param name="keyFieldVal">数据的主键值</param>
        /// <param name="userID">当前操作用户</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg)
        {
            // Computed-field defaults for one record and user are run by the save service, and its
            // result and errMsg are returned.
            return SaveUIDataServer().ExecCalclateFieldConfig(funId, keyFieldVal, userID, out errMsg);
        }

        /// <summary>
        /// 将扩展数据中的值赋从独立服务器中扩展赋值给数据服务器扩展赋值
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="DestdataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UpdateExendFieldValue(int funId, ref String DestdataXml, out string errMsg)
        {
            // DestdataXml is passed by ref, so the loader can replace the caller's string with the
            // updated XML.
            return DVLoaderSer().UpdateExendFieldValue(funId, ref DestdataXml, out errMsg);
        }
        #endregion
    }
}
