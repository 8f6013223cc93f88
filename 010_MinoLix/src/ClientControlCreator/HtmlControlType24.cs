/*
 * Renders field type 24 as a two-row text area with an import button on its right that takes a
 * full form row. The text area is built directly rather than through CreateText, so this method
 * writes its ID, name and field-description attributes itself. The button calls ImportUserLanguage
 * with the EMGNID, EMImportMode and EMFieldName values. Both elements receive the disabled
 * attribute when IsEnable is false. The button is added to the panel before the text area.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// 从用户语言导入
    /// 对应的控件类型值为24
    /// </summary>
    class HtmlControlType24:HtmlControl
    {
        /// <summary>
        /// 类型值
        /// </summary>
        public override int ControlType
        {
            get { return 24; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = 0;
            int _iLabTemp = 0;
            int _iLableLeft = 0;

            // DBNull.ToString returns an empty string, so a DBNull import mode becomes '' in the
            // script call. A column missing from the row makes the indexer throw.
            String _fieldname = ControlFieldDr["EMImportMode"].ToString();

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
            // Because CreateText is not used, this block sets ID, Name and the KeyFieldName,
            // IsMustField, FieldName and CaptionName attributes itself.
            HtmlTextArea _texta = new HtmlTextArea();
            _texta.ID = sControlID;
            _texta.Name = sControlName;
            _texta.Attributes.Add("KeyFieldName", strKeyFieldName);
            _texta.Attributes.Add("IsMustField", IsMandatory.ToString());
            _texta.Attributes.Add("FieldName", strFieldName);
            _texta.Attributes.Add("CaptionName", strtxtCaptionName);
            _texta.Attributes.Add("class", "textline");
            if (!IsEnable) //read only
            {
                _texta.Attributes.Add("disabled", strReadOnly);
            }
            _texta.Attributes.Add("rows", "2");
            _texta.Attributes.Add("cols", "30");
            _texta.Attributes.Add("ondrag", "return false");
            _texta.Style.Add("display", sDisplay);
            // @strUnit is the verbatim-identifier form of strUnit and refers to the same member.
            _texta.Style.Add("Height", itxtHeight + @strUnit);
            _texta.Style.Add("Width", _Width + @strUnit);
            _texta.Style.Add("POSITION", "absolute");
            _texta.Style.Add("LEFT", itxtLeft + @strUnit);
            _texta.Style.Add("TOP", itxtTop + @strUnit);
            _texta.Style.Add("Background-Color", this.controlBackColor);
            _texta.Value = ControlValue;
            EMHtmlInputControl _button = new EMHtmlInputControl("button");
            _button.Name = "btnCite";
            _button.ID = "btn" + sControlID; //EMGNID_EMFieldName
            _button.Attributes.Add("onclick", "ImportUserLanguage('" + ControlFieldDr["EMGNID"] + "','" + _fieldname + "','" + ControlFieldDr["EMFieldName"] + "')");    //传入子程序名,输入框字段,对应的GNID 
            _button.Style.Add("display", sDisplay);    
            // Unlike the text area, the button is fixed at 25 high and aligned to iLabTop instead
            // of itxtTop.
            _button.Style.Add("Height", 25 + @strUnit);
            _button.Style.Add("Width", 25 + @strUnit);
            _button.Style.Add("POSITION", "absolute");
            // With itxtWidth 300 and itxtLeft 50, the text area is 273 wide, _iLableLeft is 324
            // and the button starts at 326.
            _button.Style.Add("LEFT", _iLabTemp + @strUnit);
            _button.Style.Add("TOP", iLabTop + @strUnit);
            _button.Style.Add("z-index", "10000");
            _button.Style.Add("Background-Color", this.controlBackColor);
            _button.Style.Add("font-weight", "bold");
            _button.Style.Add("vertical-align", "middle");
            _button.Attributes.Add("class", "citebtn");
            if (!IsEnable) //read only
            {
                _button.Attributes.Add("disabled", strReadOnly);
            }
            tabpageControl.Controls.Add(_button);
            tabpageControl.Controls.Add(_texta);  
        }
        
        /// <summary>
        /// 是否独占一行
        /// </summary>
        public override bool IsOccupySingleRow
        {
            // As a full-row control, CreateControls adds 2 or 3 to its cell counter and measures
            // this control against the one before it.
            get { return true; }
        }

        /// <summary>
        /// 默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get { return 60; }
        }
    }
}
