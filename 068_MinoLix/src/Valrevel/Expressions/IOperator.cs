namespace Valrevel.Expressions
{
	/// <summary>
	/// This provides the basic interface for all
	/// IOperators
	/// </summary>
	public interface IOperator
	{
		/// <summary>
		/// Binary operator. Both operands go in and the result comes back as a new operand.
		/// </summary>
		IOperand Eval(IOperand lhs,IOperand rhs);
	}
}
