using System;

namespace Valrevel.Expressions
{
    /// <summary>
    /// true or false; AND and OR read the right side as a bool too (Convert.ToBoolean).
    /// </summary>
    public class BoolOperand : Operand, ILogicalOperations
    {
        public override void Parse(string s)
        {
            Value = bool.Parse(s);
        }

        public override bool Compatible(object value)
        {
            return value is bool;
        }

        public IOperand AND(IOperand rhs)
        {
            return new BoolOperand { Value = Convert.ToBoolean(Value) && Convert.ToBoolean(rhs.Value) };
        }

        public IOperand OR(IOperand rhs)
        {
            return new BoolOperand { Value = Convert.ToBoolean(Value) || Convert.ToBoolean(rhs.Value) };
        }
    }
}
