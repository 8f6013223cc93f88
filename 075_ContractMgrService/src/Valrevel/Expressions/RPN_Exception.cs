using System;

namespace Valrevel.Expressions
{
    /// <summary>
    /// An expression that cannot be parsed or evaluated: unbalanced, missing an operand, or an operator the
    /// operands do not support.
    /// </summary>
    public class RPN_Exception : Exception
    {
        public RPN_Exception(string message) : base(message)
        {
        }
    }
}
