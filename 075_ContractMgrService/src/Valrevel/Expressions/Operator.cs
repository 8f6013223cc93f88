namespace Valrevel.Expressions
{
    /// <summary>
    /// A binary operator of an expression, known by its symbol; the kind of operator decides which operand
    /// interface the left operand must give, and the operand decides how the two values combine.
    /// </summary>
    public abstract class Operator : IOperator
    {
        protected string _szOperator;

        protected Operator(char cOperator) : this(cOperator.ToString())
        {
        }

        protected Operator(string strOperator)
        {
            _szOperator = strOperator;
        }

        public abstract IOperand Eval(IOperand lhs, IOperand rhs);

        public override string ToString()
        {
            return _szOperator;
        }
    }
}
