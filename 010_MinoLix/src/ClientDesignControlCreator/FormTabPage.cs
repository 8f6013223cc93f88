/*
 * Holds one tab page's settings and the HtmlControl objects built for it. CreateControls turns
 * each field row into a control, copies the page settings onto it, assigns grid cells, and
 * measures each control against an anchor. It then appends a padding control below the lowest
 * control. ToXml renders all controls into one Panel and writes the HTML, Base64-encoded, inside a
 * TabPage element. The controls list is shared by all three methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.ClientControlCreator;

namespace MinoLix.ClientDesignControlCreator
{
    /// <summary>
    /// 表单页签,包含该页签上的所有控件
    /// </summary>
    public class FormTabPage
    {
        private int tabPageIndex;
        private string tabPageName;
        private bool controlflag;
        private DataSet dVindicatorData;
        private DataSet controlPositionDs;
        private ClientDesignForm.CreateControlType createControlType;
        private IComboBoxData comboBox;
        /// <summary>
        /// The getter returns this same list, so callers can add to or change it directly.
        /// </summary>
        private List<HtmlControl> controls = new List<HtmlControl>();
        private bool allowChecked = false;
        private bool allowModifyPrincipal = false;

        public FormTabPage()
        {
        }

        /// <summary>
        /// 页签上的控件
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

        public bool ControlFlag
        {
            get { return controlflag; }
            set { controlflag = value; }
        }

        public DataSet DVindicatorData
        {
            get { return dVindicatorData; }
            set { dVindicatorData = value; }
        }

        public DataSet ControlPositionDs
        {
            get { return controlPositionDs; }
            set { controlPositionDs = value; }
        }

        public ClientDesignForm.CreateControlType CreateControlType
        {
            get { return createControlType; }
            set { createControlType = value; }
        }

        public bool AllowChecked
        {
            get { return allowChecked; }
            set { allowChecked = value; }
        }

        public bool AllowModifyPrincipal
        {
            get { return allowModifyPrincipal; }
            set { allowModifyPrincipal = value; }
        }

        public IComboBoxData ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }

        /// <summary>
        /// 把主键字段名赋给所有控件
        /// </summary>
        /// <param name="keyFieldName"></param>
        public void AssignKeyFieldNameToAllControls(string keyFieldName)
        {
            // Only controls already in the list receive the name. Calling this before
            // CreateControls leaves the new controls and the bottom padding without it.
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                controls[i].strKeyFieldName = keyFieldName;
            }
        }

        /// <summary>
        /// 根据字段定义创建控件并计算位置
        /// </summary>
        public void CreateControls(int tabID, int emgnid, string language, string ieVersion, DataRow[] controlFieldDsList)
        {
            // Running cell counter. Each control's CellIndex is taken from it, and every control
            // then moves it forward.
            int _iCellIndex = 0;
            // Anchor passed to Measure. It is either the last control that was in column 1 or took
            // a full row, or the immediately preceding control for full-row controls and column-1
            // controls of type 10 or 16.
            HtmlControl _previous = null;
            for (int i = 0; i < controlFieldDsList.Length; i++)
            {
                HtmlControl _control = HtmlControl.Create(controlFieldDsList[i]);
                _control.DVindicatorData = dVindicatorData;
                _control.ControlPositionDs = controlPositionDs;
                _control.ControlFlag = controlflag;
                _control.IEVersion = ieVersion;
                _control.Language = language;
                _control.CreateControlType = CreateControlType;
                _control.AllowChecked = allowChecked;
                _control.AllowModifyPrincipal = allowModifyPrincipal;
                _control.ComboBox = comboBox;
                _control.ConstructControl();
                _control.CellIndex = _iCellIndex;

                // ColumnIndex is read after CellIndex is set. A type 10 or 16 control in column 1
                // moves one cell on and the counter follows, so a counter of 3 gives CellIndex 4.
                if ((_control.ControlType == 16 || _control.ControlType == 10) && _control.ColumnIndex == 1)
                {
                    _control.CellIndex += 1;
                    _iCellIndex++;
                    if (i > 0)
                    {
                        // controls[i - 1] is the previous iteration's control only if the list was
                        // empty when this method began.
                        _previous = controls[i - 1];
                    }
                }

                //独占一行
                if (_control.IsOccupySingleRow)
                {
                    // In column 1, a full-row control moves one cell on and the counter jumps 3,
                    // for example from 1 to 4 with CellIndex 2. Otherwise the counter goes up 2,
                    // for example from 0 to 2.
                    if (_control.ColumnIndex == 1)
                    {
                        _control.CellIndex += 1;
                        _iCellIndex += 3;
                    }
                    else
                    {
                        _iCellIndex += 2;
                    }
                    if (i > 0)
                    {
                        _previous = controls[i - 1];
                    }
                }
                else
                {
                    _iCellIndex++;
                }

                // Measure runs before the control is added to the list, so the anchor is an
                // earlier control, or null for the first control.
                _control.Measure(_previous);
                if (_control.ColumnIndex == 1 || _control.IsOccupySingleRow)
                {
                    _previous = _control;
                }
                controls.Add(_control);
            }

            // Custom measures run after every control has been placed. Type 16 uses
            // GetCustomMeasure16, and all other types use GetCustomMeasure.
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

            //底部留白
            HtmlBottomPadding _padding = new HtmlBottomPadding();
            // The padding takes the next free cell, moved one on if that cell is in column 1. With
            // no controls, Measure is skipped.
            _padding.CellIndex = _iCellIndex;
            if (_padding.ColumnIndex == 1)
            {
                _padding.CellIndex += 1;
            }
            HtmlControl _bottom = GetBottomControl();
            if (_bottom != null)
            {
                _padding.Measure(_bottom);
            }
            controls.Add(_padding);
        }

        /// <summary>
        /// 取最下面的控件
        /// </summary>
        /// <returns></returns>
        private HtmlControl GetBottomControl()
        {
            HtmlControl _bottom = null;
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                // The strict comparison keeps the first of several equally low controls. An empty
                // list returns null.
                if (_bottom == null || controls[i].Bottom > _bottom.Bottom)
                {
                    _bottom = controls[i];
                }
            }
            return _bottom;
        }

        /// <summary>
        /// 输出页签的XML,内容为Base64编码的HTML
        /// </summary>
        /// <param name="b"></param>
        public void ToXml(StringBuilder b)
        {
            StringBuilder _html = new StringBuilder();
            Panel _panel = new Panel();
            // Every control adds its elements to one shared Panel, which is rendered once after
            // the loop.
            for (int i = 0; i <= controls.Count - 1; i++)
            {
                controls[i].ToHtml(_panel);
                // These line breaks, one per control, come before the rendered panel in _html
                // rather than between each control's markup.
                _html.Append("\r\n");
            }
            StringWriter _writer = new StringWriter();
            Html32TextWriter _htmlWriter = new Html32TextWriter(_writer);
            _panel.RenderControl(_htmlWriter);
            _html.Append(_writer.ToString());

            b.Append("<TabPage TabSheetID='");
            b.Append(tabPageIndex);
            b.Append("'>\r\n");
            if (_html.Length > 0)
            {
                // Encoding.Default is the server's ANSI code page, so the bytes for non-ASCII text
                // depend on machine settings.
                b.Append(Convert.ToBase64String(Encoding.Default.GetBytes(_html.ToString())));
            }
            b.Append("\r\n</TabPage>");
        }
    }
}
