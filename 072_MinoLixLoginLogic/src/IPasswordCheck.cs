/*
 * Declares a check that accepts or rejects a login token, giving an error message through an out
 * parameter.
 */
namespace MinoLix.LoginLogic
{
    public interface IPasswordCheck
    {
        bool Check(Token token, out string errorMessage);
    }
}
