/*
 * Renders field type 13 as a read-only text input with a 25-wide button that calls CiteData13 with
 * the field name. The layout matches type 27 except that the gap before the button is 1 instead of
 * 2. Right-click calls cmd_ClearValue with only EMFieldName. No background colour is set on the
 * input. The button is added to the panel before the text box, so it comes first in the rendered
 * HTML.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 浏览框
    /// 控件的类型标识
    /// </summary>
    class HtmlControlType13:HtmlControl
    {
        /// <summary>
        /// 控件类型
        /// </summary>
        public override int ControlType
        {
            get 
            { 
                return 13; 
            }
        }

        /// <summary>
        ///转换该控件到一个DIV上,并加到tabPage上
        /// </summary>
        /// <param name="tabpageControl"></param>
        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = 0;
            int _iLableLeft = 0;
            int _iLabTemp = 0;

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                _Width = itxtWidth - 27;
                _iLableLeft = itxtLeft + _Width + 1;
                // With itxtWidth 200 and itxtLeft 100, the width is 173, _iLableLeft is 274 and
                // the button starts at 275. The 25-wide button therefore ends at 300, the right
                // edge of the field's full width.
                _iLabTemp = _iLableLeft + 1;
            }
            else
            {
                _Width = itxtWidth - 27;
                _iLableLeft = itxtLeft + _Width + 1;
                _iLabTemp = _iLableLeft + 1;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl _txt = CreateText();
            _txt.Attributes.Add("ReadOnly", "true");   //禁止输入
            // Unlike type 27, the clear script and the button script receive only the EMFieldName
            // value.
            _txt.Attributes.Add("oncontextmenu", "cmd_ClearValue(event,'" + ControlFieldDr["EMFieldName"] + "')");    //传入子程序名:引用字段   
            _txt.Attributes.Add("ControlType", "Cite13");
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", ControlValue);
            _txt.Attributes.Add("onkeydown", "return false");
            
            EMHtmlInputControl _btn = new EMHtmlInputControl("button");
            _btn.Name = "btnCite";
            _btn.ID = "btn" + sControlID; //EMGNID_EMFieldName
            _btn.Attributes.Add("onclick", "CiteData13('" + ControlFieldDr["EMFieldName"] + "')");    //传入子程序名,输入框字段
            _btn.Style.Add("display", sDisplay);
            _btn.Style.Add("Height", itxtHeight + strUnit);
            _btn.Style.Add("Width", 25 + strUnit);
            _btn.Style.Add("POSITION", "absolute");
            _btn.Style.Add("LEFT", _iLabTemp + strUnit);
            _btn.Style.Add("TOP", itxtTop + strUnit);
            _btn.Style.Add("z-index", "10000"); //将按钮的层置为最高
            _btn.Attributes.Add("class", "citebtn");
            // Only the button receives the disabled attribute here. The text box is marked
            // ReadOnly whether or not the control is enabled.
            if (!IsEnable) //read only
            {
                _btn.Attributes.Add("disabled", strReadOnly);
            }
            _btn.Style.Add("font-weight", "bold");
            _btn.Style.Add("vertical-align", "middle");
            tabpageControl.Controls.Add(_btn);
            tabpageControl.Controls.Add(_txt);
        }

        /// <summary>
        /// 是否独占一行
        /// </summary>
        public override bool IsOccupySingleRow
        {
            get { return false; }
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
