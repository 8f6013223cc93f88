/*
 * Renders field type 26 as a numeric text input, optionally followed by a caption div on its
 * right. Width depends only on whether strAttachCaptionName is set. Client handlers check
 * keypresses and, when enabled, recompute dependent fields on change and save on blur. The text
 * box is added to the panel before the caption div.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 金额框
    /// 在文本框右边显示附加标题
    /// </summary>
    class HtmlControlType26:HtmlControl
    {
        public override int ControlType
        {
            get { return 26; }
        }

        /// <summary>
        /// 转换该控件到一个DIV上
        /// </summary>
        /// <param name="tabpageControl"></param>
        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = 0;
            int _LableLeft = 0;
            int _FunLeft = 0;
            // The 27 units are reserved only when a caption is shown. With itxtWidth 120 and
            // itxtLeft 10, the width is 93 and the caption starts at 105. With no caption, the box
            // is the full 120 wide.
            if (!string.IsNullOrEmpty(strAttachCaptionName))
            {
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
                {
                    _Width = itxtWidth - 27;
                    _LableLeft = itxtLeft + _Width + 1;
                    _FunLeft = _LableLeft + 1;
                }
                else
                {
                    _Width = itxtWidth - 27;
                    _LableLeft = itxtLeft + _Width + 1;
                    _FunLeft = _LableLeft + 1;
                }

            }
            else 
            {
                _Width = itxtWidth;
                _LableLeft = itxtLeft + _Width + 1;
                _FunLeft = _LableLeft + 1;
            }
            //DIV
            tabpageControl.Controls.Add(CreateDiv());
            //文本框
            EMHtmlInputControl _txt = CreateText();
            //只能输入数字
            _txt.Attributes.Add("onkeypress", "WriteparseInt(this)");
            if (AllowCalculate)
            {
                // On change, a non-numeric value triggers an alert and is reset to 0.
                // NumberAndMoneyOnChange then receives CalculateFieldList and
                // CalculateResultField.
                _txt.Attributes.Add("onchange", "if(isNaN(this.value)){alert('非法数字！');this.value='0';};NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");                //计算
            }
            //是否保存当前数据事件
            if (sControlEvent)
            {
                // sControlEvent is a bool here. Leaving the box calls TextOnBlur only when it is
                // true.
                _txt.Attributes.Add("onblur", "TextOnBlur(this)");                              //失去焦点
            }
            //禁止拖放,禁止粘贴
            _txt.Attributes.Add("ControlType", "text");
            _txt.Attributes.Add("ondrag", "return false");
            _txt.Style.Add("ime-mode", "disabled");
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", ControlValue);
            // Drag, paste and IME entry are turned off, so text is entered through keypresses,
            // which WriteparseInt handles.
            _txt.Attributes.Add("onpaste", "return false");
            tabpageControl.Controls.Add(_txt);
            if (!string.IsNullOrEmpty(strAttachCaptionName))
            {
                //DIV Control
                HtmlGenericControl _Div = new HtmlGenericControl();
                // The caption div's ID is divId with a DIVCaption_ prefix, and its name is
                // sNotSaveControlValName. It is shown only when strAttachCaptionName is not empty.
                _Div.ID = "DIVCaption_" + divId;
                _Div.Attributes.Add("name", sNotSaveControlValName);
                _Div.Attributes.Add("oncontextmenu", "return false");
                _Div.Style.Add("display", sDisplay);    //是否显示
                _Div.Style.Add("POSITION", "absolute");   
                _Div.Style.Add("Height", itxtHeight + @strUnit);
                _Div.Style.Add("LEFT", _FunLeft + @strUnit);
                _Div.Style.Add("TOP", itxtTop + @strUnit);
                _Div.InnerText = strAttachCaptionName;
                tabpageControl.Controls.Add(_Div);
            }
        }

        public override bool IsOccupySingleRow
        {
            get { return false; }
        }
        public override int DefaultHeight
        {
            get { return 20; }
        }        
    }
}
