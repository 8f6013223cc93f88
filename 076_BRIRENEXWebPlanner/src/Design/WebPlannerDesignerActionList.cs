using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace BRIRENEX.WebPlanner.Design
{
	/// <summary>
	/// The action list adds no items of its own; it is only appended to the designer's lists
	/// (as the month planner's does).
	/// </summary>
	public class WebPlannerDesignerActionList : DesignerActionList
	{
		WebPlannerDesigner _controlDesigner;

		public WebPlannerDesignerActionList(IComponent component, WebPlannerDesigner webPlannerDesigner) : base(component)
		{
			AutoShow = true;
			_controlDesigner = webPlannerDesigner;
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			return new DesignerActionItemCollection();
		}
	}
}
