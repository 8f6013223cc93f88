/*
 * Renders money field type 31 as two inputs. A hidden input holds the raw ControlValue, and a
 * visible input shows the same value with thousands separators. The visible copy gets a format_ ID
 * and a name built from sNotSaveControlValName. GetFormatMoney produces the display text by
 * grouping the integer digits in threes from the right.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.ClientControlCreator;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlMinMoneyBox:HtmlControl
    {
        public override int ControlType
        {
            get { return 31; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int _Width = itxtWidth;
            int _Left = itxtLeft;

            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl _txtMoney = CreateText();
            _txtMoney.Attributes.Add("class", "strip");
            _txtMoney.Style.Add("Width", _Width + strUnit);
            _txtMoney.Style.Add("ime-mode", "disabled");   //只能输入英文
            _txtMoney.Attributes.Add("onblur", "formatMoney(this)");     //失去焦点
            _txtMoney.Attributes.Add("value", ControlValue);
            _txtMoney.Attributes.Add("maxlength", 16 + strUnit);
            _txtMoney.Attributes.Add("ControlType", "money");
            _txtMoney.Attributes.Add("onpaste", "return false");
            // The raw value sits in this hidden input, which keeps the ID and name CreateText gave
            // it.
            _txtMoney.Attributes.Add("type", "hidden");

            EMHtmlInputControl _txt = CreateText();
            _txt.Style.Add("ime-mode", "disabled");   //只能输入英文
            _txt.Attributes.Add("class", "auto");  //自适应宽度
            _txt.ID = "format_" + sControlID;
            _txt.Style.Add("Width", _Width + strUnit);
            _txt.Attributes.Add("value", GetFormatMoney(ControlValue));
            _txt.Attributes.Add("ControlType", "money");
            // The visible copy's name is sNotSaveControlValName with 1 appended, so it is kept
            // separate from the hidden input.
            _txt.Name = this.sNotSaveControlValName+"1";
            tabpageControl.Controls.Add(_txtMoney);  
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

        /// <summary>
        /// 按照千分位格式化数值
        /// </summary>
        /// <param name="moneyValue"></param>
        /// <returns></returns>
        private string GetFormatMoney(string moneyValue)
        {
            string _strResult = string.Empty;   //存储最终需要返回的值           
            string _strIntegerPartOfDigitalString; //数字整数部分的字符串形式
            string _strDecimalPartOfDigitalString;   //数字小数部分的字符串形式
            string[] _strArr;                //临时的数组存储小数点分开的两部分
            string _strInput="";                   //需要转换的数值的字符串

            // Null or empty input returns an empty string.
            if (!String.IsNullOrEmpty(moneyValue))
            {
                _strInput = moneyValue;    
                _strIntegerPartOfDigitalString = String.Empty;      
                _strDecimalPartOfDigitalString=String.Empty;          
                _strArr = _strInput.Split('.');    

                int _iIndex = _strInput.IndexOf('.');  //找到小数点的位置
                // A dot at index 0 does not split the string, so '.5' is treated as the integer
                // part and returned unchanged.
                if (_iIndex > 0)  //有小数部分
                {
                    _strIntegerPartOfDigitalString = _strInput.Substring(0, _iIndex);     //小数点前面的部分--整数
                    // The decimal part keeps its leading dot, for example '.89'.
                    _strDecimalPartOfDigitalString = _strInput.Substring(_iIndex, _strInput.Length - _iIndex);//小数点后面的部分--小数
                }
                else  //没有小数部分
                {
                    _strIntegerPartOfDigitalString = _strInput;   //只有整数部分的字符串形式
                }

                // Three digits are removed at a time from the right. '1234567' gives ',567', then
                // ',234,567', leaving '1'. The result is '1,234,567' before the decimal part is
                // appended.
                while (_strIntegerPartOfDigitalString.Length > 3)    
                {
                    string _strTempStoreString = _strIntegerPartOfDigitalString.Substring(_strIntegerPartOfDigitalString.Length - 3, 3);
                    _strTempStoreString = _strTempStoreString.Insert(0, ",");  
                    _strResult = _strResult.Insert(0, _strTempStoreString);
                    _strIntegerPartOfDigitalString = _strIntegerPartOfDigitalString.Substring(0, _strIntegerPartOfDigitalString.Length - 3);
                }

                _strResult = _strResult.Insert(0, _strIntegerPartOfDigitalString);
                _strResult += _strDecimalPartOfDigitalString;
            }
            return _strResult;
        }
    }
}
