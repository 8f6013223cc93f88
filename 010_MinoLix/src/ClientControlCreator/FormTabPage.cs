/*
 * Lays out one tab page. CreateControls turns the sorted field rows into HtmlControl objects,
 * giving each a cell index and measuring it against an earlier control. Hidden rows
 * (EMFieldVisible false) are built after all visible ones, per-emgnid custom sizes are applied,
 * and a bottom padding control is placed under the lowest control. ToXml renders every control
 * into a Panel as HTML and writes that HTML, Base64-encoded, inside a TabPage element. The
 * controls list is never cleared here, so calling CreateControls twice on one page appends a
 * second set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MinoLix.Util;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    public class FormTabPage
    {
        #region 属性

        private int tabPageIndex;
        private string tabPageName;
        /// <summary>
        /// Filled in order by CreateControls: visible controls, then hidden ones, then the bottom
        /// padding; ToXml renders them in that order.
        /// </summary>
        private List<HtmlControl> controls = new List<HtmlControl>();
        private bool controlflag;
        //需要控件值DataSet
        private DataSet dVindicatorData;
        private DataSet controlPositionDs;
        //源数据DataSet
        private DataSet _SourceDataSet;
        private int _MaxMoneyNumeric = 4;
        private ClientForm.CreateControlType createControlType;
        private bool allowChecked = false;                                //是否开放补录权限
        private bool allowModifyPrincipal = false;                              //是否开放修改负责人权限
        private IComboBoxData comboBox;
        /// <summary>
        /// 控件集合
        /// </summary>
        public List<HtmlControl> Controls
        {
            get { return controls; }
        }

        public int TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        public string TabPageName
        {
            get { return tabPageName; }
            set { tabPageName = value; }
        }

        /// <summary>
        /// 设置标志 页面版本(1)/组件版本(2)
        /// </summary>
        public bool ControlFlag
        {
            get { return controlflag; }
            set { controlflag = value; }
        }

        /// <summary>
        /// 需要控件值DataSet
        /// </summary>
        public DataSet DVindicatorData
        {
            get { return dVindicatorData; }
            set { dVindicatorData = value; }
        }

        /// <summary>
        /// 控件位置DataSet
        /// </summary>
        public DataSet ControlPositionDs
        {
            get { return controlPositionDs; }
            set { controlPositionDs = value; }
        }

        /// <summary>
        /// 源数据DataSet
        /// </summary>
        public DataSet SourceDataSet
        {
            get { return _SourceDataSet; }
            set { _SourceDataSet = value; }
        }

        /// <summary>
        /// 数字控件小数点位数
        /// </summary>
        public int MaxMoneyNumeric
        {
            get { return _MaxMoneyNumeric; }
            set { _MaxMoneyNumeric = value; }
        }

        /// <summary>
        /// 窗口类型
        /// </summary>
        public ClientForm.CreateControlType CreateControlType
        {
            get { return createControlType; }
            set { createControlType = value; }
        }
        /// <summary>
        /// 是否开放补录权限/日填审核权限
        /// </summary>
        public bool AllowChecked
        {
            get { return allowChecked; }
            set { allowChecked = value; }
        }
        /// <summary>
        /// 是否开放修改负责人权限
        /// </summary>
        public bool AllowModifyPrincipal
        {
            get { return allowModifyPrincipal; }
            set { allowModifyPrincipal = value; }
        }
        /// <summary>
        /// 委托去nccadm上下文获取下拉列表的值
        /// </summary>
        public IComboBoxData ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        /// <summary>
        /// 是否创建文件比较  创建文件比较下班时,生成word比较文件
        /// </summary>
        public bool ISCreatWordCompare
        {
            get { return isCreatWordCompare; }
            set { isCreatWordCompare = value; }
        }
        private bool isCreatWordCompare;
        #endregion

        #region 功能函数

        /// <summary>
        /// Sets the key field name on every control now in the list, the bottom padding included,
        /// so it only reaches controls if called after CreateControls.
        /// </summary>
        public void AssignKeyFieldNameToAllControls(string keyFieldName)
        {
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                controls[i].strKeyFieldName = keyFieldName;
            }
        }

        /// <summary>
        /// 构造控件
        /// </summary>
        public void CreateControls(int tabID, int emgnid, string language, string ieVersion, DataRow[] controlFieldDsList)
        {
            //控件Index
            int cellIndex = 0;
            //上个控件
            HtmlControl previousControl = null;
            //保存被隐藏的控件列表
            List<DataRow> drList = new List<DataRow>();
            //已经创建过的控件数据
            int hasCreatcontrolCount = 0;
            // The rows arrive already filtered to this tab and sorted by EMSort, so the layout
            // follows that order.
            for (int i = 0; i < controlFieldDsList.Length; i++)
            {
                #region 获取控件数据,构造控件
                // DBNull counts as visible; otherwise bool.Parse needs "True" or "False" text and
                // throws FormatException on anything else.
                if (controlFieldDsList[i]["EMFieldVisible"] != DBNull.Value)
                {
                    if (!bool.Parse(controlFieldDsList[i]["EMFieldVisible"].ToString()))
                    {
                        // Hidden rows are kept aside and built after the loop, so they never
                        // advance cellIndex.
                        drList.Add(controlFieldDsList[i]);
                        continue;
                    }
                }
                hasCreatcontrolCount++;
                // All settings below are assigned before ConstructControl, which runs last, so
                // they are in place when it runs.
                HtmlControl control = HtmlControl.Create(controlFieldDsList[i]);
                control.DVindicatorData = this.dVindicatorData;
                control.SourceDataSet = this._SourceDataSet;
                control.ControlPositionDs = this.controlPositionDs;
                control.ControlFlag = this.controlflag;
                control.MaxMoneyNumeric = this._MaxMoneyNumeric;
                control.IEVersion = ieVersion;
                control.Language = language;
                control.CreateControlType = CreateControlType;
                control.AllowChecked = this.allowChecked;
                control.AllowModifyPrincipal = this.allowModifyPrincipal;
                control.ComboBox = comboBox;
                control.ConstructControl();
                #endregion

                #region 判断插入能插入的地方
                // Starts from the running cellIndex; the adjustments below may shift this
                // control's own CellIndex and how far cellIndex advances.
                control.CellIndex = cellIndex;
                //判断如果第一个为网格空间的话，再添加一个空列。
                if (control.ControlType == 16)
                {
                    ((HtmlControlType16)control).ISCreatWordCompare = this.ISCreatWordCompare;//判断是否创建文件比较
                }
                // A type 16 or type 10 control whose ColumnIndex is 1 is moved one cell on, and
                // the running index advances by one extra; the last added control then becomes the
                // reference for Measure.
                if ((control.ControlType == 16 || control.ControlType == 10) && control.ColumnIndex == 1)
                {
                    control.CellIndex += 1;
                    cellIndex++;
                    if (controls.Count > 0)
                    {
                        previousControl = controls[controls.Count - 1];
                    }
                }
                //判断如果占一行就另起一行
                if (control.IsOccupySingleRow)
                {
                    // A full-row control at ColumnIndex 1 is shifted one cell and the index
                    // advances by 3; otherwise it advances by 2, e.g. cellIndex 4 gives CellIndex
                    // 5 and next index 7, or CellIndex 4 and next index 6.
                    if (control.ColumnIndex == 1)
                    {
                        control.CellIndex += 1;
                        cellIndex += 3;
                    }
                    else
                    {
                        cellIndex += 2;
                    }
                    if (controls.Count > 0)
                    {
                        previousControl = controls[controls.Count - 1];
                    }
                }
                else
                {
                    // A control that shares a row advances the index by one cell.
                    cellIndex++;
                }
                #endregion

                #region 初始化宽度，高度，定位
                // Measure positions this control relative to previousControl, which is null until
                // some earlier control was at ColumnIndex 1 or took a full row.
                control.Measure(previousControl);
                // Only a control at ColumnIndex 1 or a full-row control becomes the reference for
                // the controls after it.
                if (!(control.ColumnIndex != 1 && !control.IsOccupySingleRow))
                {
                    previousControl = control;
                }

                #endregion

                #region 控件排序
                controls.Add(control);
                #endregion
            }

            #region 创建隐藏控件
            //创建隐藏控件
            foreach (DataRow hideControlDr in drList)
            {
                // Each hidden control is built with the same settings as the visible ones.
                HtmlControl control = HtmlControl.Create(hideControlDr);
                control.DVindicatorData = this.dVindicatorData;
                control.SourceDataSet = this._SourceDataSet;
                control.ControlPositionDs = this.controlPositionDs;
                control.ControlFlag = this.controlflag;
                control.MaxMoneyNumeric = this._MaxMoneyNumeric;
                control.IEVersion = ieVersion;
                control.Language = language;
                control.CreateControlType = CreateControlType;
                control.AllowChecked = this.allowChecked;
                control.AllowModifyPrincipal = this.allowModifyPrincipal;
                control.ComboBox = comboBox;
                control.ConstructControl();

                //重定位和设值
                control.CellIndex = cellIndex;

                control.Measure(previousControl);
                if (!(control.ColumnIndex != 1 && !control.IsOccupySingleRow))
                {
                    previousControl = control;
                }

                controls.Add(control);
            }
            #endregion

            #region 变更各个控件原始大小和宽度
            // Custom sizes keyed by emgnid are applied after every control, hidden ones included,
            // has been placed; type 16 uses its own method.
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                if (controls[i].ControlType == 16)
                {
                    controls[i].GetCustomMeasure16(emgnid);
                }
                else
                {
                    controls[i].GetCustomMeasure(emgnid);
                }
            }
            #endregion
            //加入占位控件。以免客户端兼容性问题。
            HtmlBottomPadding bottomControl = new HtmlBottomPadding();
            // The padding takes the next free cell, moved one more when its ColumnIndex is 1, as
            // with the full-row controls above.
            bottomControl.CellIndex = cellIndex;
            if (bottomControl.ColumnIndex == 1)
            {
                bottomControl.CellIndex += 1;
            }
            HtmlControl maxBottomControl = GetBottomControl();//要保证两列里最底下控件的bottom小于等于填充空间的top
            if (maxBottomControl != null)
            {
                // Measured against the lowest control so that the padding sits below it; with no
                // controls on the page it is added without Measure.
                bottomControl.Measure(maxBottomControl);//指定垂直顺序
            }
            controls.Add(bottomControl);
        }

        /// <summary>
        /// Returns null for an empty list; among equal Bottom values the earliest control wins
        /// because the test is strictly greater.
        /// </summary>
        private HtmlControl GetBottomControl()
        {
            HtmlControl maxBottomControl = null;
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                if (maxBottomControl == null || controls[i].Bottom > maxBottomControl.Bottom)
                {
                    maxBottomControl = controls[i];
                }
            }
            return maxBottomControl;
        }

        /// <summary>
        /// 符合页签XML生成
        /// </summary>
        public void ToXml(StringBuilder b)
        {
            // Collects a CRLF per control and then the whole rendered panel, and is Base64-encoded
            // as one block below.
            StringBuilder s = new StringBuilder();

            //创建控件父窗口（主要为了获取整个窗体生成的xml）,获取所有控件类型
            Panel tabpageControl = new Panel();
            for (int i = 0; i <= this.controls.Count - 1; i++)
            {
                // Each control adds its own elements to the shared panel; the panel is rendered
                // only once after the loop.
                controls[i].ToHtml(tabpageControl);
                s.Append("\r\n");
            }
            System.IO.StringWriter sw = new System.IO.StringWriter();
            Html32TextWriter w = new Html32TextWriter(sw);
            tabpageControl.RenderControl(w);
            s.Append(sw.ToString());

            b.Append("<TabPage TabSheetID='");
            b.Append(this.tabPageIndex);
            b.Append("'>\r\n");
            if (s.Length > 0)
            {
                // Encoding.Default is the platform's default encoding, so the reader of this
                // Base64 must decode with a matching encoding; the element looks like "<TabPage
                // TabSheetID='3'>\r\n...\r\n</TabPage>".
                b.Append(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(s.ToString())));
            }
            b.Append("\r\n</TabPage>");


        }

        #endregion

    }

}
