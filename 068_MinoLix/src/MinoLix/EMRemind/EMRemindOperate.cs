/*
 * Handles AJAX requests for reminders: ExecRemindAjax reads an ExecMode element from the posted
 * XML, picks one branch, and each branch reads its own parameters from the same document and
 * returns a string. Modes that read ClientCache need it assigned first. In RemindGUID, a search
 * condition is looked up by caption, its placeholders are filled with the user id and dates from
 * the user's personal settings, and a search GUID is returned; ModGUIDFields then rewrites the
 * field list in that GUID's stored session XML from the user's pre-warning config. The other
 * branches delete, create, page and serialize reminders, save the ahead-days setting, and report a
 * module's execute mode.
 */
using System;
using System.Linq;
using MinoLix.EMData;
using System.Data;
using MinoLix.DataBaseClient;

using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.CreateSearchDataXml;
using Mirono.DEO.Typed;
using MilaVan;
using MinoLix.Util.Str;
using System.Xml;
using MinoLix.GeneralService;
using MinoLix.Remind.RemindDal;
using MinoLix.Util.DS;
using Newtonsoft.Json;

namespace MinoLix.EMRemind
{
    public class EMRemindOperate
    {
        /// <summary>
        /// Shared by the RemindGUID, EMSynthesisRemind, FunctionDataXml and EditAheadDate branches;
        /// if it is still null when one of them runs, a NullReferenceException is thrown.
        /// </summary>
        private EMDataCache.EMClientDataCache _clientCache;

        public EMDataCache.EMClientDataCache ClientCache
        {
            get { return _clientCache; }
            set { _clientCache = value; }
        }

        /// <summary>
        /// An unknown ExecMode, or a branch that finds no matching data, leaves sResult as the
        /// empty string that is returned.
        /// </summary>
        public string ExecRemindAjax(XmlDocument oDoc)
        {
            EMRemindServer oService = new EMRemindServer();
            EMPersonalityBiz oServiceBasic = new EMPersonalityBiz();
            string sResult = "";

            string sExecMode = XmlOperator.GetInnerText(oDoc, "ExecMode");

            switch (sExecMode)
            {
                case "DeleteRemindInfo":
                    string strKeyVal = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");

                    oService.DeleteRemindInfo(strKeyVal, out sResult);

                    break;
                case "RemindGUID":
                    //功能名称的中文名称（非菜单名称）
                    string strCaption = XmlOperator.GetInnerText(oDoc, "Caption");
                    string strUserId = XmlOperator.GetInnerText(oDoc, "UserID");
                    string sGUID = XmlOperator.GetInnerText(oDoc, "sGUID");
                    string language = XmlOperator.GetInnerText(oDoc, "Language");
                    string FunCode = XmlOperator.GetInnerText(oDoc, "iLikeFunCode");
                    // Defaults give a window of 7 days back to 7 days ahead; a value from the
                    // user's personal config replaces both.
                    int DefaultRemindNumber = -7;
                    int DefaultRemindAheadDateNumber = 7;

                    //去提醒设置中获取数据提取提醒条件相关的值
                    EMRemindServer oRemind = new EMRemindServer();
                    string strCaptionXml;
                    string user_setting;
                    oRemind.GetRemindCaption(out strCaptionXml, out user_setting);

                    DataSet objSet = OperateDataSet.OperateDataSet.ToDataSet(strCaptionXml);
                    // The caption must match EMCaption exactly; quotes are doubled so a caption
                    // containing an apostrophe cannot break the filter expression.
                    DataRow[] arrRows = objSet.Tables[0].Select("EMCaption='" + EscapeFilterValue(strCaption) + "'");

                    // With no matching caption nothing is searched and the branch returns "".
                    if (arrRows.Length > 0)
                    {
                        string sInputTime = arrRows[0]["EMSearchConditionXml"].ToString();

                        //获取个性配置表中的配置值
                        EntitySet<SysEMPersonalityConfig> oEntity = null;
                        // Personal config is cached per session, keyed by the prefix plus
                        // EMSessionID; EditAheadDate refreshes the same key.
                        ClientCache.LoadPersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + XmlOperator.GetInnerText(oDoc, "EMSessionID"), out oEntity);
                        if (oEntity != null)
                        {
                            DataSet dsPerset = oEntity.ToDataSet();
                            try
                            {
                                // Example: stored value "5" gives DefaultRemindNumber -5 and
                                // DefaultRemindAheadDateNumber 5. A missing user row or a
                                // non-numeric value throws, and the empty catch keeps both
                                // defaults.
                                string c = dsPerset.Tables[0].Select("userid='" + EscapeFilterValue(strUserId) + "'")[0]["DefaultRemindAheadDateNumber"].ToString();
                                DefaultRemindNumber = int.Parse("-" + c);
                                DefaultRemindAheadDateNumber = int.Parse(c);
                            }
                            catch
                            {
                            }
                        }

                        //构造分组网格数据源
                        sInputTime = sInputTime.Replace("@strZrrCode", strUserId);
                        // "@Count+" becomes today plus the ahead days and "@Count-" today minus
                        // them, both as yyyy-MM-dd; "@Fill" is today.
                        sInputTime = sInputTime.Replace("@Count+", DateTime.Now.AddDays(DefaultRemindAheadDateNumber).ToString("yyyy-MM-dd"));
                        sInputTime = sInputTime.Replace("@Count-", DateTime.Now.AddDays(DefaultRemindNumber).ToString("yyyy-MM-dd"));
                        sInputTime = sInputTime.Replace("@Fill", DateTime.Now.ToString("yyyy-MM-dd"));

                        EMGetSearchDataXml oSearchService = new EMGetSearchDataXml();
                        // FunCode must be numeric, or int.Parse throws before the search runs.
                        sResult = oSearchService.GetSearchXmlGuid(ClientCache, "", language, sGUID, int.Parse(FunCode), sInputTime);

                        // The returned GUID identifies the stored search session, whose display
                        // fields are then overwritten from the pre-warning config.
                        ModGUIDFields(sResult, int.Parse(FunCode), strUserId);                        
                    }

                    break;
                case "EMSynthesisRemind":
                    {
                        //获取提醒记录，因为没有查询条件的记录，所以我们使用标题精确匹配的方式来确定数据，用户的记录也可能因为名称被更改而导致取不到值
                        string strFiledVal = XmlOperator.GetInnerText(oDoc, "strFiledVal");
                        string strLanguage = XmlOperator.GetInnerText(oDoc, "strLanguage");
                        string strGUID = XmlOperator.GetInnerText(oDoc, "strGUID");
                        string iGNID = XmlOperator.GetInnerText(oDoc, "strGNID");
                        string strUserid = XmlOperator.GetInnerText(oDoc, "UserID");

                        EMRemindServer oTempServive = new EMRemindServer();

                        string strTempCaptionXml;
                        string setting;
                        oTempServive.GetSynthesisRemind(strFiledVal, out strTempCaptionXml, out setting);

                        DataSet TempObjSet = OperateDataSet.OperateDataSet.ToDataSet(strTempCaptionXml);
                        // An empty result table ends the branch, so "" is returned.
                        if (TempObjSet.Tables[0].Rows.Count == 0)
                            break;
                        string strTempInputTime = TempObjSet.Tables[0].Rows[0]["SearchXml"].ToString().Replace("@strZrrCode", strUserid);
                        // This branch uses a fixed 3 days back and DateTime's default ToString,
                        // which follows the current culture and includes the time; "@Count-" is
                        // not replaced here.
                        strTempInputTime = strTempInputTime.Replace("@Count+", DateTime.Now.AddDays(-3).ToString());

                        strTempInputTime = strTempInputTime.Replace("@Fill", DateTime.Now.ToString());

                        EMGetSearchDataXml oSearchService = new EMGetSearchDataXml();
                        sResult = oSearchService.GetSearchXmlGuid(ClientCache, "", strLanguage, strGUID, int.Parse(iGNID), strTempInputTime);
                        break;
                    }
                case "FunctionDataXml":
                    {
                        string sFunId = XmlOperator.GetInnerText(oDoc, "iLikeFunCode");

                        EntitySet<SysModuleList> sysModules = ClientCache.SysModuleList;
                        // The module is looked up by its numeric FunctionID, and its ExecuteMode
                        // text is the whole response.
                        SysModuleList sysModule = sysModules.FindFirst("FunctionID", int.Parse(sFunId));

                        sResult = sysModule.ExecuteMode;
                        break;
                    }
                case "EditAheadDate":
                    string lUserId = XmlOperator.GetInnerText(oDoc, "UserID");

                    string sSessionId = XmlOperator.GetInnerText(oDoc, "EMSessionID");

                    // ExecMode, UserID and EMSessionID are removed so that InnerXml holds only the
                    // fields to update; the user id is passed separately.
                    oDoc.SelectSingleNode("root").RemoveChild(oDoc.SelectSingleNode("root/ExecMode"));
                    //userID & sessionId用来生成Xml的where条件 不需要更新
                    oDoc.SelectSingleNode("root").RemoveChild(oDoc.SelectSingleNode("root/UserID"));
                    oDoc.SelectSingleNode("root").RemoveChild(oDoc.SelectSingleNode("root/EMSessionID"));

                    sResult = oServiceBasic.UpdateForcibly(lUserId,oDoc.InnerXml);

                    // A new cache object over the same container refreshes the session's personal
                    // config, so a later RemindGUID call reads the new ahead days.
                    new EMDataCache.EMClientDataCache() { DataCacheContainer = ClientCache.DataCacheContainer }.Refresh<SysEMPersonalityConfig>("SysEMPersonalityConfig" + sSessionId);

                    break;
                case "CreateFreeRemind":
                    sResult = CreateFreeRemind(oDoc);
                    break;
                case "RefreshFreeRemind":
                    // The grid is built from the request's paging and size values, and only its
                    // content table HTML is returned.
                    sResult = GetSysRemindGrid(oDoc).GetContentTableHtml();
                    break;
                case "PreWarningConfig":
                    sResult = PreWarningConfig(oDoc);
                    break;
                case "GetRemindInfoByKey":
                    sResult = TransRemindInfoToJSON(oDoc);
                    break;
            }

            return sResult;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal;
        /// null becomes "".
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Json格式化
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        private string TransRemindInfoToJSON(XmlDocument oDoc)
        {
            string jsonStr = "";
            
            BaseRemind remindService = new Remind.RemindDal.BaseRemind();

            string KeyVal = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");

            // The key is passed straight to the service; when the DataSet is empty or has no rows,
            // "" is returned.
            DataSet ds = remindService.GetRemindInfoByKey(KeyVal);

            if (!DataSetUtil.IsEmpty(ds) && !DataSetUtil.IsEmptyRows(ds))
            {
                // Only the first table is serialized, as a JSON array of row objects.
                jsonStr = JsonConvert.SerializeObject(ds.Tables[0]);
            }

            return jsonStr;
        }

        private string PreWarningConfig(XmlDocument oDoc)
        {
            AccessROServer accessROServer = new AccessROServer();

            string result = "";

            string opt = XmlOperator.GetInnerText(oDoc, "Operation");
            string userId = XmlOperator.GetInnerText(oDoc, "UserID");
            // GNID must be numeric, or int.Parse throws before any operation runs.
            int gnid = int.Parse(XmlOperator.GetInnerText(oDoc, "GNID"));
            string visibleFieldList = XmlOperator.GetInnerText(oDoc, "VisibleFieldList");

            string errMsg = "";

            // Result codes: first digit 0 for Update or 1 for Insert, second digit 1 for success
            // or 0 for failure, e.g. a failed insert gives "10". Any other Operation returns "",
            // and errMsg is not passed back.
            if (opt == "Update")
            {
                if (accessROServer.GetPreWarningFieldConfigService().UpdateConfig(gnid, userId, visibleFieldList, out errMsg))
                {
                    result = "01";
                }
                else
                {
                    result = "00";
                }
            }
            else if (opt == "Insert")
            {
                if (accessROServer.GetPreWarningFieldConfigService().InsertConfig(gnid, userId, visibleFieldList, out errMsg))
                {
                    result = "11";
                }
                else
                {
                    result = "10";
                }
            }

            return result;

        }


        //创建自由文本提醒
        public string CreateFreeRemind(XmlDocument oDoc)
        {
            string msg = "";
            string KeyVal = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
            int FunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "FunCode"));
            string Persons = XmlOperator.GetInnerText(oDoc, "Persons");
            string UserID = XmlOperator.GetInnerText(oDoc, "UserID");
            string Content = XmlOperator.GetInnerText(oDoc, "Content");
            EMRemindServer remindService = new EMRemindServer();
            string tmp;
            // Returns "" on success; on failure, the message the service put in tmp.
            bool flag = remindService.CreateFreeRemind(FunCode, KeyVal, UserID, Persons, Content, out tmp);
            if (!flag)
            {
                msg = tmp;
            }
            return msg;
        }

        //刷新自由文本提醒Grid
        public EMGrid GetSysRemindGrid(XmlDocument oDoc)
        {
            string UserId = XmlOperator.GetInnerText(oDoc, "UserId");
            // The "pageCount" element is the page size; the total page count comes back through
            // PageNum and is set on the grid.
            int pageCount = int.Parse(XmlOperator.GetInnerText(oDoc, "pageCount"));
            int CurrentPage = int.Parse(XmlOperator.GetInnerText(oDoc, "CurrentPage"));
            int width = int.Parse(XmlOperator.GetInnerText(oDoc, "Width"));
            int height = int.Parse(XmlOperator.GetInnerText(oDoc, "Height"));
            int PageNum = 0;
            EMGrid Grid = new EMGrid();
            Grid.IsEditGrid = false;
            Grid.SourceData = GetSysRemindDs(UserId, pageCount, CurrentPage, out PageNum);
            Grid.Width = width;
            Grid.PageCount = PageNum;
            Grid.ContentHeight = height;
            Grid.ID = "MainGrid";
            Grid.ClientInstanceName = "MainGrid";
            Grid.Create();
            return Grid;
        }

        //获取自由反馈提醒信息(分页)
        public System.Data.DataSet GetSysRemindDs(string UserId, int pageSize, int currPage, out int PageCount)
        {
            EMRemindServer remindService = new EMRemindServer();
            DataSet MyDs = null;
            string Ds;
            string setting;
            // When the service reports failure MyDs stays null, so callers get a null DataSet and
            // PageCount holds whatever the service assigned.
            if (remindService.GetRemindInfoByPageIndex(UserId, pageSize, currPage, out PageCount, out Ds, out setting))
            {
                MyDs = OperateDataSet.OperateDataSet.ToDataSet(Ds);
            }
            return MyDs;
           
        }

        //获取自由反馈提醒信息
        public System.Data.DataSet GetSysRemindDs(string UserId, int pageSize, int currPage)
        {
            int PageCount = 0;
            // Same query as the paged overload, with the total page count discarded.
            return GetSysRemindDs(UserId, pageSize, currPage, out PageCount);
        }

        /// <summary>
        /// 修改自由文本检索中的SearchXml
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="gnid"></param>
        /// <param name="userID"></param>
        private void ModGUIDFields(string guid, int gnid, string userID)
        {
            string error = "";
            string msg = "";

            AccessROServer accessROServer = new AccessROServer();

            // If the session XML cannot be read, the method returns without changing anything.
            if (accessROServer.GetGeneralService().ReadEMSessionXML(guid, out error, out msg))
            {
                XmlDocument oDoc = new XmlDocument();
                oDoc.LoadXml(msg);

                // Only the first SearchFieldItem element is changed; its text becomes the
                // configured field list.
                XmlNode node = oDoc.GetElementsByTagName("SearchFieldItem")[0];

                string xmlData = "";

                if (accessROServer.GetPreWarningFieldConfigService().GetConfig(gnid, userID, out xmlData, out error))
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(xmlData);

                    // With no config or no rows the session XML keeps its original field list.
                    if (!DataSetUtil.IsEmptyRows(ds))
                    {
                        if (ds.Tables[0].Rows[0]["DisplayFieldList"] != DBNull.Value)
                        {
                            string strFieldList = ds.Tables[0].Rows[0]["DisplayFieldList"].ToString();
                            node.InnerText = strFieldList;

                            accessROServer.GetGeneralService().WriteEMSessionXML(guid, oDoc.InnerXml, EMSessionManagerType.EditSessionXML, out error);
                        }
                        else
                        {
                            // A config row whose DisplayFieldList is null is treated as bad data
                            // and raises an exception, which reaches the RemindGUID caller.
                            throw new Exception("数据库配置错误！");
                        }

                    }
                }
            }
        }
    }
}
