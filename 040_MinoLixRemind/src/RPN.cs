using System;
using Valrevel.Expressions;

namespace MinoLix.Remind
{
    /// <summary>
    /// Evaluates a condition expression, e.g. "5000>100 &amp;&amp; 采购=采购", through Valrevel.Expressions' RpnParser:
    /// a bare word that is no number and not true/false stands for its own text.
    /// </summary>
    public class RPN
    {
        private RpnParser parser;

        /// <summary>
        /// Turns the expression into reverse Polish form; false when it is empty or its parentheses or quotes do not match.
        /// </summary>
        public bool Parse(string expression)
        {
            parser = null;
            if (string.IsNullOrEmpty(expression) || expression.Trim().Length == 0)
            {
                return false;
            }
            RpnParser parsed = new RpnParser();
            try
            {
                parsed.Parse(expression);
            }
            catch (RPN_Exception)
            {
                return false;
            }
            parser = parsed;
            return true;
        }

        /// <summary>
        /// Value of the parsed expression: bool for comparisons and logic, int or double for arithmetic, else text.
        /// </summary>
        public object Evaluate()
        {
            if (parser == null)
            {
                throw new InvalidOperationException("RPN: no expression parsed");
            }
            object result = parser.Evaluate(this, delegate(object sender, string word) { return word; });
            return result is decimal ? decimal.ToDouble((decimal)result) : result;
        }
    }
}
