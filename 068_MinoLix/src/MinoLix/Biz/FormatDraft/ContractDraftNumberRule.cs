/*
 * Formats clause numbers such as 第一条 by turning an integer into digits, Chinese numerals or
 * repeated letters and wrapping the result in left and right text. OrderRule picks the style, and
 * OrderRuleLeft and OrderRuleRight supply the surrounding text. The two static converters do the
 * actual formatting and can also be called on their own. A new instance uses Chinese numerals
 * between 第 and 条.
 */
using System;
using System.Text.RegularExpressions;

namespace MinoLix.Biz.FormatDraft
{
    /// <summary>
    /// 合同序号编号规则设置类
    /// </summary>
    public class ContractDraftNumberRule
    {
        private string _orderRule;
        private bool _isIncrease;
        private string _orderRuleLeft;
        private string _orderRuleRight;

        #region 构造函数
        /// <summary>
        /// Defaults give Chinese numerals between 第 and 条, so GetNumberRule(3) returns 第三条 until
        /// the properties are changed.
        /// </summary>
        public ContractDraftNumberRule()
        {
            _orderRule = "一";
            _isIncrease = true;
            _orderRuleLeft = "第";
            _orderRuleRight = "条";
        }
        #endregion

        #region 属性

        public string OrderRule
        {
            get { return _orderRule; }
            set { _orderRule = value; }
        }
        public bool IsIncrease
        {
            get { return _isIncrease; }
            set { _isIncrease = value; }
        }
        public string OrderRuleLeft
        {
            get { return _orderRuleLeft; }
            set { _orderRuleLeft = value; }
        }
        public string OrderRuleRight
        {
            get { return _orderRuleRight; }
            set { _orderRuleRight = value; }
        }
        #endregion

        #region 编号处理操作方法集
        /// <summary>
        /// OrderRule selects the style: "1" gives decimal, "一" gives Chinese numerals, "A" and "a"
        /// give upper- and lower-case letters. Any other value leaves the number empty, so only
        /// left plus right text is returned. Example: OrderRule "a" with numVal 28 gives 第bb条.
        /// </summary>
        public string GetNumberRule(int numVal)
        {
            string editorStr = "";
            switch (this.OrderRule)
            {
                case "1":
                    editorStr = numVal.ToString();
                    break;
                case "一":
                    editorStr = IntToChineseSmallChar(numVal);
                    break;
                case "A":
                    editorStr = IntToEnglishChar(numVal, false);
                    break;
                case "a":
                    editorStr = IntToEnglishChar(numVal, true);
                    break;
            }
            return this.OrderRuleLeft + editorStr + this.OrderRuleRight;
        }
        #endregion

        #region 将0-100作为小写的中文数值
        /// <summary>
        /// 将0-100作为小写的中文数值
        /// </summary>
        /// <param name="keyVal"></param>
        /// <returns></returns>
        public static string IntToChineseSmallChar(int keyVal)
        {
            #region 声明局部变量的初始化

            string strRMB = "";//定义转换后的值

            int loopIndex = 0;

            int num1 = 0;//记录当前位值的下标
            int num2 = 0;//记录当前位数

            string[] rmbArray = {
                                   "零",
                                   "一",
                                   "二",
                                   "三",
								   "四",
                                   "五", 
                                   "六", 
                                   "七",
                                   "八",
                                   "九"
                               };
            string[] iCapArray = {
                                    "",
                                    "十",
                                    "百",
                                    "千",
                                    "万",
                                    "亿"
                                   };

            #endregion

            // Digits are taken from least significant to most, and each one is prepended, so the
            // string grows from the right.
            loopIndex = keyVal;
            num2 = 0;

            // For a positive value this runs once per decimal digit. For zero or a negative value
            // the condition is false at once, so the method returns an empty string.
            for (; loopIndex / 10 > 0 || loopIndex > 0; loopIndex = loopIndex / 10)
            {
                int intPart = loopIndex % 10;
                // num1 indexes the unit table and num2 counts digit positions. Positions 0–4 use
                // "", 十, 百, 千, 万 in turn. Position 5 restarts at 十, position 8 jumps to 亿 and
                // position 9 restarts at 十. Int32 has at most ten digits, so the index stays
                // inside iCapArray.
                if (num2 == 5)
                {
                    num1 = 1;
                }
                else if (num2 == 8)
                {
                    num1 = 5;
                }
                else if (num2 == 9)
                {
                    num1 = 1;
                }
                // A zero digit adds only 零 and no unit, which leaves runs of 零 that the regex and
                // TrimEnd below clean up.
                if (intPart > 0)
                {
                    strRMB = rmbArray[intPart] + iCapArray[num1] + strRMB;
                }
                else
                {
                    strRMB = rmbArray[intPart] + strRMB;
                }
                num1++;
                num2++;
            }
            //对于输入数值中间含有的多个“零”只读取一个。
            strRMB = System.Text.RegularExpressions.Regex.Replace(strRMB, "零零*零*", "零");
            // Trailing zeros are dropped. Example: 10 builds 一十零 and returns 一十. Note that it is
            // 一十, not 十.
            strRMB = strRMB.TrimEnd('零');
            return strRMB;
        }
        #endregion

        /// <summary>
        /// 将数字转换为相应的字母顺序即:1--a,2--b,3--c,8--h
        /// </summary>
        /// <param name="keyVal"></param>
        /// <param name="isLower"></param>
        /// <returns></returns>
        public static string IntToEnglishChar(int keyVal, bool isLower)
        {
            string editorStr = "";//待转换字符串

            string[] aB1Array = new string[] {
                                        "a","b","c","d","e",
                                        "f","g","h","i","j",
                                        "k","l","m","n","o",
                                        "p","q","r","s","t","u","v","w","x","y","z" 
                                    };//相当于B1中的字母顺序
            // A remainder of 0 is mapped to 26, so multiples of 26 give z and not an index of -1.
            // Example: 26 gives num1 26 and num2 0, so the result is "z".
            int num1 = keyVal % 26;//字母的序号
            if (num1 == 0) num1 = 26;
            // num2 counts completed passes through the alphabet. The letter is repeated num2 + 1
            // times: 27 gives "aa", 28 gives "bb", 53 gives "aaa". For 0, num2 is -1, so the loop
            // does not run and the result is empty.
            int num2 = (keyVal - num1) / 26;//纵向1体现。num2大于26时横向就加1

            for (int n = 0; n < num2 + 1; n++)
            {
                editorStr += aB1Array[num1 - 1];
            }

            if (!isLower)
            {
                editorStr = editorStr.ToUpper();
            }
            return editorStr;
        }

    }
}
