namespace Valrevel.Expressions
{
    /// <summary>
    /// Text (null reads as empty). Plus joins the right side's text to it; the other arithmetic works on the
    /// number the text reads as.
    /// </summary>
    public class TextOperand : Operand, IArithmeticOperations
    {
        public override void Parse(string s)
        {
            Value = s;
        }

        public override bool Compatible(object value)
        {
            return true;
        }

        IOperand Calculate(char op, IOperand rhs)
        {
            object number = NumberOperand.Read(Value);
            if (number == null)
                throw new RPN_Exception("Operator " + op + " does not apply to the text " + this);
            return new NumberOperand { Value = number }.Calculate(op, rhs);
        }

        public IOperand Plus(IOperand rhs)
        {
            return new TextOperand { Value = ToString() + rhs };
        }

        public IOperand Minus(IOperand rhs) { return Calculate('-', rhs); }
        public IOperand Multiply(IOperand rhs) { return Calculate('*', rhs); }
        public IOperand Divide(IOperand rhs) { return Calculate('/', rhs); }
        public IOperand Modulo(IOperand rhs) { return Calculate('%', rhs); }
    }
}
