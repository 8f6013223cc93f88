/*
 * Prepares and renders one dashboard widget as server-side HTML controls. PreSetData rewrites the
 * inherited XmlSearchGroup string in two steps: ReplaceParas first fills date and user
 * placeholders from the session and the user's personal settings, then SetPopedomXml parses the
 * result and adds the session's Popedom, AppID, Language and SessionID values to it. CreateHeadDiv
 * builds the title bar as a one-row table: an icon, the title, and refresh, settings, collapse and
 * close buttons whose onclick attributes call client-side script functions. CreateContentDiv runs
 * PreSetData and builds the body only when the widget is not asynchronous.
 * CreateWidgetDiv(decimal) stores the width that CreateHeadDiv later reads.
 */
using System;
using System.Linq;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using MinoLix.Util.Xml;
using System.Web;
using System.Data;
using Mirono.DEO.Typed;
    /// <summary>
    /// The widget.
    /// </summary>
    public class EMLayOutWidget : EMLayOutBase
    {
        private string _instanceName;
        #region "属性"

        #region 内部字段相关属性

        /// <summary>
        ///   信息序列ID（在此Widget不使用，之所以定义，是因为widget界面需要设置dd，以控制填充排序号，
        ///   此属性很我先设计信息序列控件时冲突，故实例化此属性到此控件）
        /// </summary>
        public string EMInfoSequenceBuilderID { get; set; }

        #endregion

        #region Widget相关属性

        /// <summary>
        ///     获取组件实例名称
        /// </summary>
        public string InstanceName
        {
            get
            {
                return _instanceName;
            }
            set { _instanceName = value; }
        }

        #endregion

        #endregion

        #region 构造函数

        /// <summary>
        ///   构造函数
        /// </summary>
        public EMLayOutWidget()
        {
        }

        /// <summary>
        ///   构造函数
        /// </summary>
        public EMLayOutWidget(string WidgetId)
        {
        }

        #endregion

        #region "方法"

        /// <summary>
        ///     设置权限
        /// </summary>
        private void SetPopedomXml()
        {
            // Runs only when a search definition exists; the string is reparsed here, so
            // ReplaceParas must already have replaced its placeholders.
            if (XmlSearchGroup != string.Empty)
            {
                // XmlSearchGroup is treated as an XML document, so any earlier text replacement
                // must leave it well-formed.
                XmlDocument xd = XmlOperator.Load(XmlSearchGroup);
                // The Popedom node comes from SessionXml; its inner markup is copied into a new
                // Popedom element appended under the search document's root.
                XmlNode xn = this.SessionXml.SelectSingleNode("//Popedom");
                XmlElement newXmlElement = xd.CreateElement("Popedom");
                newXmlElement.InnerXml = xn.InnerXml;
                xd.DocumentElement.AppendChild(newXmlElement);
                // The session values are added under the LoadSearchCondition node. The search XML
                // is expected to contain that node for these additions to land in it.
                XmlElement xnTemp = (XmlElement)xd.SelectSingleNode("//LoadSearchCondition");
                XmlOperator.AddXmlElement(xd, xnTemp, "AppID", XmlOperator.GetInnerXml(this.SessionXml, "AppID"));
                XmlOperator.AddXmlElement(xd, xnTemp, "Language", XmlOperator.GetInnerXml(this.SessionXml, "Language"));
                XmlOperator.AddXmlElement(xd, xnTemp, "SessionID", XmlOperator.GetInnerXml(this.SessionXml, "SessionID"));
                // The updated document is written back as a string, replacing the original
                // XmlSearchGroup.
                XmlSearchGroup = xd.OuterXml;
            }
        }

        /// <summary>
        ///     替换参数
        /// </summary>
        private void ReplaceParas()
        {
            // Seven days is the look-ahead used when no personal setting can be read.
            int defaultRemind = 7;
            EntitySet<MinoLix.EMData.SysEMPersonalityConfig> SysEMPersonalityConfigSet = new EntitySet<MinoLix.EMData.SysEMPersonalityConfig>();
            EMDataCache.EMClientDataCache emClientDataCache = new EMDataCache.EMClientDataCache() { DataCacheContainer = this.DataCacheContainer };
            // The personal settings are looked up under a key made of the type name followed by
            // the session's SessionID, so each session reads its own cached entry.
            emClientDataCache.LoadPersonalData<MinoLix.EMData.SysEMPersonalityConfig>("SysEMPersonalityConfig" + XmlOperator.GetInnerXml(SessionXml, "SessionID"), out SysEMPersonalityConfigSet);

            if (SysEMPersonalityConfigSet != null)
            {
                DataSet preSysEMPersonalityConfigDs = SysEMPersonalityConfigSet.ToDataSet();
                // Any failure falls back to the default of 7 days: no table or row, a missing
                // column, or text that Convert.ToInt32 cannot parse. For example, a stored value
                // of "3" makes the look-ahead 3 days.
                try
                {
                    string strDefaultRemind = preSysEMPersonalityConfigDs.Tables[0].Rows[0]["DefaultRemindAheadDateNumber"].ToString();
                    defaultRemind = Convert.ToInt32(strDefaultRemind);
                }
                catch
                {
                }
            }
            // Each placeholder is replaced with a short date in the current culture's "d" format.
            // If today is the 10th and the look-ahead is 3 days, both @Count+ and @UpperDay become
            // the 13th, and @Fill becomes the 10th.
            if (XmlSearchGroup.Contains("@Count+"))
            {
                XmlSearchGroup = XmlSearchGroup.Replace("@Count+", DateTime.Now.AddDays(defaultRemind).ToString("d"));
            }

            if (XmlSearchGroup.Contains("@Fill"))
            {
                XmlSearchGroup = XmlSearchGroup.Replace("@Fill", DateTime.Now.ToString("d"));
            }
            if (XmlSearchGroup.Contains("@UpperDay"))
            {
                XmlSearchGroup = XmlSearchGroup.Replace("@UpperDay", DateTime.Now.AddDays(defaultRemind).ToString("d"));
            }
            string currentUser = XmlOperator.GetInnerText(SessionXml, "CurrentUser");
            // This replacement has no Contains guard, but Replace leaves the string unchanged when
            // the token is absent.
            XmlSearchGroup = XmlSearchGroup.Replace("@strZrrCode", currentUser);
        }
        /// <summary>
        /// 预设数据信息
        /// </summary>
        public void PreSetData()
        {
            //填充参数
            ReplaceParas();
            //填充权限数据
            SetPopedomXml();
        }


        /// <summary>
        /// Builds the widget's title bar. The drag class is added only when Dragsortenable is set,
        /// and the title text is used both as the tooltip and as the visible HTML.
        /// </summary>
        public override HtmlGenericControl CreateHeadDiv()
        {
            HtmlGenericControl hgcTemp = new HtmlGenericControl();
            hgcTemp.TagName = "div";
            hgcTemp.Attributes.Add("class", "widget-head");
            HtmlGenericControl hgcTitleIcon = new HtmlGenericControl();
            hgcTitleIcon.TagName = "div";
            hgcTitleIcon.Attributes.Add("Class", "TitleIcon");
            hgcTitleIcon.Attributes.Add("onclick", "ChangeIcon(this)");

            HtmlGenericControl hgcTitleText = new HtmlGenericControl();
            hgcTitleText.TagName = "div";
            hgcTitleText.Style["float"] = "left";
            if (Dragsortenable)
            {
                hgcTitleText.Attributes.Add("Class", "TitleText widget-drag");
            }
            else
            {
                hgcTitleText.Attributes.Add("Class", "TitleText");
            }
            // The title cell gets whatever width remains after 105px. For example, a Width of 400
            // gives 295px, which leaves room for the 18px icon cell and the 80px button cell.
            hgcTitleText.Style["width"] = (Width - 105).ToString() + "px";
                hgcTitleText.Attributes.Add("title", Titletext);
                hgcTitleText.InnerHtml = Titletext;
            //刷新按钮
            HtmlGenericControl hgcRefreshBtn = new HtmlGenericControl();
            hgcRefreshBtn.TagName = "div";
            hgcRefreshBtn.Attributes.Add("Class", "RefreshBtn");
            hgcRefreshBtn.Attributes.Add("onclick", "RefreshWidget(this,null,false)");

            hgcRefreshBtn.Attributes.Add("title", "刷新");
            //编辑按钮
            HtmlGenericControl hgcEditBtn = new HtmlGenericControl();
            hgcEditBtn.TagName = "div";
            hgcEditBtn.Attributes.Add("Class", "EditBtn");
            hgcEditBtn.Attributes.Add("onclick", "ShowEditDiv(this,event)");

            hgcEditBtn.Attributes.Add("title", "设置");

            //折叠按钮
            HtmlGenericControl hgcToggleBtn = new HtmlGenericControl();
            hgcToggleBtn.TagName = "div";
            hgcToggleBtn.Attributes.Add("Class", "ToggleBtn");
            hgcToggleBtn.Attributes.Add("onclick", "ToggleWidget(this)");

            hgcToggleBtn.Attributes.Add("title", "折叠");
            //关闭按钮
            HtmlGenericControl hgcCloseBtn = new HtmlGenericControl();
            hgcCloseBtn.TagName = "div";
            hgcCloseBtn.Attributes.Add("onclick", "RemoveLayOut(this)");
            hgcCloseBtn.Attributes.Add("class", "CloseBtn");
            hgcCloseBtn.Attributes.Add("title", "关闭");
            // The table has a single row of three cells: icon, title and the four buttons. The
            // outer div's "widget-head" class is set above.
            HtmlTable Mytable = new HtmlTable();
            Mytable.Style["width"] = "100%";
            Mytable.Attributes.Add("cellpadding", "0");
            Mytable.Attributes.Add("cellspacing", "0");
            HtmlTableRow mytd = new HtmlTableRow();
            HtmlTableCell mytd1 = new HtmlTableCell();
            mytd1.Style["width"] = "18px";
            mytd1.Controls.Add(hgcTitleIcon);
            HtmlTableCell mytd2 = new HtmlTableCell();
            mytd2.Controls.Add(hgcTitleText);
            mytd2.Attributes.Add("align", "left");
            HtmlTableCell mytd3 = new HtmlTableCell();
            mytd3.Style["width"] = "80px";
            mytd3.Controls.Add(hgcRefreshBtn);
            mytd3.Controls.Add(hgcEditBtn);
            mytd3.Controls.Add(hgcToggleBtn);
            mytd3.Controls.Add(hgcCloseBtn);
            mytd.Controls.Add(mytd1);
            mytd.Controls.Add(mytd2);
            mytd.Controls.Add(mytd3);
            Mytable.Controls.Add(mytd);
            hgcTemp.Controls.Add(Mytable);
            return hgcTemp;
        }

        /// <summary>
        ///     填充层内容
        /// </summary>
        /// <returns>内容层</returns>
        public override HtmlGenericControl CreateContentDiv()
        {
            HtmlGenericControl hgcTemp = new HtmlGenericControl();
            hgcTemp.TagName = "div";
            hgcTemp.Attributes.Add("class", "widget-content");
            // In async mode the content div is returned empty, and neither PreSetData nor the
            // content builder runs.
            if (!IsAsync)
            {
                PreSetData();
                // PreSetData runs first so that the content builder receives this widget with
                // XmlSearchGroup already filled in and extended with the session values.
                hgcTemp.Controls.Add(WidgetContentBuilder.CreatContent(this));
            }
            return hgcTemp;
        }

        /// <summary>
        ///     创建指定宽度的Div
        /// </summary>
        /// <param name="width">宽度。</param>
        /// <returns>指定宽度的Div</returns>
        public HtmlGenericControl CreateWidgetDiv(decimal width)
        {
            // The width is stored on the widget before delegating, so CreateHeadDiv's title-width
            // calculation uses this value.
            Width = width;
            return CreateWidgetDiv();
        }
        #endregion
    }
