/*
 * Formats a clause number as a left marker, the number in a chosen style, and a right marker.
 * OrderRule picks the style, and OrderRuleLeft and OrderRuleRight wrap the result; by default the
 * style is Chinese numerals with the default markers.
 */
namespace MinoLix.Biz.FormatDraft
{
    internal class ContractDraftNumberRule
    {
        private string _orderRule = "一";
        /// <summary>
        /// 编号规则(数字顺序)  1.一  2.A   3.a.)
        /// </summary>
        public string OrderRule
        {
            get { return _orderRule; }
            set { _orderRule = value; }
        }
        /// <summary>
        /// Stored, but GetNumberRule does not read it.
        /// </summary>
        private bool _isIncrease = true;
        /// <summary>
        /// 是否递增
        /// </summary>
        public bool IsIncrease
        {
            get { return _isIncrease; }
            set { _isIncrease = value; }
        }
        private string _orderRuleLeft = "第";
        /// <summary>
        /// 编号注示符号(左)
        /// </summary>
        public string OrderRuleLeft
        {
            get { return _orderRuleLeft; }
            set { _orderRuleLeft = value; }
        }
        private string _orderRuleRight = "条";
        /// <summary>
        /// 编号注示符号(右)
        /// </summary>
        public string OrderRuleRight
        {
            get { return _orderRuleRight; }
            set { _orderRuleRight = value; }
        }
        public ContractDraftNumberRule() { }
        /// <summary>
        /// 得到编号
        /// </summary>
        /// <param name="numVal"></param>
        /// <returns></returns>
        public string GetNumberRule(int numVal)
        {
            string strVal = "";
            // Only the codes 1, 一, A and a are recognised; any other OrderRule leaves strVal
            // empty, so the result is just the two markers joined.
            switch (OrderRule)
            {
                case "1":
                    // Example: OrderRule "1" and numVal 3 with the default markers give 第3条.
                    strVal = numVal.ToString();
                    break;
                case "一":
                    strVal = ContractDraftTemplateUtils.IntToChineseSmallChar(numVal);
                    break;
                case "A":
                    // The upper and lower letter styles differ only in the bool passed: false for
                    // A, true for a.
                    strVal = ContractDraftTemplateUtils.IntToEnglishChar(numVal, false);
                    break;
                case "a":
                    strVal = ContractDraftTemplateUtils.IntToEnglishChar(numVal, true);
                    break;
            }
            return OrderRuleLeft + strVal + OrderRuleRight;
        }

    }

}
