/*
 * Declares two handler delegates taking CheckArgs, and the enum of possible login outcome states.
 */
namespace MinoLix.LoginLogic
{
	internal delegate void CheckBeforeHandler(CheckArgs e);

	internal delegate void CheckAfterHandler(CheckArgs e);

	// ==========================================
	//  表示登录的状态。
	public enum UserLoginState
	{
		LoginSuccess,
		UserOrPassWordError,
		AlreadyOnline,
		RegToServerError,
		MaxOnlineError,
		ExceptionError
	}
}
