using System;
using System.Globalization;

namespace Valrevel.Expressions
{
    /// <summary>
    /// A date (DateTime) or a length of time (TimeSpan): a date and a span add to a date, a span taken from a
    /// date gives a date, two dates' difference a span, two spans add or subtract to a span. A date compares
    /// with another value read as a date.
    /// </summary>
    public class TimeOperand : Operand, IArithmeticOperations
    {
        public override void Parse(string s)
        {
            DateTime date;
            Value = DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                ? (object)date : TimeSpan.Parse(s, CultureInfo.InvariantCulture);
        }

        public override bool Compatible(object value)
        {
            return value is DateTime || value is TimeSpan;
        }

        protected override int CompareTo(IOperand rhs)
        {
            object other = Compatible(rhs.Value) ? rhs.Value : Convert.ToDateTime(rhs.Value, CultureInfo.InvariantCulture);
            return ((IComparable)Value).CompareTo(other);
        }

        RPN_Exception Unsupported(string op, IOperand rhs)
        {
            return new RPN_Exception("Operator " + op + " does not apply to " + this + " and " + rhs);
        }

        public IOperand Plus(IOperand rhs)
        {
            if (Value is DateTime && rhs.Value is TimeSpan)
                return new TimeOperand { Value = (DateTime)Value + (TimeSpan)rhs.Value };
            if (Value is TimeSpan && rhs.Value is DateTime)
                return new TimeOperand { Value = (DateTime)rhs.Value + (TimeSpan)Value };
            if (Value is TimeSpan && rhs.Value is TimeSpan)
                return new TimeOperand { Value = (TimeSpan)Value + (TimeSpan)rhs.Value };
            throw Unsupported("+", rhs);
        }

        public IOperand Minus(IOperand rhs)
        {
            if (Value is DateTime && rhs.Value is TimeSpan)
                return new TimeOperand { Value = (DateTime)Value - (TimeSpan)rhs.Value };
            if (Value is DateTime && rhs.Value is DateTime)
                return new TimeOperand { Value = (DateTime)Value - (DateTime)rhs.Value };
            if (Value is TimeSpan && rhs.Value is TimeSpan)
                return new TimeOperand { Value = (TimeSpan)Value - (TimeSpan)rhs.Value };
            throw Unsupported("-", rhs);
        }

        public IOperand Multiply(IOperand rhs) { throw Unsupported("*", rhs); }
        public IOperand Divide(IOperand rhs) { throw Unsupported("/", rhs); }
        public IOperand Modulo(IOperand rhs) { throw Unsupported("%", rhs); }
    }
}
