/*
 * Evaluates AND and OR by delegating to the left operand, which must implement ILogicalOperations.
 * Any other operator text throws RPN_Exception.
 */
using System;
using Valrevel.Expressions;

namespace Valrevel.Expressions
{
	public class LogicalOperator : Operator
	{
        public LogicalOperator(char cOperator):base(cOperator)
        {
        }
        public LogicalOperator(string strOperator) : base(strOperator) 
        {
        }

        public override IOperand Eval(IOperand lhs, IOperand rhs)
        {
            if (!(lhs is ILogicalOperations))
                throw new RPN_Exception("Argument invalid in LogicalOperator.Eval - Invalid Expression : lhs");


            // The text is lower-cased first, so "AND", "And" and "and" all reach lhs.AND(rhs). The
            // symbol forms && and || are accepted too.
            switch (this._szOperator.ToLower())
            {
                case "&&":
                case "and":
                    return ( (ILogicalOperations)lhs ).AND(rhs);
                case "||":
                case "or":
                    return ( (ILogicalOperations)lhs ).OR(rhs);
            }
            throw new RPN_Exception("Unsupported Logical operation " + this._szOperator  );
        }
	}
}
