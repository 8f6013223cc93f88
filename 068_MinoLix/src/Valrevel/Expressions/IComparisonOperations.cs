/*
 * Declares six comparisons against a right-hand operand, each returning its result as an IOperand
 * rather than a bool.
 */
namespace Valrevel.Expressions
{
	public interface IComparisonOperations
	{
		IOperand EqualTo(IOperand rhs);
		IOperand NotEqualTo(IOperand rhs);
		IOperand LessThan(IOperand rhs);
		IOperand LessThanOrEqualTo(IOperand rhs);
		IOperand GreaterThan(IOperand rhs);
		IOperand GreaterThanOrEqualTo(IOperand rhs);
	}
}
