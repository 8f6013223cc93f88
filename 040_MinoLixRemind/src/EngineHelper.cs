namespace MinoLix.Remind
{
	/// <summary>
	/// 引擎助手
	/// </summary>
	public class EngineHelper
	{
		/// <summary>
		/// The constructor does nothing.
		/// </summary>
		public EngineHelper()
		{
		}
	}
}
