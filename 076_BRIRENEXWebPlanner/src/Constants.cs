/*
 * Defines string keys; the detail-type, event-key and selection names are the request parameters
 * DetailEditParameters reads from the HTTP request.
 */
namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		public const		string		CREATE		= "Create";
		public const		string		DETAIL_TYPE = "DetailType";
		public const		string		EDIT		= "Edit";
		public const		string		EVENT_KEY	= "EventKey";
		public const		string		SEL_END	= "SelEnd";
		public const		string		SEL_POS		= "SelPos";
		public const		string		SEL_START	= "SelStart";
	}
}
