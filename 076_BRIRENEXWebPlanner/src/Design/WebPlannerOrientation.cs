using System;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// Attribute enum telling where the items in each panel should be displayed, Vertically or Horizontally.
	/// </summary>
	public enum WebPlannerOrientation
	{
		/// <summary>
		/// Items are displayed one below another.
		/// </summary>
		Vertical,
		/// <summary>
		/// Items are displayed one after another.
		/// </summary>
		Horizontal,
	}
}
