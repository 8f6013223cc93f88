/*
 * Builds the detail-tab area of a page in three forms: an Ext JS TabPanel script, a DevExpress
 * ASPxPageControl, and jQuery UI tab markup with its start-up script. The Ext and jQuery UI forms
 * read relation and dependency configuration for a function code from EMDataVindicatorSer. They
 * keep only functions for which the user's PopedomOperate record grants at least one of Add,
 * Modify, Delete, Complement or Browse. The DevExpress form and AddTab instead list functions from
 * the XML that EMDBOperateDController returns. Each tab holds an empty iframe whose id carries the
 * function id, so client script can load content into it later, and each builder reports a tab
 * count through iInt.
 */
using System.Text;
using System.Xml;
using System.Web.UI.HtmlControls;
using DevExpress.Web;

using MinoLix.Util.Xml;
using MinoLix.DataVindicationServer;
using MinoLix.EMData;
using MinoLix.EMDBDControl;
using Mirono.DEO.Typed;
 

namespace MinoLix.DCDetailTab
{
    public class EMDCDetailTabCreator
    {
        /// <summary>
        /// Pixel width written into the Ext TabPanel config; it stays 0 until TabWidth is set, so
        /// set it before calling CreateRelationDetailTab.
        /// </summary>
        private int _tabWidth;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EMDCDetailTabCreator()
        {
        }

        /// <summary>
        /// Tab宽度
        /// </summary>
        public int TabWidth
        {
            get
            {
                return this._tabWidth;
            }
            set
            {
                this._tabWidth = value;
            }
        }

        /// <summary>
        /// 创建明细Tab
        /// </summary>
        /// <param name="iFunCode"></param>
        /// <param name="language"></param>
        /// <param name="iHeight"></param>
        /// <param name="strUserID"></param>
        /// <param name="EntitySetOp"></param>
        /// <param name="iInt"></param>
        /// <returns></returns>
        public string CreateRelationDetailTab(int iFunCode, string language, int iHeight, string strUserID, EntitySet<PopedomOperate> EntitySetOp, out int iInt)
        {
            StringBuilder builder = new StringBuilder();
            // Receives FirstFunCode from AddDVDetailTab, which sets it to 0 and never changes it,
            // so the emitted FirstFunCode variable is 0.
            int iSFirstFunCode =0;

            //添加布局代码
            builder.Append("Ext.onReady(function(){    ");
            //关系表和依赖表（明细关系）
            builder.Append("    DetailRelationtabs = new Ext.TabPanel({");
            // Ext renders the panel into the element with id div_RelationDetailTab, so the page
            // needs an element with that id.
            builder.Append("        renderTo:'div_RelationDetailTab',");
            builder.Append("        minTabWidth: 100,");
            builder.Append("        margins:'0 0 0 0',");
            builder.Append("        enableTabScroll:true,");
            // Width and height are concatenated as bare numbers, which Ext reads as pixels; for
            // example TabWidth 800 and iHeight 300 give width:800, and height:300.
            builder.Append("        width:" + this._tabWidth + ",");
            builder.Append("        height:" + iHeight + ",");
            // Index 0 selects the first emitted item, which is the first permitted relation tab
            // when there is one.
            builder.Append("        activeTab: 0,");
            builder.Append("        defaults: {autoScroll:true},");
            builder.Append("        items:[");
            //添加明细
            builder.Append("            " + AddDVDetailTab(iFunCode, language, strUserID, EntitySetOp, out iSFirstFunCode, out iInt));
            builder.Append("        ]");
            builder.Append("    });");
            // FirstFunCode is declared as a global in the same script string, after the onReady
            // call.
            builder.Append("});var FirstFunCode="+iSFirstFunCode+";");
     
            return builder.ToString();
        }


        /// <summary>
        /// Builds a DevExpress page control whose first tab, 快捷统计, hosts divdata, followed by one
        /// tab per FunName element in the detail function list XML. iInt returns the XML tab count
        /// plus one for that first tab; for example, three FunName nodes give 4. When the list call
        /// fails, the control has only the first tab and iInt is 1.
        /// </summary>
        public static ASPxPageControl CreateDevDetailTab(int iFunCode, string language, int iHeight, string strUserID, HtmlGenericControl divdata, out int iInt)
        {
            iInt = 0;
            ASPxPageControl ASPxPageControl1 = new ASPxPageControl();
            ASPxPageControl1.ID = "ASPxPageControl1";
            ASPxPageControl1.ClientInstanceName = "detailTabPage";
            ASPxPageControl1.ActiveTabIndex = 0;
            ASPxPageControl1.CssFilePath = "~/App_Themes/Aqua/{0}/styles.css";
            ASPxPageControl1.CssPostfix = "Aqua";
            ASPxPageControl1.EnableTabScrolling = true;
            ASPxPageControl1.EncodeHtml = false;
            ASPxPageControl1.Height = System.Web.UI.WebControls.Unit.Parse("100%");
            ASPxPageControl1.TabAlign = DevExpress.Web.TabAlign.Center;
            ASPxPageControl1.RightToLeft = DevExpress.Utils.DefaultBoolean.False;
            ASPxPageControl1.SpriteCssFilePath = "~/App_Themes/Aqua/{0}/sprite.css";
            ASPxPageControl1.TabSpacing = System.Web.UI.WebControls.Unit.Parse("3px");
            ASPxPageControl1.Width = System.Web.UI.WebControls.Unit.Parse("100%");
            ASPxPageControl1.ContentStyle.Paddings.Padding = System.Web.UI.WebControls.Unit.Parse("0px");
            // Clicking a tab calls the client function LoadDetailTabContent, which the page must
            // define; the tabs are created with empty iframes and nothing here fills them.
            ASPxPageControl1.ClientSideEvents.TabClick = "function(s, e) {LoadDetailTabContent(s,e);}";
            ASPxPageControl1.ContentStyle.Border.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            ASPxPageControl1.ContentStyle.Border.BorderWidth = System.Web.UI.WebControls.Unit.Parse("1px");

            DevExpress.Web.TabPage pageView = new DevExpress.Web.TabPage();
            pageView.Name = "快捷统计";
            pageView.Text = "快捷统计";

            DevExpress.Web.ContentControl txtView = new DevExpress.Web.ContentControl();
            txtView.Controls.Add(divdata);
            pageView.Controls.Add(txtView);

            ASPxPageControl1.TabPages.Add(pageView);

            StringBuilder builder = new StringBuilder();
            EMDBOperateDController dcollector = new EMDBOperateDController();
            string strDetailListXml;
            string strPlug;
            // Fills strDetailListXml with the function list; strPlug is not read here.
            bool bResult = dcollector.GetDetailRelationFuntionList(iFunCode, strUserID, language, out strDetailListXml, out strPlug);
            if (bResult)
            {
                XmlDocument xmlDocument = XmlOperator.Load(strDetailListXml);
                XmlNodeList elementList = xmlDocument.GetElementsByTagName("FunName");
                XmlNodeList idList = xmlDocument.GetElementsByTagName("funId");
                XmlNodeList adminList = xmlDocument.GetElementsByTagName("Admin");
                // FunName and funId nodes are matched by position through iInt, so the n-th funId
                // must belong to the n-th FunName; if there are fewer funId nodes, idList[iInt] is
                // null and the loop throws.
                foreach (XmlNode node in elementList)
                {

                    DevExpress.Web.TabPage pageQuery = new DevExpress.Web.TabPage();
                    // The tab name is the function id, and the iframe id below is "iframe"
                    // followed by that id; for example, funId 105 gives iframe105.
                    pageQuery.Name = idList[iInt].InnerText;
                    pageQuery.Text = elementList[iInt].InnerText;

                    DevExpress.Web.ContentControl txtQuery = new DevExpress.Web.ContentControl();
                    HtmlGenericControl txt = new HtmlGenericControl("div");
                    txt.InnerHtml = "<iframe frameborder=\"0\" id=\"iframe" + pageQuery.Name + "\" style=\"width:100%; height:100%;\"></iframe>";
                    txtQuery.Controls.Add(txt);

                    pageQuery.Controls.Add(txtQuery);

                    ASPxPageControl1.TabPages.Add(pageQuery);
                    iInt++;
                }

            }
            // Tab项的ID从0开始，所以这里iInt加1
            iInt++;
            return ASPxPageControl1;
        }

        /// <summary>
        /// Builds the Ext item objects for CreateRelationDetailTab, with relation rows first
        /// (tagged RelationConfig) and dependency rows after them (tagged SuzerainConfig). iInt
        /// counts the emitted items.
        /// </summary>
        private static string AddDVDetailTab(int iFunCode, string language, string strUserID, EntitySet<PopedomOperate> EntitySetOp, out int FirstFunCode, out int iInt)
        {
            EMDataVindicatorSer dataVindicator = new EMDataVindicatorSer();
            StringBuilder builder = new StringBuilder();
            FirstFunCode = 0;           
            iInt = 0;
            string strRelationDetailXml = string.Empty;
            string strDependencyDetailXml = string.Empty;
            string strPlug = string.Empty;
            // Loads both XML configs; if the call returns false, nothing is appended and the
            // method returns the empty string.
            if (dataVindicator.GetRelationDetailTabConfigData(iFunCode, language, out strDependencyDetailXml, out strRelationDetailXml, out strPlug))
            {
                //遍历关系表
                System.Data.DataSet  dsRelation = DSXmlConvertor.GetDSFromXml(strRelationDetailXml);
                foreach (System.Data.DataRow row in dsRelation.Tables[0].Rows)
                {
                    // int.Parse throws if RelationGNID is empty or not numeric, which stops the
                    // whole build.
                    int iRelationGnId = int.Parse(row["RelationGNID"].ToString());
                    // Permissions are fetched per related function id and replace the EntitySetOp
                    // passed in, so the caller's set does not decide which tabs appear.
                    EntitySetOp = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(strUserID, iRelationGnId));
                    PopedomOperate operate = EntitySetOp.FindFirst("FunctionID", iRelationGnId);
                    if (null != operate)
                    {
                        // A row becomes a tab only if a PopedomOperate exists for that function id
                        // and grants any of these five operations; otherwise the row is skipped
                        // without notice.
                        if (operate.Add || operate.Modify || operate.Delete || operate.Complement || operate.Browse)
                        {
                            builder.Append("{");
                            // The title is JS-escaped and written into a single-quoted JS string.
                            builder.Append("title: '" + System.Web.HttpUtility.JavaScriptStringEncode(row[language].ToString()) + "',");
                            builder.Append("FunCode: '" + iRelationGnId + "',");
                            builder.Append("RelationType: 'RelationConfig',");
                            builder.Append("listeners: {activate: ActivateRelationDetail},");
                            // The iframe id is iframeRelationDetail followed by the id, for
                            // example iframeRelationDetail42; ActivateRelationDetail is a client
                            // function that the activate listener calls.
                            builder.Append("html: '<iframe id=\"iframeRelationDetail" + iRelationGnId + "\" frameborder=\"0\" style=\"width:100%;height:100%;\"></iframe>'");
                            builder.Append("}");
                            // Every item ends with a comma, and the final one is trimmed before
                            // the method returns.
                            builder.Append(",");
                            iInt++;
                        }
                    }
                }

                //遍历依赖表 
                System.Data.DataSet dsDependency = DSXmlConvertor.GetDSFromXml(strDependencyDetailXml);
                int j = 0;
                foreach (System.Data.DataRow row in dsDependency.Tables[0].Rows)
                {
                    // Uses the same permission filter as the relation loop, but the id comes from
                    // DependencyGNID and the item is tagged SuzerainConfig.
                    int iDependencyGnId = int.Parse(row["DependencyGNID"].ToString());
                    EntitySetOp = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(strUserID, iDependencyGnId));
                    PopedomOperate operate = EntitySetOp.FindFirst("FunctionID", iDependencyGnId);
                    if (null != operate)
                    {
                        if (operate.Add || operate.Modify || operate.Delete || operate.Complement || operate.Browse)
                        {
                            builder.Append("{");
                            builder.Append("title: '" + System.Web.HttpUtility.JavaScriptStringEncode(row[language].ToString()) + "',");
                            builder.Append("FunCode: '" + iDependencyGnId + "',");
                            builder.Append("RelationType: 'SuzerainConfig',");
                            builder.Append("listeners: {activate: ActivateRelationDetail},");
                            builder.Append("html: '<iframe id=\"iframeRelationDetail" + iDependencyGnId + "\" frameborder=\"0\" style=\"width:100%;height:100%;\"></iframe>'");
                            builder.Append("}");
                            builder.Append(",");
                            j++;
                            iInt++;
                        }
                    }
                }



            }

            // Removes only the last comma, so "{...},{...}," becomes "{...},{...}"; an empty
            // builder is returned as it is, because Substring(0, -1) would throw.
            if (string.IsNullOrEmpty(builder.ToString()))
                return builder.ToString();
            else
                return builder.ToString().Substring(0, builder.ToString().Length - 1);
        }

        /// <summary>
        /// 使用jQuery UI tab创建详细信息区
        /// </summary>
        /// <param name="iFunCode"></param>
        /// <param name="language"></param>
        /// <param name="strUserID"></param>
        /// <param name="EntitySetOp"></param>
        /// <param name="iInt"></param>
        /// <returns></returns>
        public string CreateDVDetailJQUITab(int iFunCode, string language, string strUserID, EntitySet<PopedomOperate> EntitySetOp, int tabContentH,  string renderTo, out int iInt, out string scriptStr)
        {
            // Builds jQuery UI tab markup: a <ul> of links followed by one div per tab. Relation
            // tabs come before dependency tabs, and the same permission filter as AddDVDetailTab
            // applies. The start-up script goes out through scriptStr and the tab count through
            // iInt.
            EMDataVindicatorSer dataVindicator = new EMDataVindicatorSer();
            StringBuilder sb = new StringBuilder();
            StringBuilder sbTabDivs = new StringBuilder();
            StringBuilder sbTabScript = new StringBuilder();
            string strDataVindicationStructureXml = string.Empty;// 数据详细关系树
            string strdependencyStructureXml = string.Empty;//依赖关系详细树
            scriptStr = string.Empty;
            string strPlug = string.Empty;
            iInt = 0;
            if (dataVindicator.GetRelationDetailTabConfigData(iFunCode, language, out strdependencyStructureXml, out strDataVindicationStructureXml, out strPlug))
            {
                sb.Append("<ul>");
                 
                //遍历关系表
                 System.Data.DataSet  dsRelation = DSXmlConvertor.GetDSFromXml(strDataVindicationStructureXml);
                foreach (System.Data.DataRow row in dsRelation.Tables[0].Rows)
                {
                    int iRelationGnId = int.Parse(row["RelationGNID"].ToString());
                    EntitySetOp = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(strUserID, iRelationGnId));
                    PopedomOperate operate = EntitySetOp.FindFirst("FunctionID", iRelationGnId);
                    if (null != operate)
                    {
                        if (operate.Add || operate.Modify || operate.Delete || operate.Complement || operate.Browse)
                        {
                            sb.Append("<li >");
                            // iInt also serves as the panel index, so link #tabs-N points at the
                            // div tabs-N appended below; two relation tabs and one dependency tab
                            // give tabs-0 to tabs-2 and iInt 3. The localized name fills both the
                            // title attribute and the link text.
                            sb.AppendFormat("<a href=\"{0}\" title=\"{1}\" FunCode=\"{2}\" RelationType=\"RelationConfig\">{3}</a>", "#tabs-"+iInt, row[language].ToString(), iRelationGnId, row[language].ToString());
                            sb.Append("</li>");

                            sbTabDivs.AppendFormat("<div  id=\"tabs-{0}\">", iInt);
                            // Content height is fixed at tabContentH pixels (400 gives
                            // height:400px), and this iframe id includes a hyphen, as in
                            // iframeRelationDetail-42.
                            sbTabDivs.AppendFormat("<iframe id=\"{0}\" frameborder=\"0\"  style=\"width: 100%;height:{1};\"></iframe>", "iframeRelationDetail-"+iRelationGnId, tabContentH+"px");
                            sbTabDivs.Append("</div>");
                            iInt++;
                        }
                    }
                }

                //遍历依赖表 
                System.Data.DataSet dsDependency = DSXmlConvertor.GetDSFromXml(strdependencyStructureXml);
                foreach (System.Data.DataRow row in dsDependency.Tables[0].Rows)
                {
                    int iDependencyGnId = int.Parse(row["DependencyGNID"].ToString());
                    EntitySetOp = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(strUserID, iDependencyGnId));
                    PopedomOperate operate = EntitySetOp.FindFirst("FunctionID", iDependencyGnId);
                    if (null != operate)
                    {
                        if (operate.Add || operate.Modify || operate.Delete || operate.Complement || operate.Browse)
                        {
                            sb.Append("<li >");
                            sb.AppendFormat("<a href=\"{0}\" title=\"{1}\" FunCode=\"{2}\" RelationType=\"SuzerainConfig\">{3}</a>", "#tabs-"+iInt, row[language].ToString(),iDependencyGnId, row[language].ToString());
                            sb.Append("</li>");

                            sbTabDivs.AppendFormat("<div  id=\"tabs-{0}\">", iInt);
                            sbTabDivs.AppendFormat("<iframe id=\"{0}\" frameborder=\"0\"  style=\"width: 100%;height:{1};\"></iframe>", "iframeRelationDetail-" + iDependencyGnId, tabContentH + "px");
                            sbTabDivs.Append("</div>");
                            iInt++;
                        }
                    }
                }

                // renderTo is placed inside a quoted jQuery selector, so it must be a selector
                // such as #tabs; the show option calls tabShowHandler, which the page must define.
                sbTabScript.Append(@" $(function () { DetailRelationtabs= $(""" + renderTo + @""").tabs({active: 0, show: function (event, ui) { tabShowHandler(event, ui); }  }); });");// （function（event，ui））前台JS方法需要手动创建，建议搜索jquery ui Manual！
                sb.Append("</ul>");
            }
            scriptStr = sbTabScript.ToString();
            // The panel divs follow the closing </ul>, the layout jQuery UI tabs reads; when
            // config loading fails both builders are empty and the method returns an empty string
            // with an empty scriptStr.
            return sb.Append(sbTabDivs).ToString();
        }

        /// <summary>
        /// 添加tab,过时.将用AddDVDetailTab替代
        /// </summary>
        private static string AddTab(int iFunCode, string language, string strUserID, out int FirstFunCode, out int iInt)
        {
            // Builds Ext items from the EMDBOperateDController function list rather than from
            // relation config, with FirstFunCode taken from the first funId.
            iInt = 0;
            FirstFunCode=0;
            StringBuilder builder = new StringBuilder();
            EMDBOperateDController dcollector = new EMDBOperateDController();
            string strDetailListXml;
            string strPlug;
            if (dcollector.GetDetailRelationFuntionList(iFunCode, strUserID, language, out strDetailListXml, out strPlug))
            {
                XmlDocument xmlDocument = XmlOperator.Load(strDetailListXml);
                XmlNodeList elementList = xmlDocument.GetElementsByTagName("FunName");
                XmlNodeList idList = xmlDocument.GetElementsByTagName("funId");
                XmlNodeList adminList = xmlDocument.GetElementsByTagName("Admin");
                foreach (XmlNode node in elementList)
                {
                    if (iInt == 0)
                    {
                        FirstFunCode = int.Parse(idList[iInt].InnerText);
                    }
                    builder.Append("{");
                    builder.Append("title: '" + elementList[iInt].InnerText + "',");
                    builder.Append("handler: '" + elementList[iInt].InnerText + "',");
                    builder.Append("FunCode: '" + idList[iInt].InnerText + "',");
                    builder.Append("listeners: {activate: handleActivate},");
                    // 加上用户记录操作权限
                    builder.Append("html: '<iframe id=\"iframe" + idList[iInt].InnerText + "\" PopedomLevel=\"" + adminList[iInt].InnerText + "\" name=\"" + idList[iInt].InnerText  + "\" frameborder=\"0\" style=\"width:100%;height:100%;\"></iframe>'");
                    builder.Append("}");
                    // Commas go only between items, so unlike AddDVDetailTab no trailing comma
                    // needs trimming.
                    if (iInt < elementList.Count - 1)
                    {
                        builder.Append(",");
                    }                    
                    iInt++;
                }
            }
            return builder.ToString();
        }
    }
}
