/*
 * Renders field type 25 as a single-line text input with an import button that calls
 * ImportUserLanguage. Width and button position are computed the same way as in type 24. The
 * button's top is taken from itxtTop. Right-click calls cmd_ClearValue with only the event. The
 * button is added to the panel before the input.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 单行文本框,从用户语言导入
    /// 对应的控件类型值为25
    /// </summary>
    class HtmlControlType25:HtmlControl
    {
        /// <summary>
        /// 类型值
        /// </summary>
        public override int ControlType
        {
            get { return 25; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = 0;
            int _iLableLeft = 0;
            int _iLabTemp = 0;

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                _Width = itxtWidth - 27;
                _iLableLeft = itxtLeft + _Width + 1;
                _iLabTemp = _iLableLeft + 2;
            }
            else
            {
                _Width = itxtWidth - 27;
                _iLableLeft = itxtLeft + _Width + 1;
                _iLabTemp = _iLableLeft + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());
            // Unlike types 13 and 27, no ReadOnly attribute and no onkeydown block are added here,
            // so this method does not stop typing.
            EMHtmlInputControl _txt = CreateText();
            _txt.Attributes.Add("oncontextmenu", "cmd_ClearValue(event)");
            _txt.Attributes.Add("ControlType", "text");
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", ControlValue);

            EMHtmlInputControl _button = new EMHtmlInputControl("button");
            _button.Name = "btnCite";
            _button.ID = "btn" + sControlID;
            _button.Style.Add("display", sDisplay);
            _button.Style.Add("Height", "25" + strUnit);
            _button.Style.Add("Width", "25" + strUnit);
            _button.Style.Add("POSITION", "absolute");
            _button.Style.Add("LEFT", _iLabTemp + strUnit);
            _button.Style.Add("z-index", "10000");
            _button.Style.Add("TOP", itxtTop + strUnit);
            _button.Style.Add("Background-Color", this.controlBackColor);
            if (!IsEnable) //read only
            {
                _button.Attributes.Add("disabled", strReadOnly);
            }
            _button.Attributes.Add("class", "citebtn");
            _button.Style.Add("font-weight", "bold");
            _button.Style.Add("vertical-align", "middle");
            // A DBNull import mode becomes an empty string in the onclick script.
            String _fieldname = ControlFieldDr["EMImportMode"].ToString();
            _button.Attributes.Add("onclick", "ImportUserLanguage('" + ControlFieldDr["EMGNID"] + "','" + _fieldname + "','" + ControlFieldDr["EMFieldName"] + "')");    //传入子程序名,输入框字段,对应的GNID 
            tabpageControl.Controls.Add(_button);
            tabpageControl.Controls.Add(_txt);
        }

        /// <summary>
        /// 是否独占一行
        /// </summary>
        public override bool IsOccupySingleRow
        {
            // Reports a full row even though DefaultHeight stays at 20. CreateControls therefore
            // advances the cell counter by 2 or 3 for this control.
            get { return true; }
        }

        /// <summary>
        /// 默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}
