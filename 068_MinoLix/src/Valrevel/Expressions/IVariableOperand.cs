/*
 * An operand that carries a settable Name in addition to IOperand's Value.
 */
namespace Valrevel.Expressions
{
    public interface IVariableOperand : IOperand
    {
        string Name { get; set; }
    }
}
