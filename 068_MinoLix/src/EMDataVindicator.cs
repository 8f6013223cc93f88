/*
 * Gives page code one object for data-editing tasks: record locks and edit checks, contract
 * amounts and flags, cooperation and approval queries, pinyin conversion, price arithmetic, saving
 * master and detail data, and toolbar button markup. Most methods forward to one
 * EMDataVindicatorSer created in the constructor. They either return its result directly or
 * flatten its out parameters into a single string. Multi-value results are joined with '|'. On
 * failure, several methods return message text in place of the data, so callers tell outcomes
 * apart by the content of the string rather than by exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.EMGeneral;
using MinoLix.EMData;
using System.Security.Cryptography;
using System.Data.SqlTypes;
using System.Web;
using MinoLix.OperateDataSet;
using System.Data.SqlClient;
using MinoLix.Util.DS;
//添加数据权限过滤处理方式
using Mirono.DEO.Typed;
using MinoLix.DataVindicator.DAL;
using EMDataCache;

/// <summary>
/// 功能：数据校验对象
/// </summary>
public class EMDataVindicator
{
    /// <summary>
    /// Shared by most methods below; AddLockData, GetIsExist, GetGetBalanceArrange and
    /// GetProportionCountMoney create their own helper or service objects instead.
    /// </summary>
    private MinoLix.DataVindicationServer.EMDataVindicatorSer dvSer;
    public EMDataVindicator() 
    {
        dvSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
    }
    /// <summary>
    /// 添加数据锁定记录
    /// </summary>
    /// <param name="strFunCode"></param>
    /// <param name="strKeyFieldValue"></param>
    /// <param name="strUserCode"></param>
    /// <param name="strAppId"></param>
    public void AddLockData(string strFunCode, string strKeyFieldValue, string strUserCode, string strAppId)
    {
        string strSuccessMessage = "";
        EMDataVindicatorHelperDAL dHelper = new EMDataVindicatorHelperDAL();
        // Int32.Parse throws FormatException for a non-numeric function code; the success message
        // from the lock call is discarded.
        dHelper.LockData(Int32.Parse(strFunCode), strKeyFieldValue, strAppId, strUserCode, out strSuccessMessage);
    }
    /// <summary>
    /// 关闭记录
    /// </summary>
    /// <param name="strKeyFieldValue"></param>
    /// <param name="userID"></param>
    public void ClosePageLog(string strKeyFieldValue, string userID)
    {
        dvSer.ClosePageLog(strKeyFieldValue, userID);
    }


    /// <summary>
    /// 修改合同结清标志
    /// </summary>
    /// <param name="strCode"></param>
    /// <returns></returns>
    public bool EditHTJieQingBiaoZhi(string strCode, out string errMsg)
    {
        return dvSer.EditHTJieQingBiaoZhi(strCode, out errMsg);
    }

    /// <summary>
    /// 合同全部执行完成标识
    /// </summary>
    /// <param name="htCode"></param>
    /// <returns></returns>
    public string ModifyContractCompleteFlag(string htCode)
    {
        string errMsg;
        //做合同执行完成标识
        if (dvSer.UpdateContractCompleteFlag(htCode, out errMsg))
        {
            return "执行成功!";
        }
        else
        {
            return errMsg;
        }
    }

    /// <summary>
    /// 检查当前用户是否已经开始修改该数据
    /// 返回值：
    /// ""：说明当前操作已经通过检查或已开始编辑，可以进行保存操作
    /// 非"":说明当前操作没有检查或没开始编辑，前台程序会自动检查是否开始编辑，如果可以修改，会开始本次用户修改操作；
    /// 如果不能修改，会返回该数据正在被谁编辑的提示
    /// </summary>
    /// <param name="iFunCode">功能编号</param>
    /// <param name="strUserCode">用户编号</param>
    /// <param name="strKeyField">关键字字段</param>
    /// <param name="strKeyFieldValue">关键字字段值</param>
    /// <param name="strMode">执行模式AddNew或DataEdit</param>
    /// <returns></returns>
    public string ModifyBeginChecked(int iFunCode, string strUserCode, string strKeyField, string strKeyFieldValue, string strMode)
    {
        string strErr = "";

        // Any exception from the check is turned into its message, so this method does not throw
        // and a non-empty string means editing may not proceed yet.
        try
        {
            dvSer.CheckDataModification(iFunCode, strUserCode, strKeyField, strKeyFieldValue, strMode, out strErr);
        }
        catch (Exception ex)
        {
            strErr = ex.Message;
        }

        return strErr;

    }

    /// <summary>
    /// 删除锁定数据
    /// </summary>
    /// <param name="strFunCode"></param>
    /// <param name="strKeyFieldValue"></param>
    /// <param name="strUserCode"></param>
    public void DeleteLockData(string strFunCode, string strKeyFieldValue, string strUserCode)
    {
        dvSer.DeleteLockData(strFunCode, strKeyFieldValue, strUserCode);
    }

    /// <summary>
    /// 获取此字段值在数据库中是否存在
    /// </summary>
    /// <param name="strTabName"></param>
    /// <param name="strFieldName"></param>
    /// <param name="strFieldValue"></param>
    public string GetIsExist(string strTabName, string strFieldName, string strFieldValue)
    {

        MinoLix.EMGeneral.EMGetDataServer ger = new MinoLix.EMGeneral.EMGetDataServer();
        string strData = "";
        string strErrMsg = "";
        ger.GetTableDataXml("*", strTabName, strFieldName, strFieldValue, out strData, out strErrMsg);

        // The codes are inverted: "0" means at least one row has the field value, and "1" means
        // none does. Tables[0] is read directly from the parsed XML.
        if (OperateDataSet.ToDataSet(strData).Tables[0].Rows.Count > 0)
        {
            return "0";
        }
        else
        {
            return "1";
        }
    }


    #region dll功能：处理回车显示拼音时，汉字转拼音

    /// <summary>
    /// 返回全拼
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string GetAllPinYin(string str)
    {
        return MinoLix.EMPublicClass.Get_Py.Convert(str);
    }
    /// <summary>
    /// 返回首拼
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string GetPinYin(string str)
    {
        // The initials are upper-cased here, while GetAllPinYin returns the converter's output
        // unchanged.
        return MinoLix.Util.Str.Spell.GetAllChar(str).ToUpper();
    }

    #endregion
    /// <summary>
    /// 根据检索功能号，获取下拉列表信息
    /// </summary>
    /// <param name="sel_GNID"></param>
    /// <returns></returns>
    public string GetSelectDataXml(int sel_GNID)
    {
        StringBuilder strXml = new StringBuilder();
        strXml.Append("<NewDataSet>");
        // The first entry is a placeholder with an empty selT, so an empty or failed lookup still
        // yields a list with one choice.
        strXml.Append("<table><selT></selT><selV>...请选择...</selV></table>");
        string data, errMsg;
        dvSer.GetKeyDataXml(sel_GNID, out data, out errMsg);
        if (!string.IsNullOrEmpty(data))
        {

            DataSet dsData = OperateDataSet.ToDataSet(data);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsData))
            {
                foreach (DataRow row in dsData.Tables[0].Rows)
                {
                    // The first column supplies both selT and selV. For example, rows "A" and "B"
                    // produce three table elements: the placeholder, then A, then B.
                    strXml.Append("<table><selT>" + row[0].ToString() + "</selT><selV>" + row[0].ToString() + "</selV></table>");
                }
            }
        }
        strXml.Append("</NewDataSet>");
        return strXml.ToString();
    }


    /// <summary>
    /// 根据公式计算金额:iNum*iYPrice*(1+iTax)*iRebate+iAdjustMoney
    /// </summary>
    /// <param name="iNum"></param>
    /// <param name="iYPrice"></param>
    /// <param name="iTax"></param>
    /// <param name="iRebate"></param>
    /// <param name="iAdjustMoney"></param>
    /// <returns></returns>
    public string GetMoney(float iNum, float iYPrice, float iTax, float iRebate, float iAdjustMoney)
    {
        // Example: iNum 2, iYPrice 10, iTax 0.13, iRebate 0.9, iAdjustMoney 5 gives
        // 2*10*1.13*0.9+5, which is about 25.34 in float arithmetic; iTax is a fraction, not a
        // percentage.
        return Convert.ToString(iNum * iYPrice * (1 + iTax) * iRebate + iAdjustMoney);
    }

    /// <summary>
    /// 根据公式计算数量：iYuanShiNum*iBenBiNum
    /// </summary>
    /// <param name="iYuanShiNum"></param>
    /// <param name="iBenBiNum"></param>
    /// <returns></returns> 
    public string GetCount(float iYuanShiNum, float iBenBiNum)
    {
        // Example: 3 * 2.5 gives "7.5".
        return Convert.ToString(iYuanShiNum * iBenBiNum);
    }
    /// <summary>
    /// 根据公式计算单价：iMoney/iNum
    /// </summary>
    /// <param name="iMoney"></param>
    /// <param name="iNum"></param>
    /// <returns></returns> 
    public string GetPrice(float iMoney, float iNum)
    {
        // This is float division: iMoney 100 with iNum 4 gives "25", while iNum 0 gives an
        // infinity or NaN string rather than an exception.
        return Convert.ToString(iMoney / iNum);
    }


    /// <summary>
    /// 获取合同对象上次审批时的审批金额
    /// </summary>
    /// <param name="strHTCode"></param>
    /// <returns></returns>
    public string GetContractMoney(string strHTCode)
    {
        string strData = "";
        string strCountMoney;
        string areaTotalMoney;
        string errorMsg;
        bool sucess = dvSer.GetCurrentContractMoenyAndArrangeHTMoney(strHTCode, out  strCountMoney, out areaTotalMoney, out errorMsg);
        if (sucess)
        {
            // On success the two values are joined as "count|area"; on failure only the error text
            // is returned, with no separator.
            strData = strCountMoney + "|" + areaTotalMoney;
        }
        else
        {
            strData = errorMsg;
        }
        return strData;
    }

    /// <summary>
    /// 获取合同履行计划,计划数量，计划金额，执行总量、执行金额
    /// </summary>
    /// <param name="strHtCode"></param>
    /// <param name="strHtApCode"></param>
    /// <returns></returns>
    public string GetContractCountMoney(string strHtCode, string strHtApCode)
    {
        string strData = "";
        string strPlanCount, strPMoney, strExecutCount, strEMoney;
        string errorMsg;

        if (dvSer.GetContractCountMoney(strHtCode, strHtApCode, out strPlanCount, out strPMoney, out strExecutCount, out strEMoney, out errorMsg))
        {
            // The four values come in order (plan count, plan money, executed count, executed
            // money) and are separated by '|'.
            strData = strPlanCount + "|" + strPMoney + "|" + strExecutCount + "|" + strEMoney;
        }
        else
        {
            strData = errorMsg;
        }
        return strData;

    }

    /// <summary>
    /// 生成协作对应的GUID,并写入主表合同编码对应记录中
    /// </summary>
    /// <param name="strKeyFieldVal"></param>
    /// <returns></returns>
    public string GetContractGUID(string strKeyFieldVal)
    {
        // A new GUID is generated on every call and passed to the server to be stored against the
        // key value.
        Guid gd = Guid.NewGuid();
        string strGUID = gd.ToString();//生成GUID号
        string strErrMsg = "";

        try
        {
            if (dvSer.GetImageGUID(strKeyFieldVal, strGUID, out strErrMsg))
            {
                // Success returns "guid|message". Failure and exceptions both return "|", so an
                // empty part before the separator signals that no GUID was stored.
                return strGUID + "|" + strErrMsg;
            }
            else
            {
                return "|";
            }
        }
        catch (Exception ex)
        {
            string strMsg = ex.Message;
            return "|";
        }
    }
    /// <summary>
    /// 修改单据为协作单据
    /// </summary>
    /// <param name="strSourceCode"></param>
    /// <param name="strGUID"></param>
    public void ModifyAidance(string strSourceCode, string strGUID)
    {
        // Builds the same SourceID/GUID XML as ModifyReadData. The two methods differ only in the
        // action name passed to ResponseCooperation, and this one ignores the returned result.
        string fieldName = "<root><SourceID>" + strSourceCode + "</SourceID><GUID>" + strGUID + "</GUID></root>";
        dvSer.ResponseCooperation(fieldName, "Assistance");
    }

    /// <summary>
    /// 修改单据为阅读单据
    /// </summary>
    /// <param name="strSourceCode"></param>
    /// <param name="strGuid"></param>
    public bool ModifyReadData(string strSourceCode, string strGuid)
    {
        string strValue = "<root><SourceID>" + strSourceCode + "</SourceID><GUID>" + strGuid + "</GUID></root>";
        bool sucess = dvSer.ResponseCooperation(strValue, "TransferRead");
        return sucess;
    }

    /// <summary>
    /// 判断是否为协作对象主办人
    /// </summary>
    /// <param name="sourceID"></param>
    /// <returns></returns>
    public bool JudgeCurrentUserIsPrincipal(string currentUserCode, string sourceID, string GUID, string execMode)
    {
        bool issUser = false;

        string executeMode = execMode; //获取执行模式：Add or Edit

        // The principal code returned by the server depends on both the XML document and
        // executeMode.
        string strValue = "<Root><SourceID>" + sourceID + "</SourceID><GUID>" + GUID + "</GUID></Root>";
        //返回协作中的主办人
        string strUserCode = dvSer.GetPrincipal(strValue, executeMode);

        // String.Equals is exact and case-sensitive, so the result is true only when the returned
        // principal code matches currentUserCode character for character.
        if (currentUserCode.Equals(strUserCode))
        {
            issUser = true;
        }

        return issUser;
    }

    /// <summary>
    /// 根据功能编号获取审批模式，读取客户端缓存数据
    /// </summary>
    /// <param name="funCode"></param>
    /// <returns></returns>
    public string GetFlowMode(int funCode, EMClientDataCache clientCache)
    {
        // Looks up the module by FunctionID in the client-side cache and reads its WorkflowMode,
        // without any server call.
        SysModuleList sysMo = clientCache.SysModuleList.FindFirst("FunctionID", funCode);
        string flowMode = sysMo.WorkflowMode;
        return flowMode;
    }

    /// <summary>
    /// 判断用户是否有“添加”、“修改”、“审批”的权限
    /// </summary>
    /// <param name="sourceId"></param>
    /// <param name="sGuid"></param>
    /// <param name="execMode"></param>
    /// <returns></returns>
    public int PeopdomToClick(string sourceId, string sGuid, string execMode)
    {
        // Builds the same <Root> SourceID/GUID document as JudgeCurrentUserIsPrincipal and returns
        // the server's integer unchanged.
        string strValue = "<Root><SourceID>" + sourceId + "</SourceID><GUID>" + sGuid + "</GUID></Root>";

        int sign = dvSer.PeopdomToClick(strValue, execMode);

        return sign;
    }

     /// <summary>
     /// 刷新扩展数据
     /// </summary>
     /// <param name="iFunCode"></param>
     /// <param name="strKeyFieldVal"></param>
    public void RefurbishExpandData(int iFunCode, string strKeyFieldVal)
    {
        string strSuccessMessage = "";

        // The success message is discarded, so the caller gets no indication of the outcome.
        dvSer.RefurbishExpandData(iFunCode, strKeyFieldVal, out strSuccessMessage);
    }
    /// <summary>
    /// 根据合同编号获取
    /// </summary>
    /// <param name="strHtCode">合同编号</param>
    /// <returns></returns>
    public string GetGetBalanceArrange(string strHtCode,double proportion)
    {
        // Defaults to "0", so a failed query or an empty result still produces 0 / proportion.
        string money = "0";
        MinoLix.CommonService.CalnoTro commonSer = new MinoLix.CommonService.CalnoTro();
        string xmlData = "", errMsg = "";
        // Query 302 runs with the contract code, and the 合同金额 column of the first returned row
        // becomes the amount.
        bool isSucess = commonSer.GetDataXml(302, strHtCode, out xmlData, out errMsg);
        if (isSucess)
        {
            DataSet ds = OperateDataSet.ToDataSet(xmlData);
            if (ds.Tables[0].Rows.Count > 0)
            {
                money = ds.Tables[0].Rows[0]["合同金额"].ToString();
            }
        }
        // The amount is divided by proportion: 1000 with proportion 4 gives "250", while
        // proportion 0 gives an infinity or NaN string instead of an exception.
        return Convert.ToString(double.Parse(money) / proportion);
    }
    public string GetProportionCountMoney(string strHtCode, double proportion)
    {
        string money = "0";
        MinoLix.CommonService.CalnoTro commonSer = new MinoLix.CommonService.CalnoTro();
        string xmlData = "", errMsg;
        bool isSucess = commonSer.GetDataXml(302, strHtCode, out xmlData, out errMsg);
        if (isSucess)
        {
            DataSet ds = OperateDataSet.ToDataSet(xmlData);
            if (ds.Tables[0].Rows.Count > 0)
            {
                money = ds.Tables[0].Rows[0]["合同金额"].ToString();
            }
        }
        // Here proportion is read as a percentage: 1000 with proportion 30 gives 1000 * 0.3 =
        // "300".
        return	Convert.ToString(double.Parse(money) * (proportion / 100));
    }
    /// <summary>
    /// 当删除图片记录数据后，对应的图片字段也要清空
    /// </summary>
    /// <param name="imgFieldName"></param>
    /// <param name="imgFieldVal"></param>
    /// <param name="keyfieldname"></param>
    /// <param name="strkeyfieldval"></param>
    /// <param name="strtabname"></param>
    public string ClearImageField(string imgFieldName,string  imgFieldVal,string keyfieldname,string strkeyfieldval,string strtabname)
    {
        // strtabname must hold a numeric table code or int.Parse throws. The clear is keyed by
        // table code, key value and image field name.
        int tabCode = int.Parse(strtabname);
        string strErr = "";
        bool sucess = dvSer.ClearImage(tabCode, strkeyfieldval, imgFieldName, out strErr);
        if (sucess)
        {
            // On success any server message is replaced with fixed text, so the result is either
            // that text or the server's error.
            strErr = "执行成功!";
        }

        return strErr;
    }
    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="strLanguage">语言</param>
    /// <param name="strUserCode">用户编号</param>
    /// <param name="iFunCode">功能编号</param>
    /// <param name="masterTabName">表名</param>
    /// <param name="strKeyField">关键字字段</param>
    /// <param name="strKeyFieldVal">关键字字段值</param>
    /// <param name="strMaterDataXml">主表dataSet的xml数据</param>
    /// <param name="strDetailDataXml">明细表的标识|dataSet的xml</param>
    /// <param name="strOpenType">执行模式：AddNew:添加，DataEdit:修改</param>
    /// <returns></returns>
    public string SaveData(string strLanguage, string strUserCode, int iFunCode, string masterTabName, string strKeyField, string strKeyFieldVal,
            string strMaterDataXml, string strDetailDataXml, string strOpenType)
    {
        // All arguments go straight to the server, and its returned string is passed back
        // unchanged.
        return dvSer.SaveData(strLanguage, strUserCode, iFunCode, masterTabName, strKeyField, strKeyFieldVal, strMaterDataXml, strDetailDataXml, strOpenType);
    }

    /// <summary>
    /// 按钮生成方法
    /// </summary>
    /// <param name="sysModuleop"></param>
    /// <param name="lang"></param>
    /// <param name="funCode"></param>
    /// <param name="strKeyFieldVal"></param>
    /// <param name="strUserCode"></param>
    /// <returns></returns>
    public string CreateButton(SysModuleList sysModuleop, EMLanguageManage lang,
        int funCode, string strKeyFieldVal, string strUserCode)
    {
        // Appends zero to three buttons in a fixed order (attachments, approval history, related
        // records), each only when the module settings allow it, so the result can be an empty
        // string.
        StringBuilder toolBarXml = new StringBuilder();

        //如果模块移动端支持附件管理
        if (!sysModuleop.NoAttach)
        {
            //附加文件按钮
            string imgPath152 = "附加文件";
            // The title and image default to the Chinese label, and getLanguageref may replace
            // both by ref for language entry 152. Width is 16 per title character, so a
            // four-character title gives 64 with height 25.
            string strAllTitle152 = "附加文件";
            lang.getLanguageref(152, ref strAllTitle152, ref imgPath152);
            toolBarXml.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmd_appendixData", strAllTitle152, imgPath152,
                strAllTitle152.Length * 16, 25, "", string.Format("cmd_OpenAdditionDocument('{0}')", strAllTitle152), "btn"));
        }

        //如果功能模块支持审批
        if (!sysModuleop.NoCoordination && sysModuleop.WorkflowMode != "none" && !string.IsNullOrEmpty(sysModuleop.WorkflowMode))
        {
            // Reached only when coordination is allowed and WorkflowMode is set to something other
            // than "none"; a null or empty mode also hides this button.
            string imgPath151 = "审批历史";
            string strAllTitle151 = "审批历史";
            lang.getLanguageref(151, ref strAllTitle151, ref imgPath151);

            //打开审批记录按钮
            toolBarXml.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmd_SPData", strAllTitle151, imgPath151,
                strAllTitle151.Length * 16, 25, "", string.Format("cmd_OpenSPHQ('{0}')", strAllTitle151), "btn"));
        }

        //如果功能模块支持查看相关记录
        if (sysModuleop.AllowAttachRelationRecords)
        {
            // Follows the same label and sizing pattern as the buttons above, using language entry
            // 154.
            string imgPath154 = "相关记录";
            string strAllTitle154 = "相关记录";
            lang.getLanguageref(154, ref strAllTitle154, ref imgPath154);

            //打开相关记录按钮
            toolBarXml.Append(MinoLix.EMControl.EMButtonCreator.CreateButton("cmd_XGJLData", strAllTitle154, imgPath154,
                strAllTitle154.Length * 16, 25, "", string.Format("cmd_ReationInfo('{0}')", strAllTitle154), "btn"));
        }

        return toolBarXml.ToString();
    }
}
