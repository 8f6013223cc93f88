using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Represents the event templates used by the <see cref="MonthPlanner"/>.
	/// </summary>
	public partial class MonthPlanner
	{
		/// <summary>
		/// Defines the types of events that may be found in MonthPlanner control.
		/// </summary>
		[Flags()]
		public enum EventTemplateItemType : int
		{
			/// <summary>
			/// A standard event in a MonthPlanner control.
			/// </summary>
			Item = 0,
			/// <summary>
			/// A event being edited in a MonthPlanner control.
			/// </summary>
			EditItem = 1
		}
		
		/// <summary>
		/// Defines the command name constants of the event item command(s).
		/// </summary>
		public enum EventTemplateCommandType : int
		{
			/// <summary>
			/// Custom . No defined command.
			/// </summary>
			Custom = 0,
			/// <summary>
			/// Edit. Makes possible to edit the event.
			/// </summary>
			Edit = 1,
			/// <summary>
			/// Update. Makes possible to update database after editing.
			/// </summary>
			Update = 2,
			/// <summary>
			/// Cancels editing of database.
			/// </summary>
			CancelEdit = 3,
			/// <summary>
			/// Deletes an event from database.
			/// </summary>
			Delete = 4
		}

		/// <summary>
		/// Represents the method that will handle the ItemDataBound event of
		/// a MonthPlanner control.
		/// </summary>
		public delegate void EventTemplateItemEventHandler(object sender, EventTemplateItemEventArgs e);

		/// <summary>
		///	A delegate for the EventTemplateCommand event handler.
		/// </summary>
		public delegate void EventTemplateCommandEventHandler(object sender, EventTemplateCommandEventArgs e);

		/// <summary>
		///		An implementation of the calendar item.
		/// </summary>
		//---------------------------------------------------------  
		public partial class EventTemplateItem: Panel,  INamingContainer
		{
			/// <summary>
			/// Initializes a new instance of the EventTemplateItem class using the specified index and type.
			/// </summary>
			/// <param name="itemIndex">A value indicating the current event item's location within its parent's controls array.</param>
			/// <param name="itemType">A value indicating the current event item's role within a MonthPlanner control.</param>
			public EventTemplateItem(int itemIndex, EventTemplateItemType itemType)
			{
				// ItemIndex is fixed once constructed; only the type can change later, through
				// ResetItemType.
				_itemIndex = itemIndex;
				_itemType = itemType;
			}

			/// <summary>
			/// Retrieves the object that contributed data for creation of the current event item.
			/// </summary>
			public virtual object DataItem
			{
				get
				{
					return _dataItem;
				}
				set
				{
					_dataItem = value;
				}
			}

			/// <summary>
			/// Returns the zero-based index of the current event item within its
			/// parent's controls array.
			/// </summary>
			public int ItemIndex
			{
				get
				{
					return _itemIndex;
				}
			}

			/// <summary>
			/// Retrieves the role that the current event item plays within a MonthPlanner
			/// control.
			/// </summary>
			public virtual EventTemplateItemType ItemType
			{
				get
				{
					// Item is 0 in a Flags enum, so test it by equality; HasFlag(Item) is true for
					// every value.
					return _itemType;
				}
			}

			/// <summary>
			/// Makes the the command event bubble up the server control hierarchy.
			/// </summary>
			/// <param name="sender">Object that raised the command event.</param>
			/// <param name="e">EventArgs object that contains information about the command event.</param>
			/// <returns>true if the event is a command event; otherwise, false.</returns>
			protected override bool OnBubbleEvent(object sender, EventArgs e)
			{
				// A command is wrapped together with this item and its original source, then
				// raised from this item. Returning true stops the original here, so parents see
				// only the wrapped event. Other events return false and keep bubbling unchanged.
				CommandEventArgs ce = e as CommandEventArgs;
				if (ce != null)
				{
					EventTemplateCommandEventArgs cce = new EventTemplateCommandEventArgs(this, sender, ce);
					this.RaiseBubbleEvent(this, cce);
					// A command source should not go past the DataControlItem
					// level
					return true;
				}
				else
					return false;
			}

			/// <summary>
			/// Sets the event item's type as specified by
			/// </summary>
			/// <param name="newItemType">A EventTemplateItemType.</param>
			public virtual void ResetItemType(EventTemplateItemType newItemType)
			{
				// Only the stored type changes; child controls that were already created from the
				// previous template stay as they are.
				_itemType = newItemType;
			}
		}
	}
}
