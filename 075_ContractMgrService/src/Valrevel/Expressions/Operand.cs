using System;
using System.Globalization;

namespace Valrevel.Expressions
{
    /// <summary>
    /// A value of an expression. Every operand compares: as numbers where both sides read as numbers, else as
    /// text, ordinal. Of gives a value the operand of its kind: bool, number, date or time span, else text.
    /// </summary>
    public abstract class Operand : IOperand, IComparisonOperations
    {
        public object Value { get; set; }

        public abstract void Parse(string s);

        public abstract bool Compatible(object value);

        public static IOperand Of(object value)
        {
            foreach (Operand kind in new Operand[] { new BoolOperand(), new NumberOperand(), new TimeOperand() })
            {
                if (kind.Compatible(value))
                {
                    kind.Value = value;
                    return kind;
                }
            }
            return new TextOperand { Value = value };
        }

        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Below, at or above zero as this value is below, equal to or above the other.
        /// </summary>
        protected virtual int CompareTo(IOperand rhs)
        {
            object a = NumberOperand.Read(Value), b = NumberOperand.Read(rhs.Value);
            if (a != null && b != null)
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return string.CompareOrdinal(ToString(), rhs.ToString());
        }

        public IOperand EqualTo(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) == 0 }; }
        public IOperand NotEqualTo(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) != 0 }; }
        public IOperand LessThan(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) < 0 }; }
        public IOperand LessThanOrEqualTo(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) <= 0 }; }
        public IOperand GreaterThan(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) > 0 }; }
        public IOperand GreaterThanOrEqualTo(IOperand rhs) { return new BoolOperand { Value = CompareTo(rhs) >= 0 }; }
    }
}
