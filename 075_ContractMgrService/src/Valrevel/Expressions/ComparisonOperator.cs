/*
 * Evaluates a binary comparison by delegating to the left operand, which must implement
 * IComparisonOperations or Eval throws RPN_Exception. Equality and inequality each accept two
 * spellings. Unknown operator text also throws.
 */
using System;
using Valrevel.Expressions;

namespace Valrevel.Expressions
{
	public class ComparisonOperator : Operator
	{
        public ComparisonOperator(char cOperator) : base(cOperator) 
        {
        }
        public ComparisonOperator(string strOperator): base(strOperator)
        {
        }

        public override IOperand Eval(IOperand lhs, IOperand rhs)
        {
            if (!(lhs is IComparisonOperations))
                throw new RPN_Exception("Argument invalid in ComparisonOperator.Eval - Invalid Expression : lhs");


            switch (this._szOperator)
            {
                // "==" and "=" both mean equality, so "a = b" and "a == b" evaluate alike.
                case "==":
                case "=":
                   return ((IComparisonOperations)lhs).EqualTo(rhs);
                case "!=":
                // "<>" is treated the same as "!=".
                case "<>":
                    return ((IComparisonOperations)lhs).NotEqualTo(rhs);
                case "<":
                    return ((IComparisonOperations)lhs).LessThan(rhs);
                case "<=":
                     return ((IComparisonOperations)lhs).LessThanOrEqualTo(rhs);
                case ">":
                    return ((IComparisonOperations)lhs).GreaterThan(rhs);
                case ">=":
                    return ((IComparisonOperations)lhs).GreaterThanOrEqualTo(rhs);
            }

            throw new RPN_Exception("Unsupported Comparison operation " + this._szOperator );
        }
	}
}
