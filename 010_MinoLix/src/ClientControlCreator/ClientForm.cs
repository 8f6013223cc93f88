/*
 * Builds the data for a dynamic form out of several DataSets, reading each one from Tables[0]
 * only, and turns it into one FormTabPage per tab sheet. CreateTabPages first merges the
 * display-only rows and the group-box rows into the input table, but only once. It then filters
 * the input rows by tab ID, sorts them by EMSort and hands them, with this object's flags and
 * DataSets, to each new page. ToXml must run after CreateTabPages because it only wraps the XML of
 * the pages already built. TabSheetUIControl, InputUIControl, DispUIControl and GroupBoxcontrolDs
 * must be set before CreateTabPages runs.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 动态窗体  
    /// </summary>
    public class ClientForm
    {
        #region 属性
        /// <summary>
        /// Only Tables[0] of each of these three DataSets is read; InputUIControl gets new rows and
        /// a new column added to it by CreateTabPages.
        /// </summary>
        private DataSet _InputUIControl;                   //InputUIControl的数据集
        private DataSet _DispUIControl;                       //_DispUIControl\的数据集
        private DataSet _TabSheetUIControl;                      //_TabSheetUIControl数据及
        /// <summary>
        /// 需要控件值DataSet
        /// </summary>
        public DataSet DVindicatorData
        {
            get { return dVindicatorData; }
            set { dVindicatorData = value; }
        }
        /// <summary>
        /// Passed by reference to every tab page, which passes it on to each control it builds.
        /// </summary>
        private DataSet dVindicatorData;
        /// <summary>
        /// Cleared and refilled by each CreateTabPages and read by ToXml; TabPages returns this
        /// same list and has no setter.
        /// </summary>
        private List<FormTabPage> tabPages = new List<FormTabPage>();               //页签列表
        /// <summary>
        /// 窗口类型
        /// </summary>
        public CreateControlType ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }
        /// <summary>
        /// With no assignment this is Main, the enum's first member, so pages are built as Main
        /// unless set.
        /// </summary>
        private CreateControlType _ControlType;
        /// <summary>
        /// 页签列表
        /// </summary>
        public List<FormTabPage> TabPages
        {
            get { return tabPages; }
        }
        /// <summary>
        /// 设置标志 页面版本(1)/组件版本(2)
        /// </summary>
        public bool ControlFlag
        {
            get { return controlflag; }
            set { controlflag = value; }
        }
        private bool controlflag;
        /// <summary>
        /// InputUIControl的数据集
        /// </summary>
        public DataSet InputUIControl
        {
            get { return _InputUIControl; }
            set { _InputUIControl = value; }
        }
        /// <summary>
        /// _DispUIControl\的数据集
        /// </summary>
        public DataSet DispUIControl
        {
            get { return _DispUIControl; }
            set { _DispUIControl = value; }
        }
        /// <summary>
        /// _TabSheetUIControl
        /// </summary>
        public DataSet TabSheetUIControl
        {
            get { return _TabSheetUIControl; }
            set { _TabSheetUIControl = value; }
        }
        /// <summary>
        /// 控件位置DataSet
        /// </summary>
        public DataSet ControlPositionDs
        {
            get { return controlPositionDs; }
            set { controlPositionDs = value; }
        }
        private DataSet controlPositionDs;
        /// <summary>
        /// 组件DataSet
        /// </summary>
        public DataSet GroupBoxcontrolDs
        {
            get { return _GroupBoxcontrolDs; }
            set { _GroupBoxcontrolDs = value; }
        }
        private DataSet _GroupBoxcontrolDs;
        /// <summary>
        /// 源数据DataSet
        /// </summary>
        public DataSet SourceDataSet
        {
            get { return _SourceDataSet; }
            set { _SourceDataSet = value; }
        }
        private DataSet _SourceDataSet;
        /// <summary>
        /// 数字控件小数点位数
        /// </summary>
        public int MaxMoneyNumeric
        {
            get { return _MaxMoneyNumeric; }
            set { _MaxMoneyNumeric = value; }
        }
        /// <summary>
        /// Defaults to 4; copied into each tab page, which copies it into each control, so change
        /// it before CreateTabPages.
        /// </summary>
        private int _MaxMoneyNumeric = 4;
        /// <summary>
        /// 是否开放补录权限
        /// </summary>
        public bool AllowChecked
        {
            get { return allowChecked; }
            set { allowChecked = value; }
        }
        private bool allowChecked = false;
        /// <summary>
        /// 是否开放修改负责人权限
        /// </summary>
        public bool AllowModifyPrincipal
        {
            get { return allowModifyPrincipal; }
            set { allowModifyPrincipal = value; }
        }
        private bool allowModifyPrincipal = false;
        /// <summary>
        /// 是否创建文件比较  创建文件比较下班时,生成word比较文件
        /// </summary>
        public bool ISCreatWordCompare
        {
            get { return isCreatWordCompare; }
            set { isCreatWordCompare = value; }
        }
        private bool isCreatWordCompare;
        /// <summary>
        /// 委托去nccadm上下文获取下拉列表的值
        /// </summary>
        public IComboBoxData ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }
        private IComboBoxData comboBox;
        #endregion
        /// <summary>
        /// Sets the default combo-box source so that pages and controls get a non-null ComboBox
        /// unless a caller replaces it.
        /// </summary>
        public ClientForm()
        {
            comboBox = new ComboBoxDataImpl();
        }
        /// <summary>
        /// 窗口类型
        /// </summary>
        public enum CreateControlType
        {
            /// <summary>
            /// 表头
            /// </summary>
            Main,
            /// <summary>
            /// 表体
            /// </summary>
            Detail
        }

        #region 功能函数

        /// <summary>
        /// 生成页签
        /// </summary>
        public void CreateTabPages(int emgnid, string language, string ieVersion)
        {
            int tabID;
            FormTabPage tabPage;
            DataRow[] controlFieldDsList;

            //先判断数据集是否有数据
            if (DataSetUtil.IsEmpty(_TabSheetUIControl))
                throw new System.Exception("没有传入页签数据");

            // Reassigned from each tab-sheet row before use, so this starting 0 is never read.
            tabID = 0;

            //刷新tabPages
            tabPages.Clear();
            // The IsExtensionControl column is added by GetExtensionFormInputUIControls, so its
            // presence shows the merge already ran; this guard keeps a repeated CreateTabPages
            // from adding the display and group-box rows a second time.
            if (!_InputUIControl.Tables[0].Columns.Contains("IsExtensionControl"))
            {
                //扩展界面
                GetExtensionFormInputUIControls(emgnid, language);
                //获取Groupbox
                GetGroupBoxFormInputUIControls(emgnid, language);
            }
            //刷新界面
            foreach (DataRow r in _TabSheetUIControl.Tables[0].Rows)
            {
                // The ID goes through ToString and int.Parse, so DBNull or non-numeric text throws
                // FormatException.
                tabID = int.Parse(r["TabSheetID"].ToString());

                // The Select on the next line uses a filter such as "EMDisplayTabSheetID=3" sorted
                // by EMSort, so group-box rows with EMSort 2147483647 come last on their tab.
                tabPage = new FormTabPage();
                //是否为主体
                tabPage.CreateControlType = this._ControlType;
                //页签数据
                controlFieldDsList = _InputUIControl.Tables[0].Select("EMDisplayTabSheetID=" + tabID, "EMSort");
                // Flags and DataSets are copied now, so reassigning a property on this form after
                // CreateTabPages does not reach pages already built.
                tabPage.ControlFlag = this.controlflag;
                tabPage.TabPageIndex = tabID;
                tabPage.MaxMoneyNumeric = this._MaxMoneyNumeric;
                tabPage.SourceDataSet = this._SourceDataSet;
                tabPage.TabPageName = r["TabSheetCaption"].ToString();
                tabPage.DVindicatorData = this.dVindicatorData;
                tabPage.ControlPositionDs = this.controlPositionDs;
                tabPage.AllowChecked = this.allowChecked;
                tabPage.AllowModifyPrincipal = this.allowModifyPrincipal;
                tabPage.ComboBox = comboBox;
                tabPage.ISCreatWordCompare = this.ISCreatWordCompare;//判断是否创建文件比较
                //创建合格的控件
                tabPage.CreateControls(tabPage.TabPageIndex, emgnid, language, ieVersion, controlFieldDsList);

                // Writes back the same value that was parsed above, since TabPageIndex was set
                // from tabID.
                tabID = tabPage.TabPageIndex;

                // A page is added only after its CreateControls returns, so an exception there
                // leaves only the earlier pages in the list.
                tabPages.Add(tabPage);
            }

        }


        /// <summary>
        /// Adding the IsExtensionControl column throws DuplicateNameException if it already exists.
        /// So this method can run only once per InputUIControl DataSet; a later CreateTabPages
        /// skips it. Each DispUIControl row is copied in as read-only, not mandatory, with no exit
        /// event.
        /// </summary>
        private void GetExtensionFormInputUIControls(int emgnid, string language)
        {
            // Rows already in the table get DBNull in this new column; only the rows copied from
            // DispUIControl below get true, and group-box rows added later stay DBNull.
            this._InputUIControl.Tables[0].Columns.Add("IsExtensionControl", typeof(bool));

            foreach (DataRow dr in this._DispUIControl.Tables[0].Rows)
            {
                DataRow r = this._InputUIControl.Tables[0].NewRow();
                r["EMGNID"] = dr["EMGNID"];
                r["EMCaptionVisible"] = dr["EMCaptionVisible"];
                r["EMHasExitEvent"] = false;
                r["EMSort"] = dr["EMSort"];
                r["EMDisplayTabSheetID"] = dr["EMDisplayTabSheetID"];
                r["EMReadOnlyMark"] = true;
                r["EMImputType"] = dr["EMImputType"];
                r["EMMustFillMark"] = false;
                // Prefixes the link key, so a display row with key "Code" becomes "Disp_Code" in
                // the input table.
                r["EMLinkKeyField"] = "Disp_" + dr["EMLinkKeyField"];
                // Field name is table name, sponsor field name and field name joined, e.g. "T1",
                // "S", "F" gives "T1SF".
                r["EMFieldName"] = dr["EMTableName"].ToString() + dr["EMSponsorFieldName"].ToString() + dr["EMFieldName"].ToString();
                r["Chinese"] = dr["Chinese"];
                r["English"] = dr["English"];
                r["FanTi"] = dr["FanTi"];
                r["EMFieldVisible"] = dr["EMFieldVisible"];
                r["IsExtensionControl"] = true;
                this._InputUIControl.Tables[0].Rows.Add(r);
            }
            // AcceptChanges marks the added rows Unchanged, so they carry the same row state as
            // the rows that were already there.
            this._InputUIControl.AcceptChanges();

        }

        /// <summary>
        /// Adds one read-only, always-visible input row per group-box row, placed on the tab named
        /// in that row's TabPage column and tagged with the emgnid argument.
        /// </summary>
        private void GetGroupBoxFormInputUIControls(int emgnid, string language)
        {
            foreach (DataRow dr in this._GroupBoxcontrolDs.Tables[0].Rows)
            {
                DataRow r = this._InputUIControl.Tables[0].NewRow();
                r["EMGNID"] = emgnid;
                r["EMCaptionVisible"] = true;
                r["EMHasExitEvent"] = false;
                // int.MaxValue puts group boxes after every other field when rows are sorted by
                // EMSort; several group boxes on one tab tie with each other.
                r["EMSort"] = 2147483647;
                r["EMDisplayTabSheetID"] = dr["TabPage"];
                r["EMReadOnlyMark"] = true;
                r["EMImputType"] = 0;
                r["EMMustFillMark"] = false;
                // The three caption columns joined form the field name, e.g. "组", "G", "組" gives
                // "组G組".
                r["EMFieldName"] = dr["Chinese"].ToString() + dr["English"].ToString() + dr["FanTi"].ToString();
                r["Chinese"] = dr["Chinese"];
                r["English"] = dr["English"];
                r["FanTi"] = dr["FanTi"];
                r["EMFieldVisible"] = true;
                this._InputUIControl.Tables[0].Rows.Add(r);
            }
            this._InputUIControl.AcceptChanges();
        }
        /// <summary>
        /// 控件xml生成
        /// </summary>
        public string ToXml()
        {
            // Yields "<Form>\r\n", each page's TabPage element followed by CRLF, then "</Form>";
            // with no pages built the result is just "<Form>\r\n</Form>".
            StringBuilder sb = new StringBuilder();
            sb.Append("<Form>\r\n");
            for (int i = 0; i <= this.tabPages.Count - 1; i++)
            {
                //Xml生成
                this.tabPages[i].ToXml(sb);
                sb.Append("\r\n");
            }
            sb.Append("</Form>");
            return sb.ToString();
        }

        #endregion
    }
}
