/*
 * Builds the HTML for a flow-navigation screen. Tab-sheet rows loaded through EMFlowNavBll become
 * SheetInfo values. For each sheet, layout rows loaded from EMRemindServer become ControlInfo
 * values, which are rendered as absolutely positioned panels inside one base panel. The public
 * NavBuild and SecondManNavBuild overloads differ in which sheets they load and how they wrap the
 * rendered markup. Each entry point stores the screen size in _MainWidth and _MainHeight before
 * rendering, because buildBasePanel and getControlInfo compute sizes and offsets from those
 * fields. EMLanguage picks caption columns, and EMPopedomOperate decides which function panels
 * respond to clicks.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using DevExpress.Web;
using MinoLix.EMRemind;
using MinoLix.Util;
using Mirono.DEO.Typed;

namespace MinoLix.FlowNav
{
    public class EMCreateFlowNav
    {
        /// <summary>
        /// Queried once per rendered sheet, in getControlInfo, for that sheet's control layout.
        /// </summary>
        EMRemindServer dbser;
        //存储所有空间数据的结构
        private struct ControlInfo
        {
            public int ID;
            public string ControlID;
            public int ControlLeft;
            public int ControlTop;
            public int ControlHeight;
            public int ControlWidth;
            /// <summary>
            /// Rows with -1 are dropped when loading; 0 renders a plain image; any other value
            /// renders a captioned, permission-checked function panel.
            /// </summary>
            public int EMGNID;
            /// <summary>
            /// File name appended to the FlowNavFunction folder for function panels or the
            /// FlowNavOther folder for plain images.
            /// </summary>
            public string ImgUrl;
            /// <summary>
            /// Caption and tooltip text: FunName when the layout has that column and the value is
            /// not null, otherwise the column named by EMLanguage.
            /// </summary>
            public string ControlMessage;
            public int TabID;
        }

        //存储标题数据的结构
        private struct SheetInfo
        {
            /// <summary>
            /// Passed as a string to GetFlowControlPos to load this sheet's control layout.
            /// </summary>
            public int TabSheetID;
            public string English;
            public string Chinese;
            public string FanTi;
        }
        /// <summary>
        /// Set by every entry point before rendering; the panel size and the centring offsets are
        /// derived from these two fields.
        /// </summary>
        int _MainWidth;
        int _MainHeight;
        /// <summary>
        /// When this is null, every function panel renders grey and gets no click handler.
        /// </summary>
        EntitySet<EMData.PopedomOperate> _PopedomOperate;
        /// <summary>
        /// getUILanguage returns text only for exactly "Chinese", "English" or "FanTi".
        /// getControlInfo also uses this value directly as a column name.
        /// </summary>
        string _EMLanguage;
        /// <summary>
        /// 权限柜
        /// </summary>
        public EntitySet<EMData.PopedomOperate> EMPopedomOperate
        {
            set { _PopedomOperate = value; }
            get { return _PopedomOperate; }
        }
        /// <summary>
        /// 面板创建的语音
        /// </summary>
        public string EMLanguage
        {
            set { _EMLanguage = value; }
            get { return _EMLanguage; }
        }
      /// <summary>
      /// 构造函数
      /// </summary>
        public EMCreateFlowNav()
        {
            dbser = new EMRemindServer();
        }

        // 该方法用于创建导航面板,界面显示三级标题面板
        public void NavBuild(int iTabIndex, int MainWidth, int MainHeight, out string TitleHtml, out string  ContentHtml)
        {
            _MainWidth = MainWidth;
            _MainHeight = MainHeight;
            // Only the first sheet for the tab index is rendered, with no list wrapper, and
            // TitleHtml comes back as an empty string.
            SheetInfo[] TabSheets = getTabInfo(iTabIndex);
            StringBuilder stbTitle = new StringBuilder();
            StringBuilder sbtContent = new StringBuilder();
            if (TabSheets.Length > 0)
            {
                sbtContent.Append(buildTab(TabSheets[0], 0));
            }
            TitleHtml = stbTitle.ToString();
            ContentHtml = sbtContent.ToString();
        }

        //该方法创建第一级标题面板--后台--屏蔽
        public void NavBuild(int MainWidth, int MainHeight, out string TitleHtml, out string ContentHtml)
        {
            _MainWidth = MainWidth;
            _MainHeight = MainHeight;
            SheetInfo[] TabSheets = getTabInfo();
            StringBuilder stbTitle = new StringBuilder();
            StringBuilder sbtContent = new StringBuilder();

            sbtContent.Append("<ul>");
            stbTitle.Append("<ul id=\"menu\">");
            // Title i and content item i share the index i, so showtab(i) in the title list pairs
            // with li_content_i; every content item starts hidden.
            for (int i = 0; i < TabSheets.Length; i++)
            {
                stbTitle.Append("<li id=\"li_title_" + i + "\" onclick=\"showtab(" + i + ")\" class=\"em-btn ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\">");
                stbTitle.Append(getUILanguage(TabSheets[i]));
                stbTitle.Append("</li>");
                
                sbtContent.Append("<li id=\"li_content_" + i + "\" style=\"display:none\"  class=\"tabContent\" name=\"li_content\">");               
                sbtContent.Append(buildTab(TabSheets[i], i));               
                sbtContent.Append("</li>");                
            }
            sbtContent.Append("</ul>");
            stbTitle.Append("</ul>"); 

            TitleHtml = stbTitle.ToString();
            ContentHtml = sbtContent.ToString();
        }

        //该方法创建二级面板名称
        public void SecondManNavBuild(string NavName, string strLanguage, int MainWidth, int MainHeight, out string ContentHtml)
        {
            _MainWidth = MainWidth;
            _MainHeight = MainHeight;
            
            // Finds the sheet by its caption in the strLanguage column. When no row matches, a
            // default SheetInfo with TabSheetID 0 is rendered.
            SheetInfo TabSheets = getTabInfo(NavName, strLanguage);
            StringBuilder stbTitle = new StringBuilder();
            StringBuilder sbtContent = new StringBuilder();           
            sbtContent.Append("<ul>");                                  
            sbtContent.Append("<li id=\"li_content\"  class=\"tabContent\" name=\"li_content\">");
            sbtContent.Append(buildTab(TabSheets,0));
            sbtContent.Append("</li>");
            sbtContent.Append("</ul>"); 
            ContentHtml = sbtContent.ToString();
        }

        // 获取语言信息
        private string getUILanguage(SheetInfo sheetTitle)
        {
            string sPanelName = "";
                // Any other language value leaves the name as an empty string.
                switch (_EMLanguage)
                {
                    case "Chinese":
                        sPanelName = sheetTitle.Chinese;
                        break;
                    case "English":
                        sPanelName = sheetTitle.English;
                        break;
                    case "FanTi":
                        sPanelName = sheetTitle.FanTi;
                        break;
                }
            return sPanelName;
        }
        //创建标题Tab
        private string buildTab(SheetInfo TabInfo, int Index)
        {
            Control ctlSub;

            // fcpagesub
            ctlSub = buildBasePanel(TabInfo);

            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            // Renders the whole panel tree to a string so callers can concatenate it into their
            // HTML.
            ctlSub.RenderControl(hw);

            return sw.ToString();
        }
        // 该方法用于创建导航面板,界面显示三级标题面板
        public void NavBuild(ASPxPageControl TabPageS, int MainWidth, int MainHeight)
        {
            // The page control is made 20px shorter than the main area, and each sheet's rendered
            // HTML string is passed to TabPages.Add in sheet order.
            TabPageS.Height = MainHeight - 20;
            _MainWidth = MainWidth;
            _MainHeight = MainHeight;
            SheetInfo[] TabSheets = getTabInfo();
            for (int i = 0; i < TabSheets.Length; i++)
            {
                TabPageS.TabPages.Add(buildTab(TabSheets[i], i));
            }
        }
        //获取一级图片名称
        private SheetInfo[] getTabInfo(int itabIndex)
        {
            DataSet DsTabSheets = new EMFlowNavBll().GetFlowNavByTabId(itabIndex);

            // One SheetInfo per returned row, in row order; a TabSheetID that does not parse as an
            // integer makes int.Parse throw.
            SheetInfo[] TabSheets = new SheetInfo[DsTabSheets.Tables[0].Rows.Count];
            for (int i = 0; i < DsTabSheets.Tables[0].Rows.Count; i++)
            {
                TabSheets[i].TabSheetID = int.Parse(DsTabSheets.Tables[0].Rows[i]["TabSheetID"].ToString().Trim());
                TabSheets[i].Chinese = DsTabSheets.Tables[0].Rows[i]["Chinese"].ToString().Trim();
                TabSheets[i].English = DsTabSheets.Tables[0].Rows[i]["English"].ToString().Trim();
                TabSheets[i].FanTi = DsTabSheets.Tables[0].Rows[i]["FanTi"].ToString().Trim();
            }

            return TabSheets;
        }

        //获取二级标题名称--屏蔽
        private SheetInfo[] getTabInfo()
        {
            DataSet DsTabSheets = new EMFlowNavBll().GetFlowNavData();

            SheetInfo[] TabSheets = new SheetInfo[DsTabSheets.Tables[0].Rows.Count];
            for (int i = 0; i < DsTabSheets.Tables[0].Rows.Count; i++)
            {
                TabSheets[i].TabSheetID = int.Parse(DsTabSheets.Tables[0].Rows[i]["TabSheetID"].ToString().Trim());
                TabSheets[i].Chinese = DsTabSheets.Tables[0].Rows[i]["Chinese"].ToString().Trim();
                TabSheets[i].English = DsTabSheets.Tables[0].Rows[i]["English"].ToString().Trim();
                TabSheets[i].FanTi = DsTabSheets.Tables[0].Rows[i]["FanTi"].ToString().Trim();
            }
            return TabSheets;
        }

        //获取二级标题的属性
        private SheetInfo getTabInfo(string NavName, string strLanguage)
        {
            // Single quotes in NavName are doubled so the name stays a valid string literal in the
            // DataTable filter expression, and a null name is treated as empty. strLanguage is
            // used as the column name.
            DataRow[] drTopInfo = new EMFlowNavBll().GetFlowNavData().Tables[0].Select(strLanguage + "='" + (NavName ?? "").Replace("'", "''") + "'");

            SheetInfo TabSheet = new SheetInfo();

            // Only the first matching row is used.
            if (drTopInfo.Length > 0)
            {
                TabSheet.TabSheetID = int.Parse(drTopInfo[0]["TabSheetID"].ToString().Trim());
                TabSheet.Chinese = drTopInfo[0]["Chinese"].ToString().Trim();
                TabSheet.English = drTopInfo[0]["English"].ToString().Trim();
                TabSheet.FanTi = drTopInfo[0]["FanTi"].ToString().Trim();
            }
            return TabSheet;
        }

        //创建基础面板
        private Control buildBasePanel(SheetInfo TabInfo)
        {
            int pageHeight,pageWidth;
            // The panel is 30px shorter and 150px narrower than the main area; for example, a main
            // height of 700 gives 670px.
            pageHeight=_MainHeight-30;
            pageWidth = _MainWidth - 150;
            Panel ctlSub = new Panel();
            // Every sheet's base panel gets the same ID, fcpagesub.
            ctlSub.ID = "fcpagesub";
            ctlSub.Attributes.Add("name", "fcpagesubSie");

            // Panel heights under 560px always show a vertical scrollbar. For example, a main
            // height of 580 gives 550 and forces scrolling, while 600 gives 570 and scrolls only
            // when needed.
            if (pageHeight < 560)
            {
                ctlSub.Style.Add("overflow-y", "scroll");
            }
            else
            {
                ctlSub.Style.Add("overflow-y", "auto");
            }
            ctlSub.Style.Add("POSITION", "absolute");
            ctlSub.Style.Add("BACKGROUND-COLOR", "white");
            ctlSub.Style.Add("WIDTH", pageWidth .ToString()+ "px");
            ctlSub.Style.Add("HEIGHT", pageHeight.ToString() + "px");
            ctlSub.Style.Add("LEFT", "1px");
            ctlSub.Style.Add("magin-right", "1px");
            ctlSub.Style.Add("WIDTH", "100%");
            buildChildrenPanel(TabInfo, ctlSub);
            return ctlSub;
        }

        //创建执行面板
        private Control buildChildrenPanel(SheetInfo TabInfo, Control BasePanel)
        {
            ControlInfo[] ctlInfos = getControlInfo(TabInfo);
            // A null array means every layout row for the sheet had EMGNID -1, so the base panel
            // is returned with no children.
            if (ctlInfos != null)
            {
                // 生成Panel
                for (int i = 0; i < ctlInfos.Length; i++)
                {
                BasePanel.Controls.Add(CreateControlPanel(ctlInfos[i]));
                }
            }
            return BasePanel;
        }

        //获取创建面板文件
        private ControlInfo[] getControlInfo(SheetInfo TabInfo)
        {
            string xmlstr;
            string errMsg;
            // A failed layout query becomes an exception carrying the service message, and it
            // propagates out of whichever entry point started the rendering.
            if (!dbser.GetFlowControlPos(TabInfo.TabSheetID.ToString(), out xmlstr, out errMsg))
            {
                //输出错误信息
                throw new Exception(errMsg);
            }
            DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(xmlstr);
            // Rows with EMGNID -1 are excluded before any ControlInfo is built.
            DataRow[] drCtrlInfos = ds.Tables[0].Select("EMGNID<>-1");
            ControlInfo[] ctlInfos = null;

            if (drCtrlInfos.Length > 0)
            {
                ctlInfos = new ControlInfo[drCtrlInfos.Length];

                for (int i = 0; i < drCtrlInfos.Length; i++)
                {
                    ctlInfos[i].ID = int.Parse(drCtrlInfos[i]["id"].ToString());
                    ctlInfos[i].ControlID = drCtrlInfos[i]["ControlID"].ToString();

                    //以774*559的默认背景大小为基准
                    if (_MainWidth > 853)
                    {
                        ctlInfos[i].ControlLeft = int.Parse(drCtrlInfos[i]["ControlLeft"].ToString()) + (_MainWidth - 774) / 2;
                        ctlInfos[i].ControlTop = int.Parse(drCtrlInfos[i]["ControlTop"].ToString()) + (_MainHeight - 559) / 2;
                    }
                    else
                    {
                        ctlInfos[i].ControlTop = int.Parse(drCtrlInfos[i]["ControlTop"].ToString());
                        ctlInfos[i].ControlLeft = int.Parse(drCtrlInfos[i]["ControlLeft"].ToString());
                    }

                    ctlInfos[i].ControlHeight = int.Parse(drCtrlInfos[i]["ControlHeight"].ToString());
                    ctlInfos[i].ControlWidth = int.Parse(drCtrlInfos[i]["ControlWidth"].ToString());
                    ctlInfos[i].EMGNID = int.Parse(drCtrlInfos[i]["EMGNID"].ToString());
                    ctlInfos[i].ImgUrl = drCtrlInfos[i]["ImgUrl"].ToString();
                    // A layout without a FunName column, or a row whose FunName is null, falls
                    // back to the column named by EMLanguage.
                    if (ds.Tables[0].Columns.Contains("FunName"))
                    {
                        if (drCtrlInfos[i]["FunName"]==DBNull.Value )
                        {
                            ctlInfos[i].ControlMessage = drCtrlInfos[i][EMLanguage].ToString();
                        }
                        else
                        {
                            ctlInfos[i].ControlMessage = drCtrlInfos[i]["FunName"].ToString();
                        }
                    }
                    else
                    {
                        ctlInfos[i].ControlMessage = drCtrlInfos[i][EMLanguage].ToString();
                    }
                    ctlInfos[i].TabID = int.Parse(drCtrlInfos[i]["TabID"].ToString());
                }
            }

            return ctlInfos;
        }

        //创建Panel
        private Panel CreateControlPanel(ControlInfo Cinfo)
        {
            Panel pControl = new Panel();
            // The layout's ControlID becomes the panel ID. Position, top, left and height are
            // applied to every panel; width goes on the inner panels for function panels and on
            // the panel itself for plain images.
            pControl.ID = Cinfo.ControlID;

            pControl.Style.Add("position", "absolute");
            pControl.Style.Add("top", Cinfo.ControlTop.ToString() + "px");
            pControl.Style.Add("left", Cinfo.ControlLeft.ToString() + "px");
            pControl.Style.Add("height", Cinfo.ControlHeight.ToString() + "px");
            

            //链接情况

                if (Cinfo.EMGNID != 0)
                {
                    // The panel responds to clicks only when EMPopedomOperate has a row whose
                    // FunctionID equals EMGNID and at least one of Add, Browse, Delete, Output,
                    // Modify or Complement is true.
                    bool bd = false;
                    EMData.PopedomOperate emPopedomRow;
                    if (_PopedomOperate != null)
                    {
                        emPopedomRow = _PopedomOperate.FindFirst("FunctionID", Cinfo.EMGNID);
                        if (emPopedomRow != null)
                        {
                            if (emPopedomRow.Add == true || emPopedomRow.Browse == true ||
                                emPopedomRow.Delete == true || emPopedomRow.Output == true ||
                                emPopedomRow.Modify == true || emPopedomRow.Complement == true)
                            {
                                bd = true;
                            }
                        }
                    }

                    pControl.Attributes.Add("title", Cinfo.ControlMessage);

                    // The caption is JavaScript-string-encoded for the onclick call here and
                    // HTML-encoded for the visible text below.
                    string eventString = "div_click('" + Cinfo.EMGNID.ToString() + "','" + HttpUtility.JavaScriptStringEncode(Cinfo.ControlMessage) + "') ";

                    pControl.Style.Add("cursor", "hand");
                    pControl.Style.Add("text-align", "center");

                    Panel plcImg = new Panel();

                    plcImg.Style.Add("width", Cinfo.ControlWidth.ToString() + "px");
                    // The image area leaves 15px of the control height for the caption; for
                    // example, a height of 80 gives 65px.
                    int iheigth = Cinfo.ControlHeight - 15;
                    plcImg.Style.Add("height", iheigth + "px");

                    HtmlImage hgc = new HtmlImage();
                    hgc.Src = "./../Images/FlowNavFunction/" + Cinfo.ImgUrl;
                    plcImg.Controls.Add(hgc);
                    pControl.Controls.Add(plcImg);

                    Panel plcMsg = new Panel();
                    plcMsg.Style.Add("text-align", "center");
                    plcMsg.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(Cinfo.ControlMessage)));
                    if (bd == true)
                    {
                        pControl.Attributes.Add("onclick", eventString);
                    }
                    else
                    {
                        // Without permission, the image, the panel and the caption are styled grey
                        // and no onclick is attached.
                        hgc.Style.Add("color", "gray");
                        pControl.Style.Add("filter", "gray");
                        plcMsg.Style.Add("color", "gray");
                    }
                    plcMsg.Style.Add("width", Cinfo.ControlWidth.ToString() + "px");
                    pControl.Controls.Add(plcMsg);
                }
                else
                {
                    // Plain image panels with EMGNID 0 get their width directly and have no
                    // caption, tooltip or click handler.
                    pControl.Style.Add("width", Cinfo.ControlWidth.ToString() + "px");
                    HtmlImage hgc = new HtmlImage();
                    hgc.Src = "./../Images/FlowNavOther/" + Cinfo.ImgUrl;
                    pControl.Controls.Add(hgc);
                }
            return pControl;

        }
    }
}
