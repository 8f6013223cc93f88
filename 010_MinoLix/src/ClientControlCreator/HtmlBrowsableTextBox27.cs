/*
 * Renders field type 27 as a read-only text input with a 25-wide button on its right. CreateDiv
 * adds a div to the panel, CreateText builds the input, and the button is then placed with
 * absolute styles. Clicking the button calls CiteData29 with cite settings from ControlFieldDr and
 * strSearchField. Right-clicking either element calls a clear script. The button is added to the
 * panel before the text input.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 类型27
    /// 单行文本框带浏览(可以有查询控件,有匹配功能)(查询定位在对话框正上方)
    /// </summary>
    class HtmlBrowsableTextBox27:HtmlControl
    {
        /// <summary>
        /// 该方法获取当前类的类型,用于前台创建本类的实例
        /// </summary>
        public override int ControlType
        {
            get { return 27; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = 0;     //文本框长度
            int _iLableLeft = 0;//文本框右侧位置
            int _iLabTemp = 0;  //文本框右侧按钮位置
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                // With itxtWidth 200 and itxtLeft 100, the text width is 173, _iLableLeft is 274
                // and the button starts at 276, so the 25-wide button ends at 301.
                _Width = itxtWidth - 27;
                _iLableLeft = itxtLeft + _Width + 1;
                _iLabTemp = _iLableLeft + 2;
            }
            else
            {
                _Width = itxtWidth-27;
                _iLableLeft = itxtLeft + _Width+1;
                _iLabTemp = _iLableLeft + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl _txt = CreateText();
            // Right-click passes the sponsor field, cite type, search field and cite GNID to
            // cmd_ClearValue29. The row values are inserted into single-quoted script literals
            // exactly as stored.
            _txt.Attributes.Add("oncontextmenu", "cmd_ClearValue29(event,'" + ControlFieldDr["SponsorCiteFunFieldName"] + "','" + ControlFieldDr["CiteType"] + "','" + strSearchField + "','" + ControlFieldDr["EMciteGNID"] + "')");    //传入参数：发起引用程序,引用字段类型,要查询的字段,对应的GNID
            _txt.Attributes.Add("ReadOnly", "true");
            _txt.Attributes.Add("ControlType", "Cite10");
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", ControlValue);
            _txt.Style.Add("Background-Color", this.controlBackColor);
            _txt.Attributes.Add("value", ControlValue);
            // Together with the ReadOnly attribute, this stops typing, so the value is changed
            // through the client scripts.
            _txt.Attributes.Add("onkeydown", "return false");
            EMHtmlInputControl _btn = new EMHtmlInputControl("button");
            _btn.Name = "btnCite";
            _btn.ID = "btn" + sControlID;
            _btn.Attributes.Add("onclick", "CiteData29('" + ControlFieldDr["EMciteGNID"] + "','" + ControlFieldDr["SponsorCiteFunFieldName"] + "','" + ControlFieldDr["CiteType"] + "','" + ControlFieldDr["EMFieldName"] + "','" + strSearchField + "')");
            _btn.Style.Add("display", sDisplay);
            _btn.Style.Add("Height", itxtHeight + strUnit);
            _btn.Style.Add("Width", 25 + strUnit);
            _btn.Style.Add("POSITION", "absolute");
            _btn.Style.Add("LEFT", _iLabTemp + strUnit);
            _btn.Style.Add("TOP", itxtTop + strUnit);
            _btn.Style.Add("z-index", "10000"); //将按钮的层置为最高
            _btn.Attributes.Add("class", "citebtn");
            _btn.Attributes.Add("oncontextmenu", "cmd_ButtonClearValue(event,'" + ControlFieldDr["SponsorCiteFunFieldName"] + "','" + ControlFieldDr["CiteType"] + "','" + strSearchField + "','" + ControlFieldDr["EMciteGNID"] + "')");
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
            // Because this is not a full row, CreateControls advances its cell counter by one for
            // this control.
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
