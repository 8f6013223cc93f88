/*
 * Declares five arithmetic operations, each taking the right-hand operand and returning its result
 * as an IOperand.
 */
namespace Valrevel.Expressions
{
    public interface IArithmeticOperations
    {
        IOperand Plus(IOperand rhs);
        IOperand Minus(IOperand rhs);
        IOperand Multiply(IOperand rhs);
        IOperand Divide(IOperand rhs);
        IOperand Modulo(IOperand rhs);
    }
}
