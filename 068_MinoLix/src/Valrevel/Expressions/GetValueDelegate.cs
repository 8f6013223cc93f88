/*
 * Callback type that resolves a named value for a sender and returns it as an untyped object.
 */
namespace Valrevel.Expressions
{
    public delegate object GetValueDelegate(object sender, string name);
}
