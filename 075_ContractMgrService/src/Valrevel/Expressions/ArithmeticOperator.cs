/*
 * Evaluates a binary arithmetic operator by delegating to the left operand. Eval requires lhs to
 * implement IArithmeticOperations and picks the method from the operator text (+, -, *, /, %). It
 * passes rhs through as given, and any other operator text throws RPN_Exception.
 */
using Valrevel.Expressions;

namespace Valrevel.Expressions
{
	public class ArithmeticOperator : Operator
	{
        public ArithmeticOperator(char cOperator):base(cOperator)
        {
        }

        public ArithmeticOperator(string strOperator):base(strOperator)
        {
        }

        public override IOperand Eval(IOperand lhs, IOperand rhs)
        {
            if (!(lhs is IArithmeticOperations))
                throw new RPN_Exception("Argument invalid in ArithmeticOperator.Eval - Invalid Expression : lhs");


            // Exact string match: for example, "*" calls lhs.Multiply(rhs).
            switch (this._szOperator)
            {
                case "+":
                    return ((IArithmeticOperations)lhs).Plus(rhs);
                case "-":
                    return ((IArithmeticOperations)lhs).Minus(rhs);
                case "*":
                    return ((IArithmeticOperations)lhs).Multiply(rhs);
                case "/":
                    return ((IArithmeticOperations)lhs).Divide(rhs);
                case "%":
                    return ((IArithmeticOperations)lhs).Modulo(rhs);
            }
            throw new RPN_Exception("Unsupported Arithmetic operation " + this._szOperator );
        }
	}
}
