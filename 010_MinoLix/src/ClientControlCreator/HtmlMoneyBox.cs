/*
 * Renders a money field as three inputs side by side. A hidden input keeps the raw value, and a
 * visible box shows it with thousands separators and padded decimals. A disabled box to the right
 * shows the text from StrOperator.ToChinaMoneyNum. All three start from
 * getControlValueByMoneyNumeric applied to ControlValue and MaxMoneyNumeric, and GetFormatMoney
 * produces the visible box's text.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlMoneyBox : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 3;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            int txtWidth = 0;
            int btnLeft = 0;
            // Both branches give the same layout, with each visible box taking half the width
            // minus 2. Example: itxtWidth 300 and itxtLeft 50 give txtWidth 148, and btnLeft 201
            // for the right-hand box.
            if (DataSetUtil.IsEmptyRows(this.ControlPositionDs) == false)
            {
                txtWidth = this.itxtWidth / 2 - 2;
                btnLeft = this.itxtLeft + txtWidth + 3;
            }
            else
            {
                txtWidth = this.itxtWidth / 2 - 2;
                btnLeft = this.itxtLeft + txtWidth + 3;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl txtMoney = CreateText();
            txtMoney.Attributes.Add("class", "strip");
            txtMoney.Style.Add("Width", txtWidth + this.strUnit);
            txtMoney.Style.Add("ime-mode", "disabled");
            txtMoney.Attributes.Add("onblur", "formatMoney(this)");
            txtMoney.Attributes.Add("value", getControlValueByMoneyNumeric(ControlValue, MaxMoneyNumeric));
            txtMoney.Attributes.Add("maxlength", 16 + this.strUnit);
            txtMoney.Attributes.Add("ControlType", "money");
            txtMoney.Attributes.Add("onpaste", "return false");
            // Set after the other attributes, so this input is not shown and only carries the
            // value.
            txtMoney.Attributes.Add("type", "hidden");
            EMHtmlInputControl formatTxtMoney = CreateText();
            formatTxtMoney.Style.Add("ime-mode", "disabled");
            formatTxtMoney.Attributes.Add("class", "auto");
            // Not saved under the field's name; its ID and name are derived from sControlID and
            // sNotSaveControlValName.
            formatTxtMoney.ID = "format_" + sControlID;
            formatTxtMoney.Style.Add("Width", txtWidth + this.strUnit);
            formatTxtMoney.Attributes.Add("value", GetFormatMoney(getControlValueByMoneyNumeric(ControlValue, MaxMoneyNumeric)));
            formatTxtMoney.Attributes.Add("ControlType", "money");
            formatTxtMoney.Name = sNotSaveControlValName + "1";
            if (this.AllowCalculate == true)
            {
                formatTxtMoney.Attributes.Add("onchange", "NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }
            EMHtmlInputControl lblChinaMoney = CreateText();
            lblChinaMoney.Attributes.Add("class", "auto");
            lblChinaMoney.Name = sNotSaveControlValName + "1";
            lblChinaMoney.Attributes.Add("disabled", "true");
            lblChinaMoney.ID = "ch_" + sControlID;
            lblChinaMoney.Style.Add("Width", txtWidth + this.strUnit);
            lblChinaMoney.Style.Add("left", btnLeft + this.strUnit);
            lblChinaMoney.Style.Add("Background-Color", "#F6F9FE");
            // Left empty when there is no value; otherwise double.Parse throws FormatException if
            // the normalized value is not a number.
            if (string.IsNullOrEmpty(ControlValue) == false)
            {
                lblChinaMoney.Attributes.Add("value", StrOperator.ToChinaMoneyNum(double.Parse(getControlValueByMoneyNumeric(ControlValue, MaxMoneyNumeric))));
            }
            // Order in the panel is the hidden raw input, then the formatted box, then the
            // disabled box.
            tabpageControl.Controls.Add(txtMoney);
            tabpageControl.Controls.Add(formatTxtMoney);
            tabpageControl.Controls.Add(lblChinaMoney);
        }
        public override bool IsOccupySingleRow
        {
            get { return true; }
        }
        public override int DefaultHeight
        {
            get
            {
                return 20;
            }
        }

        /// <summary>
        /// 对大金额输入框的值补齐小数位并按千分格式进行格式化
        /// </summary>
        private string GetFormatMoney(string moneyValue)
        {
            // Null or empty input returns an empty string. Otherwise the decimal part is
            // right-padded with zeros and cut to exactly MaxMoneyNumeric digits, then the integer
            // part is grouped in threes from the right. Example with MaxMoneyNumeric 2:
            // "1234567.5" becomes "1234567.50", then "1,234,567.50".
            string strReturn = string.Empty;
            if (string.IsNullOrEmpty(moneyValue) == false)
            {
                string leftNum = string.Empty;
                string rightNum = string.Empty;
                string[] moneyParts = moneyValue.Split(new char[] { '.' });
                string moneyText = "";
                if (moneyParts.Length > 1)
                {
                    string decimalPart = moneyParts[1].ToString();
                    int decimalLength = decimalPart.Length;
                    if (decimalLength < MaxMoneyNumeric)
                    {
                        for (int i = 0; i < MaxMoneyNumeric - decimalLength; i++)
                        {
                            decimalPart += "0";
                        }
                    }
                    moneyText = moneyParts[0].ToString() + "." + decimalPart.Substring(0, MaxMoneyNumeric);
                }
                else
                {
                    // A value with no '.' is neither padded nor given a decimal point, so "1234"
                    // becomes "1,234".
                    moneyText = moneyValue;
                }
                int index = moneyText.IndexOf('.');
                // rightNum keeps the '.' so it can be appended as it is.
                if (index > 0)
                {
                    leftNum = moneyText.Substring(0, index);
                    rightNum = moneyText.Substring(index, moneyText.Length - index);
                }
                else
                {
                    leftNum = moneyText;
                }
                // Each pass moves the last three digits, with a comma before them, to the front of
                // the result. The loop stops once three or fewer digits remain, so "123" gets no
                // comma.
                while (leftNum.Length > 3)
                {
                    string strTem = leftNum.Substring(leftNum.Length - 3, 3);
                    strTem = strTem.Insert(0, ",");
                    strReturn = strReturn.Insert(0, strTem);
                    leftNum = leftNum.Substring(0, leftNum.Length - 3);
                }
                strReturn = strReturn.Insert(0, leftNum);
                strReturn += rightNum;
            }
            return strReturn;
        }
    }
}
