using System;
using System.Collections.Generic;
using System.Globalization;

namespace Valrevel.Expressions
{
    /// <summary>
    /// Evaluates an infix expression (numbers, quoted strings, variable names, + - * / %, = == != &lt;&gt; &lt; &lt;= &gt; &gt;=,
    /// &amp;&amp; || and parentheses) by turning it into reverse Polish order; variables are looked up through getValue.
    /// </summary>
    public class RpnParser
    {
        static readonly Dictionary<string, int> Precedence = new Dictionary<string, int>
        {
            { "||", 1 }, { "&&", 2 },
            { "=", 3 }, { "==", 3 }, { "!=", 3 }, { "<>", 3 }, { "<", 3 }, { "<=", 3 }, { ">", 3 }, { ">=", 3 },
            { "+", 4 }, { "-", 4 }, { "*", 5 }, { "/", 5 }, { "%", 5 }
        };

        class Token
        {
            public string Op;
            public object Value;
            public string Name;
        }

        public object Evaluate(string expression, object sender, GetValueDelegate getValue)
        {
            Stack<object> values = new Stack<object>();
            foreach (Token t in ToRpn(expression))
            {
                if (t.Op == null)
                {
                    values.Push(t.Name != null ? getValue(sender, t.Name) : t.Value);
                    continue;
                }
                if (values.Count < 2)
                    throw new ArgumentException("Invalid expression: " + expression);
                object rhs = values.Pop();
                object lhs = values.Pop();
                values.Push(Apply(t.Op, lhs, rhs));
            }
            if (values.Count != 1)
                throw new ArgumentException("Invalid expression: " + expression);
            return values.Pop();
        }

        static List<Token> ToRpn(string s)
        {
            List<Token> output = new List<Token>();
            Stack<string> ops = new Stack<string>();
            bool expectOperand = true;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '(') { ops.Push("("); i++; expectOperand = true; continue; }
                if (c == ')')
                {
                    while (ops.Count > 0 && ops.Peek() != "(") output.Add(new Token { Op = ops.Pop() });
                    if (ops.Count == 0) throw new ArgumentException("Unbalanced ')' in " + s);
                    ops.Pop();
                    i++; expectOperand = false; continue;
                }
                if (c == '\'' || c == '"')
                {
                    int end = s.IndexOf(c, i + 1);
                    if (end < 0) throw new ArgumentException("Unclosed string in " + s);
                    output.Add(new Token { Value = s.Substring(i + 1, end - i - 1) });
                    i = end + 1; expectOperand = false; continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1]))
                    || (c == '-' && expectOperand && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '.')))
                {
                    int start = i++;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    output.Add(new Token { Value = decimal.Parse(s.Substring(start, i - start), CultureInfo.InvariantCulture) });
                    expectOperand = false; continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '[')
                {
                    int start = i;
                    string name;
                    if (c == '[')
                    {
                        int end = s.IndexOf(']', i);
                        if (end < 0) throw new ArgumentException("Unclosed '[' in " + s);
                        name = s.Substring(i + 1, end - i - 1);
                        i = end + 1;
                    }
                    else
                    {
                        while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.')) i++;
                        name = s.Substring(start, i - start);
                    }
                    if (c != '[' && (name.Equals("true", StringComparison.OrdinalIgnoreCase) || name.Equals("false", StringComparison.OrdinalIgnoreCase)))
                        output.Add(new Token { Value = bool.Parse(name) });
                    else if (c != '[' && name.Equals("and", StringComparison.OrdinalIgnoreCase))
                    { PushOperator("&&", ops, output); expectOperand = true; continue; }
                    else if (c != '[' && name.Equals("or", StringComparison.OrdinalIgnoreCase))
                    { PushOperator("||", ops, output); expectOperand = true; continue; }
                    else
                        output.Add(new Token { Name = name });
                    expectOperand = false; continue;
                }
                string op = i + 1 < s.Length ? s.Substring(i, 2) : null;
                if (op == null || !Precedence.ContainsKey(op)) op = s.Substring(i, 1);
                if (!Precedence.ContainsKey(op)) throw new ArgumentException("Unknown symbol '" + c + "' in " + s);
                PushOperator(op, ops, output);
                i += op.Length; expectOperand = true;
            }
            while (ops.Count > 0)
            {
                string op = ops.Pop();
                if (op == "(") throw new ArgumentException("Unbalanced '(' in " + s);
                output.Add(new Token { Op = op });
            }
            return output;
        }

        static void PushOperator(string op, Stack<string> ops, List<Token> output)
        {
            while (ops.Count > 0 && ops.Peek() != "(" && Precedence[ops.Peek()] >= Precedence[op])
                output.Add(new Token { Op = ops.Pop() });
            ops.Push(op);
        }

        static bool IsNumber(object o)
        {
            return o is decimal || o is double || o is float || o is int || o is long || o is short || o is byte;
        }

        static object Apply(string op, object lhs, object rhs)
        {
            if (op == "&&") return Convert.ToBoolean(lhs) && Convert.ToBoolean(rhs);
            if (op == "||") return Convert.ToBoolean(lhs) || Convert.ToBoolean(rhs);
            if (lhs is DateTime || rhs is DateTime || lhs is TimeSpan || rhs is TimeSpan)
                return ApplyTime(op, lhs, rhs);
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                decimal a = Convert.ToDecimal(lhs), b = Convert.ToDecimal(rhs);
                switch (op)
                {
                    case "+": return a + b;
                    case "-": return a - b;
                    case "*": return a * b;
                    case "/": return a / b;
                    case "%": return a % b;
                }
                return Compare(op, a.CompareTo(b));
            }
            string sa = Convert.ToString(lhs, CultureInfo.InvariantCulture) ?? "";
            string sb = Convert.ToString(rhs, CultureInfo.InvariantCulture) ?? "";
            decimal na, nb;
            if (op != "+" && decimal.TryParse(sa, NumberStyles.Number, CultureInfo.InvariantCulture, out na)
                && decimal.TryParse(sb, NumberStyles.Number, CultureInfo.InvariantCulture, out nb))
                return Apply(op, na, nb);
            if (op == "+") return sa + sb;
            return Compare(op, string.CompareOrdinal(sa, sb));
        }

        static object ApplyTime(string op, object lhs, object rhs)
        {
            if (lhs is DateTime && rhs is TimeSpan)
            {
                if (op == "+") return (DateTime)lhs + (TimeSpan)rhs;
                if (op == "-") return (DateTime)lhs - (TimeSpan)rhs;
            }
            if (lhs is TimeSpan && rhs is DateTime && op == "+") return (DateTime)rhs + (TimeSpan)lhs;
            if (lhs is DateTime && rhs is DateTime)
            {
                if (op == "-") return (DateTime)lhs - (DateTime)rhs;
                return Compare(op, ((DateTime)lhs).CompareTo((DateTime)rhs));
            }
            if (lhs is TimeSpan && rhs is TimeSpan)
            {
                if (op == "+") return (TimeSpan)lhs + (TimeSpan)rhs;
                if (op == "-") return (TimeSpan)lhs - (TimeSpan)rhs;
                return Compare(op, ((TimeSpan)lhs).CompareTo((TimeSpan)rhs));
            }
            if (lhs is DateTime && rhs != null)
                return Compare(op, ((DateTime)lhs).CompareTo(Convert.ToDateTime(rhs, CultureInfo.InvariantCulture)));
            throw new ArgumentException("Operator " + op + " does not apply to " + lhs + " and " + rhs);
        }

        static object Compare(string op, int c)
        {
            switch (op)
            {
                case "=":
                case "==": return c == 0;
                case "!=":
                case "<>": return c != 0;
                case "<": return c < 0;
                case "<=": return c <= 0;
                case ">": return c > 0;
                case ">=": return c >= 0;
            }
            throw new ArgumentException("Operator " + op + " does not apply here");
        }
    }
}
