/*
 * Declares OR and AND against a right-hand operand, each returning an IOperand.
 */
namespace Valrevel.Expressions
{
	public interface ILogicalOperations
	{
		IOperand OR(IOperand rhs);
		IOperand AND(IOperand rhs);
	}
}
