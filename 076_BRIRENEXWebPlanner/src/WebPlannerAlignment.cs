using System;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Attribute enum telling where the links and items should be displayed within the WebPlanner panels
	/// </summary>
	public enum WebPlannerAlignment
	{
		/// <summary>
		/// Link and items are displayed in center 
		/// </summary>
		Center,
		/// <summary>
		/// Link and items are displayed on the left side
		/// </summary>
		Left,
		/// <summary>
		/// Link and items are displayed on the right side
		/// </summary>
		Right,
	}
}
