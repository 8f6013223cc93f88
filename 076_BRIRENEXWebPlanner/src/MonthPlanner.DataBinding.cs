/*
 * Turns rows from the bound data source into PlannerEvent objects and writes edited events back
 * through the data source view. PerformDataBinding maps each row's columns onto the configured
 * field names. It expands each row through PlanRecurr into one event per generated date and fills
 * _events, raising EventRetrieved per event and EventsRetrieved at the end. UpdateDataSource
 * rebuilds the key and parameter sets from an event and calls Update, whose callback binds again
 * so _events reflects the stored data. Private helpers search Items by cell range, day and
 * conflict position, count events per day, test for overlaps and turn fonts into CSS; the IPlanner
 * time and position setters throw NotSupportedException.
 */
using System;
using System.Drawing.Design;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner 
{
	public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner
	{
		#region binding of external databases

		/// <summary>
		/// Databinding of values from the datastores
		/// The method will iterate through all rows from the datasource and
		/// build an events collection from the result.
		/// </summary>					
		/// <param name="retrievedData"></param>
		protected override void PerformDataBinding (IEnumerable retrievedData)
		{
			DateTime startTime, endTime;
			DateTime firstStartTime, firstEndTime;
			string subject, notes, recurrency;
			// Created once and cleared at the start of each row, so columns that match no
			// configured field never leak from one row into the next.
			HybridDictionary otherFields = new HybridDictionary();
			int resourceID;
			bool isEditing = false;
			bool hasBeenEdited = false;
			string tempKey;
			string editingKey = string.Empty;

			// One PlanRecurr serves every row; its StartTime, EndTime and TimeSpan are reassigned
			// before each Generate call.
			PlanRecurr pr = new PlanRecurr();			

			// The key is read before _events is cleared below, so that the rebuilt event carrying
			// the same key can get its Editing flag back.
			if (EditedIndex > -1) editingKey = _events[EditedIndex].Key;

			base.PerformDataBinding(retrievedData);

			// In design mode no rows are read and the planner shows no events.
			if (this.DesignMode)
			{
				_events.Clear();
			}
			else if (retrievedData != null) 
			{				
				// Events are cleared only when data arrived; a null retrievedData leaves the
				// current events in place and raises no EventsRetrieved.
				_events.Clear();
				PlannerEvent plannerEvent;
				HybridDictionary properties;
				DictionaryEntry ent;
				System.ComponentModel.PropertyDescriptor p;
				foreach (object o in retrievedData) 
				{
					properties = GetColumnPropertyDescriptors(o);
		
					// Reset every per-row value so a column missing from this row cannot inherit
					// the previous row's value.
					otherFields.Clear();
					recurrency = string.Empty;
					startTime = DateTime.MinValue;
					endTime = DateTime.MinValue;
					firstStartTime = DateTime.MinValue;
					firstEndTime = DateTime.MinValue;					
					subject = string.Empty;
					notes = string.Empty;
					isEditing = false;
					tempKey = string.Empty;
					resourceID = 0;


					foreach (object oo in properties)
					{
						ent = (DictionaryEntry) oo;
						p = (System.ComponentModel.PropertyDescriptor)ent.Value;
						// Each column is checked against the configured field names in this order,
						// and the first match wins. Values go through their string form, so an
						// empty or non-date value here makes DateTime.Parse throw a
						// FormatException.
						if (p.Name.Equals(StartTimeField)) startTime = DateTime.Parse(p.GetValue(o).ToString());
						else if (p.Name.Equals(EndTimeField)) endTime = DateTime.Parse(p.GetValue(o).ToString());
						else if (p.Name.Equals(FirstStartTimeField)) 
						{
							// An empty first-occurrence value leaves the time at DateTime.MinValue
							// instead of throwing.
							if (p.GetValue(o).ToString() != string.Empty) 
								firstStartTime = DateTime.Parse(p.GetValue(o).ToString());
						}
						else if (p.Name.Equals(FirstEndTimeField))
						{
							if (p.GetValue(o).ToString() != string.Empty) 
								firstEndTime = DateTime.Parse(p.GetValue(o).ToString());
						}
						else if (p.Name.Equals(SubjectField)) subject = p.GetValue(o).ToString();
						else if (p.Name.Equals(NotesField)) notes = p.GetValue(o).ToString();
						else if (p.Name.Equals(ResourceField)) resourceID = Int32.Parse(p.GetValue(o).ToString());
						else if (p.Name.Equals(RecurrencyField)) recurrency = p.GetValue(o).ToString();
						else if (p.Name.Equals(KeyField)) 
						{
							tempKey = p.GetValue(o).ToString();
							// hasBeenEdited lets only the first row whose key matches editingKey
							// be marked as editing; later rows with the same key stay unmarked.
							if (!hasBeenEdited && editingKey != null && tempKey.Equals(editingKey)) 
							{
								isEditing = true;
								hasBeenEdited = true;
							}
						}
						else 
						{
							otherFields.Add(p.Name,p.GetValue(o));
						}
					}

					// A row without a recurrence string is seeded with its own start and end; a
					// recurring row is seeded with its first-occurrence times.
					if (recurrency == string.Empty)
					{
						pr.StartTime = startTime;
						pr.EndTime = endTime;
					}
					else 
					{
						pr.StartTime = firstStartTime;
						pr.EndTime = firstEndTime;
					}
						
					pr.TimeSpan = this.RetrievalEndDate;
					pr.Generate(recurrency);					

					// One event is built for every date Generate produced, so a recurring row
					// yields several events sharing the same Key, Subject and extra columns.
					foreach (SEDate d in pr.Dates )
					{
						plannerEvent = null;
						// Each event starts either as a fresh PlannerEvent or as a clone of the
						// DefaultEvent template, then receives the row's values.
						if (DefaultEvent == null)
							plannerEvent = new PlannerEvent(this);
						else
							plannerEvent = (PlannerEvent)DefaultEvent.Clone();
						
						plannerEvent.Origin = EventOrigin.DataStore;
						plannerEvent.Key = tempKey;						
						plannerEvent.StartTime = d.StartDate;
						plannerEvent.EndTime = d.EndDate;
						// The seed times are kept on every occurrence so UpdateDataSource can
						// regenerate the whole series from any one of them.
						plannerEvent.RecurrencyStartTimeFirst = pr.StartTime;
						plannerEvent.RecurrencyEndTimeFirst = pr.EndTime;
						plannerEvent.Recurrency = recurrency;
						plannerEvent.Caption.Text = subject;
						plannerEvent.Notes = notes;
						plannerEvent.Editing = isEditing;
						plannerEvent.ResourceID = resourceID;
						foreach (object oo in otherFields)
						{
							ent = (DictionaryEntry) oo;
							plannerEvent.AddOtherColumn(ent.Key.ToString(),ent.Value);
						}
						// Handlers see the event before UpdateTimes runs and before it is added,
						// so changes they make are included in both.
						OnEventRetrieved(new PlannerEventEventArgs(plannerEvent));
						plannerEvent.UpdateTimes();
						_events.Add(plannerEvent);
					}
				}
				OnEventsRetrieved(new PlannerCollectionEventArgs(_events));
			}
		}

		/// <summary>
		/// Triggers the reading of events from the data source.
		/// </summary>
		protected void ReadPlannerEvents() 
		{
			// Binding happens only when a DataSourceID is configured; otherwise the current events
			// remain.
			if (DataSourceID != String.Empty ) DataBind();
		}

		/// <summary>
		/// Updates the user's values from the events to the DataStore. The changes are stored
		/// in the events collection object as they are known here.
		/// </summary>
		/// <param name="plannerEvent"></param>
		protected void UpdateDataSource(PlannerEvent plannerEvent) 
		{
			HybridDictionary keys = new HybridDictionary();
			HybridDictionary parameters  = new HybridDictionary();
			
			// The key is always sent; every other parameter is added only if its field name is
			// configured.
			keys.Add(KeyField,plannerEvent.Key);
			if (SubjectField != string.Empty) parameters.Add(SubjectField,plannerEvent.Caption.Text);
			// A single event stores its own planner times, while a recurring event stores the
			// earliest and latest times of its regenerated series in the start and end fields.
			if (plannerEvent.Recurrency == string.Empty) 
			{
				if (StartTimeField != string.Empty) parameters.Add(StartTimeField,plannerEvent.PlannerStartTime);
				if (EndTimeField != string.Empty) parameters.Add(EndTimeField,plannerEvent.PlannerEndTime);
			}
			else 
			{
				PlanRecurr pr = new PlanRecurr();
				pr.StartTime = plannerEvent.RecurrencyStartTimeFirst;
				pr.EndTime = plannerEvent.RecurrencyEndTimeFirst;
				pr.Generate(plannerEvent.Recurrency);

				if (StartTimeField != string.Empty) parameters.Add(StartTimeField,pr.MinTime);
				if (EndTimeField != string.Empty) parameters.Add(EndTimeField,pr.MaxTime);
			}
			if (NotesField != string.Empty) parameters.Add(NotesField,plannerEvent.Notes);
			// The first-occurrence fields always receive the event's own planner times, in both
			// the single and the recurring case.
			if (FirstStartTimeField != string.Empty) parameters.Add(FirstStartTimeField,plannerEvent.PlannerStartTime);
			if (FirstEndTimeField != string.Empty) parameters.Add(FirstEndTimeField,plannerEvent.PlannerEndTime);
			if (ResourceField != string.Empty) parameters.Add(ResourceField,plannerEvent.ResourceID);
			if (RecurrencyField != string.Empty) parameters.Add(RecurrencyField,plannerEvent.Recurrency);

			// Extra columns go in last; HybridDictionary.Add throws ArgumentException if one has
			// the same name as a field added above.
			foreach (DictionaryEntry entry in plannerEvent.OtherColumns)
			{
				parameters.Add(entry.Key,entry.Value);
			}
			// The same dictionary is passed as new values and as old values.
			GetData().Update(keys,parameters,parameters,new DataSourceViewOperationCallback(OnDataSourceViewOperationCallback));

		}

		/// <summary>
		/// The affected count is ignored and the planner always binds again. Returning false marks
		/// any exception as unhandled, so an update error is rethrown after the rebind.
		/// </summary>
		private bool OnDataSourceViewOperationCallback(int affectedRecords, Exception ex)
		{
			DataBind();
			return false;			
		}

		/// <summary>
		/// This is to update the changes that have been made to the events without
		/// using the editor. 
		/// </summary>
		/// <param name="plannerEvent"></param>
		public void UpdatePlannerEvent(PlannerEvent plannerEvent) 
		{
			// Without a DataSourceID the call does nothing.
			if (DataSourceID != String.Empty ) UpdateDataSource(plannerEvent);
		}

		/// <summary>
		/// Is used by the designer to show all datastores
		/// </summary>
		/// <returns></returns>
		public ArrayList GetDataStores()
		{
			ArrayList arrayList = new ArrayList();
			System.ComponentModel.ComponentCollection comps;
			// Needs Site and Site.Container, which are set when the control is sited in a
			// designer; otherwise this access throws NullReferenceException.
			comps = this.Site.Container.Components;
			foreach (IComponent comp in comps)
				if (comp is IDataStore)	arrayList.Add(comp.Site.Name);
			return arrayList;
		}

		#endregion

		#region Not Supported Features

		/// <summary>
		/// Not supported
		/// </summary>
		/// <returns></returns>
		public DateTime GetEventTime(PlannerEvent plannerEvent, TimeBoundaries boundaryToCalculate)
		{
			throw new NotSupportedException("Feature 'CalculateEventTimes' is not supported.");
		}

		/// <summary>
		/// Determines whether the planner supports a specific features
		/// The MonthPlanner does not support any specific features.
		/// </summary>
		/// <param name="feature">One of the supported features</param>
		/// <returns>whether the feature is supported</returns>
		public bool HasFeature(Features feature)
		{
			// Returns false for every feature, so callers can check it before calling GetEventTime
			// or the setters below, which always throw.
			return false;
		}
		#endregion

		#region logic section

		/// <summary>
		/// Returns the first displayable item whose half-open cell range contains eventBegin, or
		/// null. With BeginCell 3 and EndCell 5, cells 3 and 4 match but cell 5 does not.
		/// </summary>
		private PlannerEvent FindEvent(int eventBegin) 
		{
			PlannerEvent eventFound=null;
			for (int i=0; i<Items.Count; i++)
			{
				PlannerEvent p = Items[i];
				if(p.BeginCell<= eventBegin && p.EndCell > eventBegin && p.CanBeDisplayed())
				{
					eventFound = p;
					break;
				}
			}
			return eventFound;
		}

		/// <summary>
		/// Returns the first displayable item that starts on the same calendar day as date and sits
		/// at the given conflict position, or null.
		/// </summary>
		private PlannerEvent FindEventAtSubposition(DateTime date, int subPosition)
		{
			PlannerEvent eventFound=null;
			for (int i=0; i<this.Items.Count;i++) 
			{
				PlannerEvent p = Items[i];
				if (DateTime.Compare(date.Date,p.StartTime.Date) == 0 && p.ConflictPos == subPosition && p.CanBeDisplayed()) 
				{
					eventFound=p;
					break;
				}
			}
			return eventFound;
		}

		/// <summary>
		/// Matches an item whose days span date (start day ≤ date ≤ end day) at the given position;
		/// displayed is true for every item that must be skipped. An event running Monday to
		/// Wednesday at position 1 matches Tuesday, position 1.
		/// </summary>
		private PlannerEvent FindEventAtSubPos(DateTime date, int subPosition)
		{
			PlannerEvent eventFound=null;
			bool displayed = false;

			for (int i=0; i<this.Items.Count;i++) 
			{
				PlannerEvent p = Items[i];
				
				if (DateTime.Compare(p.StartTime.Date,date.Date) <= 0 && DateTime.Compare(p.EndTime.Date,date.Date) >= 0 
					&& p.ConflictPos == subPosition) displayed = !p.CanBeDisplayed(); else displayed = true;
				if (!displayed)
				{
					eventFound=p;
					break;
				}
			}
			return eventFound;
		}

		/// <summary>
		/// Uses the same test as FindEventAtSubposition: same start day, same conflict position,
		/// displayable.
		/// </summary>
		private PlannerEvent FindEventAtSubPosStartWeek(DateTime date, int subPosition)
		{
			PlannerEvent eventFound=null;
			for (int i=0; i<this.Items.Count;i++) 
			{
				PlannerEvent p = Items[i];
				if (DateTime.Compare(date.Date,p.StartTime.Date) == 0 && p.ConflictPos == subPosition&& p.CanBeDisplayed()) 
				{
					eventFound=p;
					break;
				}
			}
			return eventFound;
		}

		/// <summary>
		/// Counts items rather than returning one. The day is compared against the full EndTime, so
		/// an event ending at 00:00 on the 5th is still counted on the 5th.
		/// </summary>
		private int FindEventAtDay(DateTime date) 
		{
			int eventFound=0;
			for (int i=0; i<this.Items.Count;i++)
			{
				PlannerEvent p = Items[i];
				if(DateTime.Compare(date.Date,p.StartTime.Date)>= 0 && DateTime.Compare(date.Date,p.EndTime)<=0 && p.CanBeDisplayed()) 
				{
					eventFound+=1;
				}
			}		
			return eventFound;	
		}

		/// <summary>
		/// Scans _events rather than Items, skipping the event itself and any item that cannot be
		/// displayed. It reports an overlap when start or end falls inside another event or the
		/// range encloses one. Bounds are inclusive, so an event ending at 10:00 clashes with one
		/// starting at 10:00.
		/// </summary>
		private bool IllegallyOverlaps(PlannerEvent plannerEvent, DateTime start, DateTime end) 
		{
			PlannerEvent p;
			bool val=false;
			for (int i=0; i<this._events.Count; i++)
			{		
				p=_events[i];
				if(DateTime.Compare(p.StartTime,start) <= 0 && DateTime.Compare(p.EndTime,start) >= 0 && p!=plannerEvent && p.CanBeDisplayed())
					val=true;
				if(DateTime.Compare(p.StartTime,end) <= 0 && DateTime.Compare(p.EndTime,end) >= 0 && p!=plannerEvent && p.CanBeDisplayed())
					val=true;
				if(DateTime.Compare(start,p.StartTime) <= 0 && DateTime.Compare(end,p.EndTime) >= 0 && p!=plannerEvent && p.CanBeDisplayed())
					val=true;
				if(val) break;
			}
			return val;
		}

		/// <summary>
		/// Builds CSS declarations in the order family, color, bold, italic, size, each ending in a
		/// newline and two spaces. Bold Arial with no color or size gives "font-family : Arial;"
		/// then "font-weight: bold;".
		/// </summary>
		private string FontToCSS(System.Web.UI.WebControls.FontInfo font, Color foreColor) 
		{
			string bold = "";
			string italic = "";
			string css = "";

			if(font.Bold) bold = "font-weight: bold;\n  ";
			if(font.Italic) italic = "font-style: italic;\n  ";
			if (font.Name.Length > 0) css = "font-family : " + font.Name +";\n  ";
			if (foreColor != Color.Empty) css += "color: "+HtmlUtil.RGBtoHex(foreColor)+";\n  ";
			if(bold.Length > 0) css += bold;
			if(italic.Length > 0) css += italic;
			if(!font.Size.IsEmpty) css = css + "font-size : "+font.Size.ToString()+";\n  ";
			return css;
		}

		#endregion
		
		#region interface IPostBackEventHandler
		
		/// <summary>
		/// Starts the editing of an item
		/// </summary>
		/// <param name="plannerEvent">The PlannerEvent to be edited</param>
		/// <param name="itemIndex">Needed for databinding if editing of databases data is done</param>
		public void StartEdit(PlannerEvent plannerEvent, int itemIndex)
		{
			// The stored index is what PerformDataBinding uses through EditedIndex to find the
			// edited event's key on the next bind.
			plannerEvent.Editing = true;
			_editedItemIndex = itemIndex;
			this.SaveViewState();
		}
		#endregion
		#region Interface IPlanner
		public void ClearRefreshDetect() 
		{			
			this.SequenceNumber = _internalHidden;
		}

		/// <summary>
		/// Like GetEventTime, this setter and the two below throw NotSupportedException on every
		/// call.
		/// </summary>
		public void SetEventTime(PlannerEvent plannerEvent, TimeBoundaries boundaryToSet, DateTime timeValue) 
		{
			throw new NotSupportedException("Feature 'CalculateEventTime' is not supported.");
		}

		public void SetPosition(PlannerEvent plannerEvent) 
		{
			throw new NotSupportedException("Feature 'Positions' is not supported.");
		}

		public void SetPrecision(PlannerEvent plannerEvent) 
		{
			throw new NotSupportedException("Feature 'CalulcateEventPrecision' is not supported.");
		}
		#endregion
	}
}
