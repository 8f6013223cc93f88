using System;
using System.Globalization;

namespace Valrevel.Expressions
{
    /// <summary>
    /// A number. Two ints give an int (but for division, and where the result leaves int's range); any other
    /// pair is worked as decimal. The right side may be text that reads as a number; text added to a number
    /// is joined to it.
    /// </summary>
    public class NumberOperand : Operand, IArithmeticOperations
    {
        /// <summary>
        /// The number a value holds: int for an int (or a text of a whole int), decimal for the other numbers
        /// and number texts, null for anything else.
        /// </summary>
        public static object Read(object value)
        {
            if (value is int || value is short || value is byte)
                return Convert.ToInt32(value);
            if (value is long || value is double || value is float || value is decimal)
                return Convert.ToDecimal(value);
            string s = value as string;
            int i;
            decimal d;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return i;
            if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return null;
        }

        public override void Parse(string s)
        {
            Value = Read(s);
            if (Value == null)
                throw new RPN_Exception("Not a number: " + s);
        }

        public override bool Compatible(object value)
        {
            return value != null && !(value is string) && Read(value) != null;
        }

        internal IOperand Calculate(char op, IOperand rhs)
        {
            object a = Read(Value), b = Read(rhs.Value);
            if (a == null || b == null)
                throw new RPN_Exception("Operator " + op + " does not apply to " + this + " and " + rhs);
            if (a is int && b is int && op != '/')
            {
                long x = (int)a, y = (int)b;
                long r = op == '+' ? x + y : op == '-' ? x - y : op == '*' ? x * y : x % y;
                return new NumberOperand { Value = r >= int.MinValue && r <= int.MaxValue ? (object)(int)r : (decimal)r };
            }
            decimal m = Convert.ToDecimal(a), n = Convert.ToDecimal(b);
            switch (op)
            {
                case '+': return new NumberOperand { Value = m + n };
                case '-': return new NumberOperand { Value = m - n };
                case '*': return new NumberOperand { Value = m * n };
                case '/': return new NumberOperand { Value = m / n };
                default: return new NumberOperand { Value = m % n };
            }
        }

        public IOperand Plus(IOperand rhs)
        {
            return rhs is TextOperand ? new TextOperand { Value = ToString() + rhs } : Calculate('+', rhs);
        }

        public IOperand Minus(IOperand rhs) { return Calculate('-', rhs); }
        public IOperand Multiply(IOperand rhs) { return Calculate('*', rhs); }
        public IOperand Divide(IOperand rhs) { return Calculate('/', rhs); }
        public IOperand Modulo(IOperand rhs) { return Calculate('%', rhs); }
    }
}
