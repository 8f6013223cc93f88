/*
 * Builds the navigation menu of related functions for one record. It reads the user, department
 * and function code from the session XML, and OpenType, KeyFieldVal and isForbidRelateAdd from the
 * request parameters. All work is done on the first request only. It loads the record's
 * collaboration counts and the user's cached rights, and stops with an alert when no rights exist.
 * When OpenType is "0", AddNavList adds a relation group and a common reports group. Otherwise
 * AddNavDCList adds a relation group and, unless forbidden, a "relation add" group. CreatMenuItem
 * parses a function list XML into entries, and AddToRelation keeps only the functions the user
 * holds rights on.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using MinoLix.DataVindicationServer;
using DevExpress.Web;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using Mirono.DEO.Typed;

public partial class EMSoft_DataController_GuanLianGongNong_NewRelation : EMSessionPage
{
    /// <summary>
    /// Holds the XML list of related functions. The AddNav methods overwrite it before each
    /// CreatMenuItem call, and CreatMenuItem reads it.
    /// </summary>
    public string m_FunItemList = "";
    MinoLix.CreateSearchDataXml.EMGetSearchDataXml GetSearchXml = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
    public int iFunCode;
    public string strUserCode = "";
    /// <summary>
    /// Replaced by the ReaderData value from the session XML on the first request.
    /// </summary>
    public int iReader = 30;
    public string strDeptCode = "";
    public string strRelationTitle = "";
    public string str_RelationTitle = "关联";
    public string strRelationAddTitle = "关联增加";
    /// <summary>
    /// Chooses the add mode in CreatMenuItem; the AddNav methods set it before each group is built.
    /// </summary>
    private bool IsAdd = true;
    MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    String strDocumentName = "文件名称";
    String strSPHQ = "审批会签";
    String strXGJL = "相关功能";
    String strFanKui = "反馈信息";
    string strKeyFieldVal = "";
    /// <summary>
    /// Stays false unless the isForbidRelateAdd parameter parses as true; text that does not parse
    /// also leaves it false.
    /// </summary>
    bool bolForbidRelateAdd = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Base page loading, the session reads and the menu building all happen only when the page
        // is not posted back.
        if (!Page.IsPostBack)
        {
            base.Page_Load(sender, e);
            String sGUID = this.GUID;
            this.txtGUID.Value = sGUID;
            String language = Language;

            string strOpenType = XmlParam.GetParamValue("OpenType");
            OpenType.Value = strOpenType;
            #region 获取登录用户信息
            XmlDocument doc = SessionXml;
            strDeptCode = XmlOperator.GetInnerText(doc, "DeptCode");
            // Convert.ToInt32 throws if ReaderData or FunCode is missing text that cannot be
            // parsed as a number.
            iReader = Convert.ToInt32(XmlOperator.GetInnerText(doc, "ReaderData"));
            iFunCode = Convert.ToInt32(XmlOperator.GetInnerText(doc, "FunCode"));
            strUserCode = XmlOperator.GetInnerText(doc, "CurrentUser");
            #endregion
            strKeyFieldVal = XmlParam.GetParamValue("KeyFieldVal");

            if (XmlParam.Contains("isForbidRelateAdd"))
                bool.TryParse(XmlParam.GetParamValue("isForbidRelateAdd"), out bolForbidRelateAdd);

            clientCache.DataCacheContainer = Application;
            //获取子模块信息
            MinoLix.EMData.SysModuleList module = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);

            // Each of these replaces its default caption with language table entry 152, 158, 159
            // or 160, when a translation exists.
            this.GetEMLanguageRef(152, ref strDocumentName, ref strDocumentName);
            this.GetEMLanguageRef(158, ref strSPHQ, ref strSPHQ);
            this.GetEMLanguageRef(159, ref strXGJL, ref strXGJL);
            this.GetEMLanguageRef(160, ref strFanKui, ref strFanKui);

            EMDataVindicatorSer dataSumNum = new EMDataVindicatorSer();
            // The counts come back as one comma-separated string. Index 0 is documents, 1
            // approvals, 2 linked records and 3 feedback. For example, "5,2,1,0" gives 5
            // documents, 2 approvals, 1 linked record and no feedback.
            string[] vindicatorNum = dataSumNum.GetDataSumNum(iFunCode, strKeyFieldVal).Split(',');

            string deptMsg = dataSumNum.GetDeptMsg(strUserCode);
            XmlOperator.Load(deptMsg);

            VindicateCoorpOpBtnCreator vcob = new VindicateCoorpOpBtnCreator();
            vcob.IsAppendDocument = module.NoAttach;
            // The approval button is shown only when the module has a workflow mode that is
            // neither empty nor "none".
            vcob.IsAppendSPHQ = !string.IsNullOrEmpty(module.WorkflowMode) && module.WorkflowMode != "none";
            vcob.IsAppendLinkRecord = module.AllowAttachRelationRecords;
            vcob.IsAppendFanKui = true;
            vcob.IsUseCoorp = module.NoCoordination;

            // int.Parse throws if the string has fewer than four parts or a part is not a number.
            vcob.AppendDocumentNum = int.Parse(vindicatorNum[0]);
            vcob.FanKuiNum = int.Parse(vindicatorNum[3]);
            vcob.LinkRecordNum = int.Parse(vindicatorNum[2]);
            vcob.SPHQNum = int.Parse(vindicatorNum[1]);

            //获取用户明细权限
            EntitySet<PopedomOperate> currentUserPopedomOperate = null;
            // The user's rights are cached per session under "Popedom" plus the session ID.
            clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionID, out currentUserPopedomOperate);
            // With no rights, an alert is written to the response and no menu is added to
            // div_Main.
            if (currentUserPopedomOperate == null || currentUserPopedomOperate.Items.Count == 0)
            {
                string RetMessage = "您没有权限！";
                this.GetEMLanguageRef(1903, ref RetMessage, ref RetMessage);
                Response.Write("<script>alert('" + RetMessage + "');</script>");
                return;
            }

            // Only the non-"0" path uses the button creator and the localized captions.
            if (strOpenType == "0")
                AddNavList(currentUserPopedomOperate, language);
            else
                AddNavDCList(currentUserPopedomOperate, language, vcob, strDocumentName, strXGJL, strFanKui,
                    strSPHQ);
        }
    }

    #region 添加菜单信息
    /// <summary>
    /// The first group lists related functions as content relations (list mode 2, final argument
    /// "0"). The second group, skipped when relation add is forbidden, uses the list fetched with
    /// "1" and keeps only the functions where the user holds the Add right.
    /// </summary>
    private void AddNavDCList(EntitySet<PopedomOperate> oPopeDom, string slanguage, VindicateCoorpOpBtnCreator VCOB,
        string appendDocumentName, string linkRecordTitle, string feedBackTitle, string SPHQTitle)
    {
        EMmenubuilder MENU1 = new EMmenubuilder();

        string RetMessage = "协同信息";
        this.GetEMLanguageRef(306, ref RetMessage, ref RetMessage);
        string FunctionRelation = "关联功能";
        this.GetEMLanguageRef(929, ref FunctionRelation, ref FunctionRelation);
        MinoLix.EMGeneral.IEMGetDataServer GetData = new MinoLix.EMGeneral.EMGetDataServer();
        // CreatMenuItem reads this field rather than its argument, so the field must hold this
        // list when the call on the next lines runs.
        m_FunItemList = GetData.GetRelationFunctionList(iFunCode, 2, strUserCode, slanguage, "内容关联", "0");
        MENU1.ID = "menu1";
        MENU1.CssClass = "mainStyle";
        MENU1.TitleDivClass = "mainTitleStyle";
        IsAdd = false;
        MENU1.AddItemMenu(CreatMenuItem(FunctionRelation, m_FunItemList, oPopeDom, IsAdd));

        if (!bolForbidRelateAdd)
        {
            string strRelationAddText = "关联增加";
            this.IsAdd = true;
            this.GetEMLanguageRef(339, ref strRelationAddText, ref strRelationAddText);
            MinoLix.DBQuery.EMDBQuery GetReader = new MinoLix.DBQuery.EMDBQuery();
            // The field is overwritten here, before the second CreatMenuItem call reads it.
            m_FunItemList = GetData.GetRelationFunctionList(iFunCode, 2, strUserCode, slanguage, "内容关联", "1");
            MENU1.AddItemMenu(CreatMenuItem(strRelationAddText, m_FunItemList, oPopeDom, IsAdd));
        }
        div_Main.Controls.Add(MENU1);
    }
    #endregion

    #region 添加菜单信息
    /// <summary>
    /// Builds the menu for OpenType "0": a relation group from list mode 1, then a common reports
    /// group that is always added, even when it has no entries.
    /// </summary>
    private void AddNavList(EntitySet<PopedomOperate> oPopeDom, string slanguage)
    {
        string FunctionRelation = "关联功能";
        this.GetEMLanguageRef(929, ref FunctionRelation, ref FunctionRelation);
        MinoLix.EMGeneral.IEMGetDataServer GetData = new MinoLix.EMGeneral.EMGetDataServer();
        m_FunItemList = GetData.GetRelationFunctionList(iFunCode, 1, strUserCode, slanguage, "内容关联", "0");

        EMmenubuilder MENU1 = new EMmenubuilder();
        MENU1.ID = "menu1";
        MENU1.CssClass = "mainStyle";
        MENU1.TitleDivClass = "mainTitleStyle";
        IsAdd = false;
        MENU1.AddItemMenu(CreatMenuItem(FunctionRelation, m_FunItemList, oPopeDom, IsAdd));

        //无论如何都要加上常用报表菜单
        string title = "常用报表";
        this.GetEMLanguageRef(1594, ref title, ref title);
        EMmenuItem repItem = new EMmenuItem();
        repItem.ID = "item2";
        repItem.ChildTitle = title;
        repItem.ItemCssClass = "menuItemStyle";
        repItem.ChildTitleDivCSS = "itemTitleStylel";
        repItem.ChildContentCSS = "itemBodyStyle";

        //调用方法
        MinoLix.DBQuery.EMDBQuery reqExe = new MinoLix.DBQuery.EMDBQuery();
        string strContent, nodename;
        // Report templates are looked up by function code, the user's position and the
        // "MainControl" context. Entries are added only when this call reports success; otherwise
        // the reports group stays empty.
        bool istrue = reqExe.GetAssRptTemplateData(iFunCode, true,
            EMSessionBaseInfo.PositionID, "MainControl", out strContent, out nodename);
        if (istrue)
        {
            DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strContent);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Each template becomes an entry titled with its name. The entry's click calls
                // MenuListclickReport with the row's number, occasion and type values.
                repItem.AddChildContent(ds.Tables[0].Rows[i]["模板名称"].ToString(), "MenuListclickReport('" +
                    ds.Tables[0].Rows[i]["编号"].ToString() + "','" + ds.Tables[0].Rows[i]["出现场合"].ToString() + "','" + ds.Tables[0].Rows[i]["类型"].ToString() + "')", null);
            }
            // A template table with no rows still gets one blank entry.
            if (ds.Tables[0].Rows.Count < 1)
                repItem.AddChildContent("", "", null);
        }
        MENU1.AddItemMenu(repItem);//添加到菜单
        div_Main.Controls.Add(MENU1);
    }
    #endregion

    #region 载入菜单信息
    /// <summary>
    /// 增加菜单项
    /// </summary>
    private void AddToRelation(string text, string FunId, PopedomOperate Op, EMmenuItem group, bool IsAddFunCtion)
    {
        // A function without a rights entry produces no menu entry.
        if (Op != null)
        {
            // At least one of the six rights is needed. In add mode the Add right is also
            // required, while the content relation mode accepts any of the six.
            if (Op.Add || Op.Modify || Op.Browse || Op.Complement || Op.Delete || Op.Output)
            {
                if (IsAddFunCtion)
                {
                    if (Op.Add)
                    {
                        // The full list value, with all its '|' parts, is passed to the client
                        // with the mode label. The text is placed inside single quotes in the
                        // script.
                        group.AddChildContent(text, "MenuListClick(\"" + FunId + "\",\"关联增加\",'" + text + "')", null);
                    }
                }
                else
                {
                    group.AddChildContent(text, "MenuListClick(\"" + FunId + "\",\"内容关联\",'" + text + "')", null);
                }
            }
        }
    }
    private EMmenuItem CreatMenuItem(string ItemTitle, string m_FunItemListItem, EntitySet<PopedomOperate> oPopeDom, bool IsAddFun)
    {
        EMmenuItem item = new EMmenuItem();
        item.ID = "item1";
        item.ChildTitle = ItemTitle;
        item.ItemCssClass = "menuItemStyle";
        item.ChildTitleDivCSS = "itemTitleStylel";
        item.ChildContentCSS = "itemBodyStyle";
        // An empty list gives a group with a title and no entries.
        if (m_FunItemList == "")
            return item;
        XmlDocument xdoc = XmlOperator.Load(m_FunItemList);
        // A list with no child nodes gets one blank entry.
        if (xdoc.DocumentElement.ChildNodes.Count < 1)
            item.AddChildContent("", "", null);
        for (int i = 0; i < xdoc.DocumentElement.ChildNodes.Count; i++)
        {
            // Each list node's second child holds a '|'-separated value whose first part is the
            // function ID; for example, "1203|..." gives function 1203.
            string[] funIdParts = xdoc.DocumentElement.ChildNodes[i].ChildNodes[1].InnerText.Split('|');
            PopedomOperate op = oPopeDom.FindFirst("FunctionID", int.Parse(funIdParts[0]));
            EMDataCache.EMClientDataCache oEMClientDataCache = new EMDataCache.EMClientDataCache();
            oEMClientDataCache.DataCacheContainer = this.Application;
            // The entry text is the first matching module's name in the current language, looked
            // up through a cache that points at the Application store.
            SysModuleList[] m_SysModuleList = oEMClientDataCache.SysModuleList.FindAll("FunctionID", Convert.ToInt32(funIdParts[0]));
            string Childtext = m_SysModuleList[0].GetValue(Language).ToString();
            AddToRelation(Childtext, xdoc.DocumentElement.ChildNodes[i].ChildNodes[1].InnerText, op, item, IsAddFun);
        }
        return item;
    }
    #endregion
}
