/*
 * Renders field type 5 as a date input styled with the Wdate class. Its width is two units less
 * than the field width, and right-click is blocked.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 日期框
    /// </summary>
    class HtmlDateBox:HtmlControl
    {
        /// <summary>
        /// 控件类型值
        /// </summary>
        public override int ControlType
        {
            get { return 5; }
        }
        /// <summary>
        /// 转换该控件到一个DIV上
        /// </summary>
        /// <param name="tabpageControl"></param>
        public override void ToHtml(Panel tabpageControl)
        {
            // For example, itxtWidth 100 gives a 98-wide box.
            int _Width = itxtWidth - 2;
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl _txt = CreateText();
            if(!IsEnable)
            {
                _txt.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen'})");
            }
            //禁止鼠标右击
            _txt.Attributes.Add("ControlType", "date");
            _txt.Attributes.Add("class", "Wdate");
            _txt.Attributes.Add("oncontextmenu", "return false");
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", ControlValue);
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
