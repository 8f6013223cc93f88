/*
 * Builds the DataSet for a form in the requested open mode by asking a remote data service for
 * master and detail XML and converting it. In the add modes it then applies configured default
 * values and, for a relation add, fills in fields taken from a linked record according to
 * RelationMode. Any other mode is fetched as Browse unless it is CopyAdd. The relation helpers
 * read association settings from the client cache or the service, fetch the linked record, send a
 * reference request built as XML, and write the returned element values into the first row of the
 * first table. GetDVDataSet must run first, because it stores the client cache the helpers read,
 * and the helpers may overwrite the relation module code during a call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using EMDataCache;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using MinoLix.DataVindicationServer;
using System.Data.SqlClient;
using MinoLix.Util.DS;
using MinoLix.CommonService;
using System.Data.Odbc;
using Mirono.DEO.Typed;
using MinoLix.DataBaseClient;
using System.Xml;
using MilaVan;

public class DVindicatorDataSet
{
    /// <summary>
    /// Module code of the form being opened; it is sent to every service call and used to find the
    /// form's configuration.
    /// </summary>
    private int funcode;  /// 模块代码

    public int FunCode
    {
        get { return funcode; }
        set { funcode = value; }
    }

    private string keyFieldValue;  /// 主键值

    public string KeyFieldValue
    {
        get { return keyFieldValue; }
        set { keyFieldValue = value; }
    }
    private string openType; /// 打开类型

    public string OpenType
    {
        get { return openType; }
        set { openType = value; }
    }

    private string userID; /// 用户ID

    public string UserID
    {
        get { return userID; }
        set { userID = value; }
    }

    /// <summary>
    /// Module code of the linked form; GetAssAddRelationData reads it to pick reference controls
    /// and to call the reference service, and both relation helpers may reassign it before that
    /// call.
    /// </summary>
    private int relationFunCode;  /// 关联模块代码

    public int RelationFunCode
    {
        get { return relationFunCode; }
        set { relationFunCode = value; }
    }

    private string relationMode;  /// 关联模式

    public string RelationMode
    {
        get { return relationMode; }
        set { relationMode = value; }
    }

    /// <summary>
    /// Passed to the copy operator only when RelationMode is 关联拷贝.
    /// </summary>
    private string _relationCopyDataValue;

    public string RelationCopyDataValue
    {
        get { return _relationCopyDataValue; }
        set { _relationCopyDataValue = value; }
    }

    /// <summary>
    /// Read only by the 内容关联 branch.
    /// </summary>
    private string _relationKeyFieldValue;

    public string RelationKeyFieldValue
    {
        get { return _relationKeyFieldValue; }
        set { _relationKeyFieldValue = value; }
    }
    /// <summary>
    /// 构造函数
    /// </summary>
    public DVindicatorDataSet() { }

    /// <summary>
    /// 获得委派表单单据数据
    /// </summary>
    /// <param name="_clientCache">客户端cache</param>
    /// <returns>DataSet</returns>
    public DataSet GetDVDataSet(EMClientDataCache _clientCache, out string strImageJosnData)
    {
        strImageJosnData = "";
        //声明变量
        int iFunCode = funcode;
        // Stored so GetAssAddRelationData can query FormInputUIControl; the helpers are only
        // reached through this method, so the field is set before they need it.
        this.clientCache = _clientCache;
        string strKeyFieldVal = this.keyFieldValue;
        string iOpenType = this.openType;
        EMDataVindicatorSer dvSer = new EMDataVindicatorSer(); //远程服务类
        DataSet returnDs = new DataSet();  //返回具体单据记录集

        // Both Add and RelationAdd fetch the empty template with the Add mode; every other mode
        // goes to the else branch.
        if (iOpenType == BrowseMode.Add.ToString() || iOpenType == BrowseMode.RelationAdd.ToString()) //新增
        {
            // Module definition of the linked form; it is also passed on to LoadRelationFunData,
            // which reads its InputFunctionID.
            SysModuleList oM = _clientCache.SysModuleList.FindFirst("FunctionID", RelationFunCode);//查找模块定义

            if (oM != null && iOpenType == BrowseMode.RelationAdd.ToString() && oM.InputFunctionID == iFunCode)//并且是同一模块 的关联
            {
                // When the linked module inputs into this same form (for example RelationFunCode's
                // InputFunctionID equals 20 and funcode is 20), the Add request is made with an
                // empty key instead of the caller's key, and the copy branch below also gets the
                // empty key.
                strKeyFieldVal = "";
            }
            string xml, checkXml, strErr;
            // The first out argument carries the record XML in both branches of this method; the
            // second is discarded here.
            bool result = dvSer.GetMasterAndDetailRecordSetXML(
                              iFunCode,
                              strKeyFieldVal,
                              BrowseMode.Add.ToString(),
                              userID,
                              out xml,
                              out checkXml,
                              out strErr);
            if (result)
            {
                returnDs = DSXmlConvertor.GetDSFromXml(xml);
            }
            else
            {
                // A failed add aborts with the service's message, while a failed fetch in the else
                // branch quietly returns an empty DataSet.
                throw new Exception(strErr);
            }

            //-------------------------加载默认数据 开始---------------------           
            if (this.clientCache.EMModuleDVConfigManageCenter != null)
            {
                EMModuleDVConfigManageCenter dvCon = clientCache.EMModuleDVConfigManageCenter.FindFirst("FunctionId", funcode);//获取表单配置信息
                if (dvCon != null)//新增 的时候需要 加载默认数据
                {
                    // Defaults are applied only when a configuration row exists for this module
                    // and it enables fixed defaults; otherwise the template comes back as the
                    // service built it.
                    if (dvCon.AllowLoadFixDefaultValue)
                    {
                        LoadDefaultData lda = new LoadDefaultData(funcode, userID);
                        lda.LoadDefault(returnDs);//明细默认数据，主表默认数据
                    }
                }
            }
            //-------------------------加载默认数据 结束---------------------   
            #region--------关联添加时，在返回的表单数据集内加入关联的数据----------

            //关联添加时，在返回的表单数据集内加入关联的数据
            if (iOpenType == BrowseMode.RelationAdd.ToString())
            {
                switch (RelationMode)
                {
                    case "内容关联":   //(0)   
                        // Uses RelationKeyFieldValue, while 明细关联 below uses the original
                        // KeyFieldValue, so the two modes read the linked record by different keys.
                        strErr = LoadRelationFunData(_clientCache, iFunCode, RelationKeyFieldValue, dvSer, returnDs, oM, strErr);
                        break;
                    case "明细关联":   //(0)   
                        strErr = LoadRelationFunData(_clientCache, iFunCode, keyFieldValue, dvSer, returnDs, oM, strErr);
                        break;
                    case "弱关联":
                        GetSuzerainRelationData("弱关联", keyFieldValue, returnDs);
                        break;
                    case "领主关联":
                        GetSuzerainRelationData("领主关联", keyFieldValue, returnDs);
                        break;
                    case "关联拷贝":   //(0) 
                        //字段是拷贝关联特殊业务处理-在数据集加载具体数据
                        EMDetailDataVindicationDataSetOpeartor eDDVsetOper = new EMDetailDataVindicationDataSetOpeartor();
                        DataSet retDataSet = eDDVsetOper.GetRelationCopyDataAndExendField(iFunCode, returnDs, strKeyFieldVal, _clientCache,
                            this._relationCopyDataValue, out strImageJosnData);
                        if (retDataSet != null)
                        {
                            // A null result keeps the template with its defaults instead of
                            // replacing it.
                            returnDs = retDataSet;
                        }
                        break; ;
                    default:
                        break;
                }
                // Marks the defaulted and relation-filled values as the rows' original state, so
                // they are not reported as pending changes.
                returnDs.AcceptChanges();
            }
            #endregion
        }
        else
        {
            string checkXml, relationXML, errMsg;

            checkXml = "";
            relationXML = "";
            errMsg = "";
            if (!(iOpenType == BrowseMode.CopyAdd.ToString()))
            {
                // Any open type other than CopyAdd, such as an edit mode, is fetched as Browse.
                iOpenType = BrowseMode.Browse.ToString();
            }
            bool isBool = dvSer.GetMasterAndDetailRecordSetXML(
            Convert.ToInt32(funcode),
            keyFieldValue,
            iOpenType,
            userID,
            out checkXml,
            out relationXML,
            out errMsg);
            // A successful call with empty XML also leaves the empty DataSet in place.
            if (isBool && !string.IsNullOrEmpty(checkXml))
            {
                //根据忽略权限模式，得到要显示的数据
                returnDs = DSXmlConvertor.GetDSFromXml(checkXml);
            }
        }
        //返回具体的表单记录集
        return returnDs;
    }

    //根据关联的类型,判断关联哪个数据，加载关联数据

    #region 取得领主或者弱关联的数据
    private void GetSuzerainRelationData(string RelationMode, string keyValue, DataSet ReturnDS)
    {
        //如果是 领主 关联
        if (RelationMode == "领主关联")
        {
            EMDataVindicatorSer dvSer = new EMDataVindicatorSer();
            string xml, errMsg;
            // The configuration supplies the field to match the key against
            // (SuzerainRelationFieldName) and the field sent as the import target
            // (DependencyRelationFieldName); only the first configuration row is used, and errMsg
            // is not passed back.
            if (dvSer.GetSuzerainRelationConfig(RelationFunCode, FunCode, out xml, out errMsg))//根据MainFunctionID AssociateFunctionID得到配置信息
            {
                DataSet configDS = DSXmlConvertor.GetDSFromXml(xml);
                if (!DataSetUtil.IsEmptyRows(configDS))
                {
                    DataRow configDR = configDS.Tables[0].Rows[0];
                    GetAssAddRelationData(configDR["SuzerainRelationFieldName"].ToString(),
                                          FunCode,
                                          configDR["DependencyRelationFieldName"].ToString(),
                                          keyValue, ReturnDS, out errMsg);
                }
            }
        } //如果是 弱 关联
        else if (RelationMode == "弱关联")
        {
            EMDataVindicatorSer dvSer = new EMDataVindicatorSer();
            string xml, errMsg;
            if (dvSer.GetDispRelationConfigData(RelationFunCode, FunCode, out xml, out errMsg))//根据MainFunctionID AssociateFunctionID得到配置信息
            {
                DataSet configDS = DSXmlConvertor.GetDSFromXml(xml);
                if (!DataSetUtil.IsEmptyRows(configDS))
                {
                    DataRow configDR = configDS.Tables[0].Rows[0];
                    // This must come before the call, because GetAssAddRelationData reads
                    // relationFunCode to choose controls and to call the reference service;
                    // int.Parse throws if the configured value is not numeric.
                    relationFunCode = int.Parse(configDR["MainGNID"].ToString());//时间限制的str必须放在上面
                    GetAssAddRelationData(configDR["MainRelationFieldName"].ToString(),
                                          int.Parse(configDR["RelationGNID"].ToString()),
                                          configDR["RelationFieldName"].ToString(),
                                          keyValue,
                                          ReturnDS, out errMsg);
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Set in GetDVDataSet; null until then.
    /// </summary>
    private EMClientDataCache clientCache;
    /// <summary>
    /// 加载关联模块数据
    /// </summary>
    /// <param name="iFunCode">模块代码</param>
    private string LoadRelationFunData(EMClientDataCache _clientCache, int iFunCode, string strKeyFieldVal, EMDataVindicatorSer dvSer, DataSet ReturnDs, SysModuleList oM, string errMsg)
    {

        //如果是明细关联，必须要检查操作选项
        int operType = 1;//只检查在一个存储过程补丁 说关联也应该检查
        // 明细关联 looks up configurations whose AssociateOper is 0, and every other mode looks up 1,
        // so the same module pair can have separate settings per mode.
        if (RelationMode == "明细关联")
        {
            operType = 0;
        }

        //------------获取关联字段配置信息 开始------------
        SysModuleAssociateConfig oF = _clientCache.SysModuleAssociateConfig.FindFirst(
                  new string[] { "MainFunctionID", "AssociateFunctionID", "AssociateMode", "AssociateOper" },
                  new object[] { this.RelationFunCode, iFunCode, this.RelationMode, operType });
        //------------获取关联字段配置信息 结束------------

        if (oF != null)
        {
            DataSet mainDS = null;
            string xmlMainDS;
            CalnoTro cService = new CalnoTro();
            // The linked record is read with the relation module code as it was before the
            // reassignment below.
            if (cService.GetTableData(this.relationFunCode, oF.MainAsscoiateFieldName, strKeyFieldVal, out xmlMainDS, out errMsg))//获取关联单据的值
            {
                mainDS = DSXmlConvertor.GetDSFromXml(xmlMainDS);
            }
            else
            {
                throw new Exception(errMsg);
            }
            //请求关连的单据 获取字段名称
            string str = "";
            string AsscoiateFieldName = oF.AsscoiateFieldName;
            if (!DataSetUtil.IsEmptyRows(mainDS))
            {
                // Only the first row is read; if there are no rows the reference lookup runs with
                // an empty value.
                str = mainDS.Tables[0].Rows[0][oF.MainAsscoiateFieldName].ToString();
            }

            if (oM.InputFunctionID != 0)//如果是输入模块， 参照：修改时 用功能模块 。
            {
                // Replaces RelationFunCode on the instance for the reference call below and for
                // any later call that uses this object.
                RelationFunCode = oM.InputFunctionID;
            }
            GetAssAddRelationData(oF.MainAsscoiateFieldName,
                                  iFunCode,
                                 AsscoiateFieldName,
                                  str, ReturnDs, out errMsg);
            //关联参照结束
        }
        return errMsg;
    }
    //关联参照开始
    private void GetAssAddRelationData(string AsscoiateFieldName, int iFunCode, string relationFieldName,
                                       string keyFieldVal, DataSet ReturnDs, out string errMsg)
    {
        CiteData_Ser citeDataSer = new CiteData_Ser();  //声明参照远程服务类
        string CwText = "";
        StringBuilder xmlImptSB = new StringBuilder();  //存储导入条件的xml
        // CwText is empty, so this append and the one at 335 add nothing.
        xmlImptSB.Append(CwText);      //条件一为了补，不用改
        // Opens the import XML with an empty element for relationFieldName, so the service knows
        // which field to fill.
        xmlImptSB.Append(
         "<NewDataSet>" + CwText + "<" + relationFieldName + "></" + relationFieldName + ">");

        //遍历所有可输入控件，如果返回DataSet包含该记录，设置值           		
        foreach (FormInputUIControl item in clientCache.FormInputUIControl.FindAll(new string[] { "EMGNID", "EMImputType" },
                                            new object[] { relationFunCode, (int)ControlType.ComboxForText }))
        {
            string fieldName = item.EMFieldName;
            // Needs at least one row in the first table. For example, with relationFieldName A and
            // a text combo control for column B holding x&y, the import XML becomes
            // <NewDataSet><A></A><B>x&amp;y</B></NewDataSet>; values are escaped, element names
            // are not.
            if (ReturnDs.Tables[0].Columns.Contains(fieldName) && (relationFieldName != fieldName))//如果是本表单的字段
            {
                xmlImptSB.Append(
                    "<" + fieldName + ">" + System.Security.SecurityElement.Escape(ReturnDs.Tables[0].Rows[0][fieldName].ToString()) + "</" + fieldName + ">");
            }
        }
        xmlImptSB.Append("</NewDataSet>");

        //生成条件XML
        StringBuilder xmlWhereSB = new StringBuilder();  //存储 条件的数据xml
        xmlWhereSB.Append(CwText);
        // Example: field name F and key 12 give <NewDataSet><Table><F>12</F></Table></NewDataSet>.
        xmlWhereSB.Append(
            "<NewDataSet><Table>" + "<" + AsscoiateFieldName + ">" + System.Security.SecurityElement.Escape(keyFieldVal) + "</" + AsscoiateFieldName
             + "></Table></NewDataSet>");

        string retData;
        citeDataSer.GetSingleCiteData(this.relationFunCode, iFunCode, relationFieldName, xmlWhereSB.ToString(),
                                        xmlImptSB.ToString(), out retData, out errMsg);
        // An empty reply leaves the DataSet untouched; errMsg is handed to the caller without
        // being checked here.
        if (!string.IsNullOrEmpty(retData))
        {
            LoadExtendFieldListValue(retData, ReturnDs);//为扩展列表赋值
        }
    }

    private void LoadExtendFieldListValue(string strData, DataSet ReturnDs)
    {
        XmlDocument xml = MinoLix.Util.Xml.XmlOperator.Load(strData);
        foreach (DataColumn iDataColumn in ReturnDs.Tables[0].Columns)
        {
            string strValue = "";
            try
            {
                // Any exception from this lookup, such as a column with no matching element, skips
                // that column instead of aborting the load.
                strValue = MinoLix.Util.Xml.XmlOperator.GetInnerXml(xml, iDataColumn.ColumnName);
            }
            catch
            {
                //判断导航条件里字段是否存在数据集里
                continue;
            }
            // Empty values do not overwrite what is already there, so defaults loaded earlier
            // survive unless the reference reply supplies a value.
            if (!string.IsNullOrEmpty(strValue))
            {
                ReturnDs.Tables[0].Rows[0][iDataColumn.ColumnName] = strValue;
            }
        }
    }
}
