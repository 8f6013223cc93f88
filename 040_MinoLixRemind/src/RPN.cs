using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MinoLix.Remind
{
    /// <summary>
    /// Evaluates a condition expression through its reverse Polish form, e.g. "5000>100 &amp;&amp; 采购=采购".
    /// Operands are numbers, true/false, quoted or bare text; operators are || &amp;&amp; ! = == != &lt;&gt;
    /// &lt; &lt;= &gt; &gt;= + - * / % and parentheses.
    /// </summary>
    public class RPN
    {
        private static readonly string[] Operators = { "||", "&&", "==", "!=", "<>", "<=", ">=", "=", "<", ">", "+", "-", "*", "/", "%", "!", "(", ")" };
        private const string UnaryMinus = "neg";

        private List<object> postfix;

        /// <summary>
        /// Turns the expression into reverse Polish form; false when it is empty or its parentheses do not match.
        /// </summary>
        public bool Parse(string expression)
        {
            postfix = null;
            if (string.IsNullOrEmpty(expression) || expression.Trim().Length == 0)
            {
                return false;
            }
            List<object> output = new List<object>();
            Stack<string> ops = new Stack<string>();
            bool expectOperand = true;
            int i = 0;
            while (i < expression.Length)
            {
                char c = expression[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                string op = MatchOperator(expression, i);
                if (c == '\'' || c == '"')
                {
                    int end = expression.IndexOf(c, i + 1);
                    if (end < 0) return false;
                    output.Add(expression.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    expectOperand = false;
                }
                else if (op == null)
                {
                    StringBuilder word = new StringBuilder();
                    while (i < expression.Length && !char.IsWhiteSpace(expression[i]) && MatchOperator(expression, i) == null)
                    {
                        word.Append(expression[i++]);
                    }
                    output.Add(ToOperand(word.ToString()));
                    expectOperand = false;
                }
                else
                {
                    i += op.Length;
                    if (op == "(") { ops.Push(op); expectOperand = true; continue; }
                    if (op == ")")
                    {
                        while (ops.Count > 0 && ops.Peek() != "(") output.Add(ops.Pop());
                        if (ops.Count == 0) return false;
                        ops.Pop();
                        expectOperand = false;
                        continue;
                    }
                    if (expectOperand && op == "-") op = UnaryMinus;
                    bool unary = op == UnaryMinus || op == "!";
                    while (!unary && ops.Count > 0 && ops.Peek() != "(" && Precedence(ops.Peek()) >= Precedence(op))
                    {
                        output.Add(ops.Pop());
                    }
                    ops.Push(op);
                    expectOperand = true;
                }
            }
            while (ops.Count > 0)
            {
                string op = ops.Pop();
                if (op == "(") return false;
                output.Add(op);
            }
            postfix = output;
            return true;
        }

        /// <summary>
        /// Value of the parsed expression: bool for comparisons and logic, int or double for arithmetic.
        /// </summary>
        public object Evaluate()
        {
            if (postfix == null)
            {
                throw new InvalidOperationException("RPN: no expression parsed");
            }
            Stack<object> stack = new Stack<object>();
            foreach (object item in postfix)
            {
                string op = item as string;
                if (op == null || !IsOperator(op))
                {
                    stack.Push(item);
                    continue;
                }
                if (op == UnaryMinus || op == "!")
                {
                    object v = Pop(stack);
                    stack.Push(op == "!" ? (object)!Convert.ToBoolean(v) : Arithmetic("-", 0, v));
                    continue;
                }
                object rhs = Pop(stack);
                object lhs = Pop(stack);
                stack.Push(Apply(op, lhs, rhs));
            }
            if (stack.Count != 1)
            {
                throw new InvalidOperationException("RPN: incomplete expression");
            }
            return stack.Pop();
        }

        private static object Pop(Stack<object> stack)
        {
            if (stack.Count == 0) throw new InvalidOperationException("RPN: missing operand");
            return stack.Pop();
        }

        private static string MatchOperator(string s, int i)
        {
            foreach (string op in Operators)
            {
                if (string.CompareOrdinal(s, i, op, 0, op.Length) == 0) return op;
            }
            return null;
        }

        private static bool IsOperator(string s)
        {
            return s == UnaryMinus || Array.IndexOf(Operators, s) >= 0;
        }

        private static int Precedence(string op)
        {
            switch (op)
            {
                case "||": return 1;
                case "&&": return 2;
                case "==": case "=": case "!=": case "<>": case "<": case "<=": case ">": case ">=": return 3;
                case "+": case "-": return 4;
                case "*": case "/": case "%": return 5;
                default: return 6;
            }
        }

        private static object ToOperand(string word)
        {
            int n;
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return n;
            double d;
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            bool b;
            if (bool.TryParse(word, out b)) return b;
            return word;
        }

        private static bool IsNumber(object o)
        {
            return o is int || o is double;
        }

        private static object Apply(string op, object lhs, object rhs)
        {
            switch (op)
            {
                case "||": return Convert.ToBoolean(lhs) || Convert.ToBoolean(rhs);
                case "&&": return Convert.ToBoolean(lhs) && Convert.ToBoolean(rhs);
                case "+": case "-": case "*": case "/": case "%":
                    if (op == "+" && !(IsNumber(lhs) && IsNumber(rhs))) return Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
                    return Arithmetic(op, lhs, rhs);
            }
            int cmp = Compare(lhs, rhs);
            switch (op)
            {
                case "=": case "==": return cmp == 0;
                case "!=": case "<>": return cmp != 0;
                case "<": return cmp < 0;
                case "<=": return cmp <= 0;
                case ">": return cmp > 0;
                default: return cmp >= 0;
            }
        }

        private static object Arithmetic(string op, object lhs, object rhs)
        {
            if (lhs is int && rhs is int && op != "/")
            {
                int a = (int)lhs, b = (int)rhs;
                return op == "+" ? a + b : op == "-" ? a - b : op == "*" ? a * b : a % b;
            }
            double x = Convert.ToDouble(lhs, CultureInfo.InvariantCulture), y = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            switch (op)
            {
                case "+": return x + y;
                case "-": return x - y;
                case "*": return x * y;
                case "%": return x % y;
                default: return x / y;
            }
        }

        private static int Compare(object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                return Convert.ToDouble(lhs).CompareTo(Convert.ToDouble(rhs));
            }
            if (lhs is bool && rhs is bool)
            {
                return ((bool)lhs).CompareTo((bool)rhs);
            }
            return string.CompareOrdinal(Convert.ToString(lhs, CultureInfo.InvariantCulture), Convert.ToString(rhs, CultureInfo.InvariantCulture));
        }
    }
}
