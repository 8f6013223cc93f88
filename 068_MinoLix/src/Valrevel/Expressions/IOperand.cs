using System.ComponentModel.Design;

namespace Valrevel.Expressions
{
	/// <summary>
	/// Any value in an expression and that is Evaluated and converted type
	/// Is an operand.
	/// IOperands are expected to return Value types.
	/// </summary>
    public interface IOperand
	{
		
		/// <summary>
		/// Returns the value of an operand
		/// If the Operand is a constant then this is immediately avaialbe
		/// else it must be evaluated first.
		/// </summary>
        object Value{get;set;}

        /// <summary>
        /// Parse sets the operand's value from text, and Compatible tests whether a value fits the
        /// operand's type.
        /// </summary>
        string ToString();
        void Parse(string s);
        bool Compatible(object value);
	}
}
