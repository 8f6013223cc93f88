/*
 * Renders the design-time placeholder for a money field: the CreateDiv element and a single text
 * input with no value, taking a whole row. GetFormatMoney groups a number's integer digits in
 * threes with commas.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlMoneyBox : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 3;
            }
        }
        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int txtWidth = 0;
            int btnLeft = 0;
            if (DataSetUtil.IsEmptyRows(this.ControlPositionDs) == false)
            {
                txtWidth = this.itxtWidth - 2;
                btnLeft = this.itxtLeft + txtWidth + 3;
            }
            else
            {
                txtWidth = this.itxtWidth - 2;
                btnLeft = this.itxtLeft + txtWidth + 3;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl formatTxtMoney = CreateText();
            tabpageControl.Controls.Add(formatTxtMoney);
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
        /// 对大金额输入框的值按千分格式进行格式化
        /// </summary>
        /// <returns>千分格式化后的值</returns>
        private string GetFormatMoney(string moneyValue)
        {
            // Null or empty input returns an empty string. The text is split at the first '.' only
            // when at least one character comes before it. The decimal part, with its point, is
            // appended unchanged, so no padding happens here. Example: "1234567.891" gives leftNum
            // "1234567" and rightNum ".891", then "1,234,567.891".
            string strReturn = string.Empty;
            if (string.IsNullOrEmpty(moneyValue) == false)
            {
                string leftNum = string.Empty;
                string rightNum = string.Empty;
                int index = moneyValue.IndexOf('.');
                if (index > 0)
                {
                    leftNum = moneyValue.Substring(0, index);
                    rightNum = moneyValue.Substring(index, moneyValue.Length - index);
                }
                else
                {
                    leftNum = moneyValue;
                }
                // Each pass moves the last three digits, with a leading comma, to the front of the
                // result. The loop stops once three or fewer digits remain, so "123" is returned
                // as it is.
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
