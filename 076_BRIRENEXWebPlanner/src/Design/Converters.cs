using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

namespace BRIRENEX.WebPlanner.Design
{
	// Type converters the planner's properties name: the nested setting objects expand in the property grid,
	// the data store and controller properties list the fitting components of the page.

	public class ClientEventsConverter : ExpandableObjectConverter { }
	public class CommonCaptionConverter : ExpandableObjectConverter { }
	public class CommonHintConverter : ExpandableObjectConverter { }
	public class DayNamesConverter : ExpandableObjectConverter { }
	public class HeaderGroupConverter : ExpandableObjectConverter { }
	public class MonthPlannerGlyphsConverter : ExpandableObjectConverter { }
	public class PlannerAdminRightsConverter : ExpandableObjectConverter { }
	public class PlannerAlertsConverter : ExpandableObjectConverter { }
	public class PlannerCompletionConverter : ExpandableObjectConverter { }
	public class PlannerHeaderConverter : ExpandableObjectConverter { }
	public class PlannerUserConverter : ExpandableObjectConverter { }
	public class PopupEditConverter : ExpandableObjectConverter { }
	public class PlannerTitleStyleConverter : ExpandableObjectConverter { }
	public class PlannerSideBarConverter : ExpandableObjectConverter { }
	public class CaptionHintsConverter : ExpandableObjectConverter { }
	public class CaptionGlyphsConverter : ExpandableObjectConverter { }
	public class DateItemConverter : ExpandableObjectConverter { }
	public class PlannerDisplayConverter : ExpandableObjectConverter { }
	public class DefaultEventConverter : ExpandableObjectConverter { }

	/// <summary>Time of day properties (TimeSpan) shown and typed as text.</summary>
	public class TimeSpanConverter : System.ComponentModel.TimeSpanConverter { }

	/// <summary>Lists the data stores (IDataStore components) of the page.</summary>
	public class DataStoreConverter : ReferenceConverter
	{
		public DataStoreConverter() : base(typeof(IDataStore)) { }
	}

	/// <summary>Lists the controllers (IController components) of the page.</summary>
	public class ControllerConverter : ReferenceConverter
	{
		public ControllerConverter() : base(typeof(IController)) { }
	}

	/// <summary>Edits the planner's events in the collection dialog.</summary>
	public class PlannerEventCollectionEditor : CollectionEditor
	{
		public PlannerEventCollectionEditor(Type type) : base(type) { }
		protected override Type CreateCollectionItemType() { return typeof(PlannerEvent); }
	}

	/// <summary>Edits header groups in the collection dialog.</summary>
	public class HeaderGroupCollectionEditor : CollectionEditor
	{
		public HeaderGroupCollectionEditor(Type type) : base(type) { }
		protected override Type CreateCollectionItemType() { return typeof(HeaderGroup); }
	}

	/// <summary>Edits dates in the collection dialog.</summary>
	public class DateItemCollectionEditor : CollectionEditor
	{
		public DateItemCollectionEditor(Type type) : base(type) { }
		protected override Type CreateCollectionItemType() { return typeof(DateItem); }
	}
}
