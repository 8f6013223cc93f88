/*
 * Lays out and renders one week of the month grid as HTML table rows, and keeps the control's
 * complex state in ASP.NET session. RenderEventsInWeek first calls SetConflicts, which writes
 * week-relative day offsets, overlap counts and a lane index (ConflictPos) onto every item. It
 * then calls MaxEventsInWeek, which turns those counts into the number of stacked table rows, and
 * walks each row's columns to emit event cells or blank day cells. SaveViewState writes styles,
 * events and edit settings to session under keys prefixed by ViewStateID. LoadFromViewState reads
 * them back from both LoadViewState and TrackViewState, and RemoveSessionVariables deletes them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Util;
using System.Text;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// This class represents the MonthPlanner control, including properties.
	/// </summary>
	public partial class MonthPlanner : System.Web.UI.WebControls.DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner
	{

		#region  [ Methods ]

		/// <summary>
		/// Appends one table row per lane (maxEventsInWeek rows) for a week whose column fromPos
		/// holds date, through column toPos (0..6). Day cells and lane-0 events are written in the
		/// first row with rowspans reaching down. Later rows add only the events in their own lane,
		/// or blanks that no rowspan above already covers.
		/// </summary>
		private void RenderEventsInWeek(DateTime date, int fromPos, int toPos, int row, StringBuilder html)
		{
			int j;
			int columns = 7;

			int maxEventsInWeek = 0;
			DateTime toDate = date.AddDays(toPos - fromPos); 

			// SetConflicts rewrites every item's offsets, Conflicts and ConflictPos for this week,
			// and MaxEventsInWeek reads those Conflicts, so this order matters.
			SetConflicts(date, toDate);
			maxEventsInWeek = MaxEventsInWeek(date, toDate);
			// Six week rows share the height left after the title and a fixed 140 px. For example,
			// Height 740 and title 20 give (740-20-140)/6 = 96, and with 3 lanes eventH is 32.
			// maxEventsInWeek is at least 1, so the division never divides by zero.
			j = (int)((Height.Value - (double)TitleStyle.Height.Value - 140.0) / 6.0);
			int eventH = j / maxEventsInWeek;

			Color backColor;
			// The control's back color, defaulting to white, is used only for the padding cells
			// after toPos.
			if (BackColor == Color.Empty)
				 backColor = Color.White;
			else
				backColor = BackColor;

			int k = 1;
			string colStr = "";
			int colNum = 0;
			// Client-side handler attributes shared by clickable cells; the mouse-down handler
			// also receives the current item count.
			string attrsEvent = " onmouseOver=\"return mmO('" + ElementID + "',this,event);\" ";
			string attsURL = "";
			string attrsMouse = "";

			attrsMouse = " onmouseDown=\"return mmD('" + ElementID + "',this,event," + Items.Count + ");\" ";
			
			// Double-click is wired only in single-select mode when a default event exists.
			if (SelectionMode == SelectMode.SingleSelect && _defaultEvent != null)
				attsURL = " ondblclick=\"mPlannerDblClick('" + ElementID + "',this,event);\" ";

			// Each pass emits the table row for lane k-1.
			while (k <= maxEventsInWeek)
			{
				html.Append("<TR>\n");

				// Columns before fromPos get blank cells only in the first row, spanning every
				// lane.
				if (k == 1)
				{
					for (int l = 0; l < fromPos; l++)
					{
						string rowSpan = "";
						if (maxEventsInWeek > 1)
							rowSpan = " rowspan=\"" + maxEventsInWeek.ToString() + "\" ";
						colStr = " id=\"mR"+row.ToString()+"C"+colNum.ToString()+"\" ";
						html.Append("<TD " + rowSpan + " height=\"" + eventH.ToString() + "px\">&nbsp;</TD>\n");
						colNum++;
					}									
				}
						
				// i is advanced inside the body: by the colspan after an event cell, otherwise by
				// one.
				for (int i = fromPos; i <= toPos; )
				{
					colNum = i;
					colStr = "id=\"mR"+row.ToString()+"C"+colNum.ToString()+"\" ";

					string bgcolor;
					PlannerEvent iptEvent;

					bool bRowSpan = false;

					bool bEventSplit = false;
					DateTime toDate2 = date.AddDays(i - fromPos);

					bool bInactiveDay = false;

					// A day is inactive when the InactiveDays flag for its weekday is set.
					if (InactiveDays.Sat == true && toDate2.DayOfWeek == DayOfWeek.Saturday)
						bInactiveDay = true;
					if (InactiveDays.Sun == true && toDate2.DayOfWeek == DayOfWeek.Sunday)
						bInactiveDay = true;
					if (InactiveDays.Mon == true && toDate2.DayOfWeek == DayOfWeek.Monday)
						bInactiveDay = true;
					if (InactiveDays.Tue == true && toDate2.DayOfWeek == DayOfWeek.Tuesday)
						bInactiveDay = true;
					if (InactiveDays.Wed == true && toDate2.DayOfWeek == DayOfWeek.Wednesday)
						bInactiveDay = true;
					if (InactiveDays.Thu == true && toDate2.DayOfWeek == DayOfWeek.Thursday)
						bInactiveDay = true;
					if (InactiveDays.Fri == true && toDate2.DayOfWeek == DayOfWeek.Friday)
						bInactiveDay = true;

					// Background precedence, weakest first: day or inactive-day style, then
					// other-month style (only when such days are shown), then today's style, then
					// the first period style covering the date.
					if (bInactiveDay == true && InactiveDayStyle.BackColor != Color.Empty)
						bgcolor = " bgcolor=\"" + HtmlUtil.RGBtoHex(InactiveDayStyle.BackColor) + "\" ";
					else if (bInactiveDay == false && DayStyle.BackColor != Color.Empty)
						bgcolor = " bgcolor=\"" + HtmlUtil.RGBtoHex(DayStyle.BackColor) + "\" ";
					else
						bgcolor = "";
					
					if (toDate2.Month != this.Month && OtherMonthDayStyle.BackColor != Color.Empty
						&& ShowDaysInOtherMonth == true)
						bgcolor = " bgcolor=\"" + HtmlUtil.RGBtoHex(OtherMonthDayStyle.BackColor) + "\" ";

					if (DateTime.Compare(toDate2.Date, DateTime.Today.Date) == 0
						&& TodayStyle.BackColor != Color.Empty)
						bgcolor = " bgcolor=\"" + HtmlUtil.RGBtoHex(TodayStyle.BackColor) + "\" ";

					PeriodStyle ips = null;
					bool bPeriodInRange = false;

					// Find the period inside the current cell's date range
					for (int ii = 0; ii < _periodStyles.Count; ii++)
					{
						ips = (PeriodStyle)_periodStyles[ii];

						if (DateTime.Compare(ips.StartDate, toDate2.Date) <= 0 && 
							DateTime.Compare(ips.EndDate, toDate2.Date) >= 0)
						{
							bPeriodInRange = true;
							break;
						}
					}

					// After a loop with no match, ips still holds the last period, so
					// bPeriodInRange must guard its use.
					if (bPeriodInRange == true && ips != null && ips.BackColor != Color.Empty)
						bgcolor = " bgcolor=\"" + HtmlUtil.RGBtoHex(ips.BackColor) + "\" ";

					// A read-only period gives the cell id an NS suffix.
					if (bPeriodInRange == true && ips != null && ips.ReadOnly == true)
						colStr = "ID=\"mR"+row.ToString()+"C"+colNum.ToString()+"NS\" ";

					// ts is this column's day offset from the week's first shown day, the same
					// basis SetConflicts uses for BeginCell and BeginExt.
					TimeSpan ts = toDate2.Subtract(date);

					// With other-month days hidden, dates outside Month never look up an event.
					if (ShowDaysInOtherMonth == true)
						iptEvent = FindEvent((int)ts.TotalDays);
					else
					{
						if (toDate2.Month == this.Month)
							iptEvent = FindEvent ((int)ts.TotalDays);
						else
							iptEvent = null;
					}

					int countEvents = 0;
					if (iptEvent != null)
					{
						countEvents = iptEvent.Conflicts;
					}

					// A positive count means some event covers this day; each lane then looks for
					// its own event there.
					if (countEvents > 0)
					{
						iptEvent = FindEventAtSubposition (toDate2, k-1);
						if (iptEvent != null)
						{
							int iColSpan = 1;
							DateTime dt = iptEvent.EndTime.Date;

							// Multi-day events span their inclusive day count; for example, Tue to
							// Thu gives 3.
							if (DateTime.Compare (dt, iptEvent.StartTime.Date) > 0)
							{
								dt = iptEvent.EndTime.Date;
								ts = dt.Subtract (iptEvent.StartTime.Date);
								iColSpan = ((int)ts.TotalDays) + 1;
							}

							// A span running past toPos is cut to the columns left in the week.
							// The arithmetic wraps the weekday difference into 0..6 as the cell's
							// column. For example, with toDate2 two days after StartDay, a is 2
							// and iColSpan is 5 when toPos is 6.
							if (i + iColSpan > toPos + 1)
							{
								bRowSpan = true;
								int a = MonthPlannerUtil.DayOfWeekInt (StartDay) - MonthPlannerUtil.DayOfWeekInt (toDate2.DayOfWeek);
								a = 7 - a;

								if (a > 6)
									a = a - 7;

								if (a > toPos)
									a = a - (toPos+1);

								iColSpan = toPos + 1 - a;								
							}

							// Per-column pixel width minus one. For example, Width 700 gives 99,
							// and a 3-column span gives 297.
							int l2 = (int)Width.Value % 7;
							int w2 = (int)((Width.Value - l2) / 7.0);
							w2 = w2 - 1;

							if (iColSpan > 1)
								w2 *= iColSpan;

							int rowSpan = 1;
							// A lane-0 event on a day whose first event reports no conflict fills
							// all lanes of the week.
							if (maxEventsInWeek > 1 && iptEvent.ConflictPos == 0 && countEvents == 1)
								rowSpan = maxEventsInWeek;
							else
								rowSpan = 1;

							// Only the event's start date emits the cell; the following days are
							// covered by its colspan.
							if (iptEvent.StartTime.Date == toDate2.Date)
							{
								int hh;
								hh = eventH - iptEvent.Conflicts;

								// Browser-specific one-pixel adjustment: eventH 32 gives 31 for IE
								// and 33 otherwise, multiplied by rowSpan.
								if (_browser == BrowserType.IE)
									hh = eventH - 1;
								else
									hh = eventH + 1;

								if (rowSpan > 1)
									hh = hh*rowSpan;

								// When editable, a second copy goes to _hiddenEvents with the true
								// flag as well as to the visible html.
								if (ReadOnly != true)
									RenderEvent (iptEvent, hh, w2, iColSpan, bRowSpan, bEventSplit, true, rowSpan, row, colNum, _hiddenEvents, false);

								int w3 = w2;
								// w3 adds back one pixel per inner column border; for example, 297
								// across 3 columns becomes 299.
								if (iColSpan > 1)
									w3 = w3 + iColSpan - 1;

								RenderEvent (iptEvent, hh, w3, iColSpan, bRowSpan, bEventSplit, false, rowSpan, row, colNum, html, false);
								i += iColSpan;
							}
						}
						else
						{
							// Render start of event.
							bool bEventStart = false;

							if  (ShowDaysInOtherMonth == true)
							{
								if (i == fromPos)
									bEventStart = true;
							}
							else
							{
								if (DateTime.Compare(toDate2, new DateTime(this.Year, this.Month, 1)) == 0)
									bEventStart = true;
								else if (i == 0 && DateTime.Compare(toDate2, new DateTime(this.Year, this.Month, 1)) > 0)
									bEventStart = true;
							}

							if (bEventStart == true)
							{
								PlannerEvent evt = null;

								// Picks the first displayable item in this lane that started
								// before toDate2 and is still running on it.
								for(int x = 0; x < Items.Count; x++)
								{
									PlannerEvent iptEvent2 = Items[x];

									if (DateTime.Compare (iptEvent2.StartTime.Date, toDate2.Date) < 0 &&
										DateTime.Compare (iptEvent2.EndTime.Date, toDate2.Date) >= 0 &&
										(k-1) == iptEvent2.ConflictPos &&
										iptEvent2.CanBeDisplayed() == true)
									{
										evt = iptEvent2;
										break;
									}
								}
								
								if (evt != null)
								{
									int rowSpan = 1;
									if (maxEventsInWeek > 1 && evt.ConflictPos == 0 && countEvents == 1)
										rowSpan = maxEventsInWeek;
									else
										rowSpan = 1;

									int iColSpan = 1;

									// The continuation spans from this date to the event's end
									// inclusive, and bEventSplit marks it as a later piece.
									ts = evt.EndTime.Date.Subtract (toDate2.Date);
									iColSpan = ((int)ts.TotalDays) + 1;
									bEventSplit = true;

									if (i + iColSpan > toPos + 1)
									{
										bRowSpan = true;
										// For example, when toDate2 falls on StartDay, a is 7,
										// reduces to 0 when toPos is 6, and the span becomes all 7
										// columns.
										int a = 7 + MonthPlannerUtil.DayOfWeekInt (toDate2.DayOfWeek) - MonthPlannerUtil.DayOfWeekInt (StartDay);

										if (a > toPos)
										{
											a = a - (toPos+1);
										}

										iColSpan = columns - a;									
									}

									int l2 = (int)Width.Value % 7;
									int w2 = (int)((Width.Value - l2) / 7.0);
									w2 = w2 - 1;

									if (iColSpan > 1)
										w2 *= iColSpan;

									// Counts the pieces the event is drawn in, indexed by its
									// position in _events.
									if (_events.IndexOf(evt) <= partsOfEvent.Count)
									{
										partsOfEvent[ _events.IndexOf(evt) ] = ((int)partsOfEvent[ _events.IndexOf(evt) ]) + 1;
									}
									if (ReadOnly != true)
										RenderEvent (evt, eventH * rowSpan, w2, iColSpan, bRowSpan, bEventSplit, true, rowSpan, row, colNum,  _hiddenEvents, true);

									int w3 = w2;
									if (iColSpan > 1)
										w3 = w3 + iColSpan - 1;

									RenderEvent (evt, (eventH - evt.Conflicts) * rowSpan, w3, iColSpan, bRowSpan, bEventSplit, false, rowSpan, row, colNum,  html, true);
									i += iColSpan;
								}
								else
								{
									// show empty cell here
									if (countEvents > 1 && 
										(FindEventAtSubPos (toDate2, k-2) != null || k == 1))
									{
										// A blank is needed only when the day has conflicts and
										// the lane above is occupied or this is the first lane. It
										// then spans down over empty lanes: with 3 lanes, k 1 and
										// lanes 1 and 2 empty, rowSpan grows 1, 2, 3 and stops
										// because 3 exceeds 2.
										int rowSpan = 1;
										while (FindEventAtSubPos (toDate2, (k-1)+rowSpan) == null && rowSpan <= maxEventsInWeek - k)
											rowSpan++;

										string rowSpan2 = "";
										if (rowSpan > 1)
											rowSpan2 = " rowspan=\"" + rowSpan.ToString() + "\" ";

										html.Append("<TD " + attsURL + attrsMouse + attrsEvent + bgcolor + rowSpan2 + " height=\"" + eventH.ToString() + "px\">&nbsp;</TD>\n");
									}
									// Otherwise the cell is already covered by a rowspan from
									// above, so nothing is emitted.
									i++;
								}
							}
							else
							{
								if (countEvents > 1 && (FindEventAtSubPos (toDate2, k-2) != null || k == 1))
								{
									int rowSpan = 1;
									while (FindEventAtSubPos (toDate2, (k-1)+rowSpan) == null && rowSpan <= maxEventsInWeek-k)
										rowSpan++;

									string rowSpan2 = "";
									if (rowSpan > 1)
										rowSpan2 = " rowspan=\"" + rowSpan.ToString() + "\" ";

									html.Append("<TD " + attsURL + attrsMouse + attrsEvent + bgcolor + rowSpan2 + " height=\""+eventH.ToString()+"px\">&nbsp;</TD>\n");
								}
								i++;
							}
						}
					}
					else
					{
						// A day with no events gets one blank cell in the first row spanning all
						// lanes; later rows emit nothing for it.
						if (k == 1)
						{
							string rowSpan = "";
							if (maxEventsInWeek - k + 1 > 1)
								rowSpan = " rowspan=\"" + (maxEventsInWeek - k + 1).ToString() + "\" ";

							// Hidden other-month days get no mouse or double-click handlers.
							if (ShowDaysInOtherMonth == false && toDate2.Month != this.Month)
							{
								html.Append ("<TD " + colStr + " " + bgcolor + rowSpan + " height=\"" +eventH.ToString()+"px\">&nbsp;</TD>\n");
							}
							else
							{
								html.Append ("<TD " + attsURL + attrsMouse + attrsEvent + colStr + bgcolor + rowSpan + " height=\"" +eventH.ToString()+"px\">&nbsp;</TD>\n");
							}
						}
						i++;
					}
				} // i loop ends here.

				// Weeks ending before column 6 are padded in the first row with cells in the
				// control's back color.
				if (toPos < columns-1)
				{
					int toP2 = toPos;
					if (k == 1)
					{
						string rowSpan = "";
						if (maxEventsInWeek - k + 1 > 1)
							rowSpan = " rowspan=\"" + (maxEventsInWeek - k + 1).ToString() + "\" ";

						while (toP2 < columns-1)
						{
							html.Append("<TD " + rowSpan + " bgcolor=\"" + HtmlUtil.RGBtoHex(backColor) + "\" " + "height=\""+eventH.ToString()+"\">&nbsp;</TD>\n");
							toP2++;
						}
					}
				}
				k++;
				html.Append("</TR>");
			}
		}

		/// <summary>
		/// Cell ranges are half-open: an event covers offsets from BeginCell up to, but not
		/// including, EndCell.
		/// </summary>
		private bool IsOverlapping (PlannerEvent plannerEvent, int eventBegin)
		{
			return (plannerEvent.BeginCell <= eventBegin && plannerEvent.EndCell > eventBegin && plannerEvent.CanBeDisplayed() == true);
		}

		/// <summary>
		/// Scans every item rather than only the range. Items outside the week were reset to
		/// Conflicts 1 by SetConflicts, so the result is the week's lane count, never below 1.
		/// </summary>
		private int MaxEventsInWeek (DateTime from, DateTime to)
		{
			int max = 1;

			for(int i = 0; i < Items.Count; i++)
			{
				PlannerEvent iptEvent = Items[i];
				if (max < iptEvent.Conflicts && iptEvent.CanBeDisplayed() == true)
					max = iptEvent.Conflicts;
			}
			return max;
		}

		/// <summary>
		/// Runs in four passes over Items. It clips each event to week offsets, counts overlaps,
		/// assigns lanes through a per-day matrix, then caps Conflicts at the lanes actually used.
		/// Later passes depend on fields the earlier ones write.
		/// </summary>
		private void SetConflicts(DateTime from, DateTime to)
		{
			// With no items it returns at once and writes nothing.
			if (Items.Count == 0)	return;

			int conflicts;
			int maxConflict;
			int initialSubPositions;
			TimeSpan ts;
			// ts2 is the week's length minus one, because to is inclusive.
			TimeSpan ts2 = to.Subtract (from);

			PlannerEvent iptEvent1;
			PlannerEvent iptEvent2;

			int timespan;
			ConflictsMatrixItem[] matrix;
			PlannerEvent currentEvent;

			if (ShowDaysInOtherMonth == true)
			{
				foreach (object obj in Items)
				{
					iptEvent1 = ((PlannerEvent) (obj));

					// Each item is classified; -1 in both Ext fields marks an event outside the
					// range.
					if ( DateTime.Compare (to.Date, iptEvent1.StartTime.Date) < 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}
					else if (DateTime.Compare (iptEvent1.EndTime, from.Date) < 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) >= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) <= 0)
					{
						// An event inside the range keeps its own offsets with an exclusive end.
						// For example, from Monday, a Wednesday to Friday event gets BeginExt 2
						// and EndExt 5.
						ts = iptEvent1.StartTime.Date.Subtract (from.Date);
						iptEvent1.BeginExt = (int)ts.TotalDays;

						ts = iptEvent1.EndTime.Date.Subtract (from.Date);
						iptEvent1.EndExt = (int)ts.TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) <= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) > 0)
					{
						// An event covering the whole range gets 0 through ts2+1, such as 0 to 7
						// for a full week.
						iptEvent1.BeginExt = 0;
						iptEvent1.EndExt = (int)ts2.TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) <= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) <= 0)
					{
						iptEvent1.BeginExt = 0;
						iptEvent1.EndExt = (int)iptEvent1.EndTime.Date.Subtract (from.Date).TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) >= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) > 0)
					{
						ts = iptEvent1.StartTime.Date.Subtract (from.Date);
						iptEvent1.BeginExt = (int)ts.TotalDays;
						iptEvent1.EndExt = (int)ts2.TotalDays + 1;
					}

					// The Cell fields keep the event's own clipped span, while the Ext fields are
					// widened below to the whole overlapping group.
					iptEvent1.BeginCell = iptEvent1.BeginExt;
					iptEvent1.EndCell = iptEvent1.EndExt;
				}
			}
			else
			{
				foreach (object obj in Items)
				{
					iptEvent1 = ((PlannerEvent) (obj));

					if ( DateTime.Compare ( to.Date, iptEvent1.StartTime.Date) < 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}
					else if (DateTime.Compare (iptEvent1.EndTime, from.Date) < 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}
					else if (DateTime.Compare (iptEvent1.EndTime, new DateTime (Year, Month,1)) < 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, new DateTime (Year, Month,System.DateTime.DaysInMonth(Year,Month))) > 0)
					{
						iptEvent1.BeginExt = -1;
						iptEvent1.EndExt = -1;
					}	
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) >= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) <= 0)
					{
						ts = iptEvent1.StartTime.Date.Subtract (from.Date);
						iptEvent1.BeginExt = (int)ts.TotalDays;

						ts = iptEvent1.EndTime.Date.Subtract (from.Date);
						iptEvent1.EndExt = (int)ts.TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) <= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) > 0)
					{
						iptEvent1.BeginExt = 0;
						iptEvent1.EndExt = (int)ts2.TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) <= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) <= 0)
					{
						iptEvent1.BeginExt = 0;
						iptEvent1.EndExt = (int)iptEvent1.EndTime.Date.Subtract (from.Date).TotalDays + 1;
					}
					else if (DateTime.Compare (iptEvent1.StartTime.Date, from.Date) >= 0 && DateTime.Compare (iptEvent1.EndTime.Date, to.Date) > 0)
					{
						ts = iptEvent1.StartTime.Date.Subtract (from.Date);
						iptEvent1.BeginExt = (int)ts.TotalDays;
						iptEvent1.EndExt = (int)ts2.TotalDays + 1;
					}

					iptEvent1.BeginCell = iptEvent1.BeginExt;
					iptEvent1.EndCell = iptEvent1.EndExt;
				}
			}

			// For each visible event, every other event occupying any of its cells counts once.
			// Both Ext ranges are widened to their union, so chains of overlaps spread one group's
			// range to all its members.
			for (int i = 0; i < Items.Count; i++)
			{
				conflicts = 0;
				iptEvent1 = Items[i];

				if (iptEvent1.BeginExt != -1 && iptEvent1.BeginExt != -1 && iptEvent1.CanBeDisplayed() == true)
				{
					for (int j = 0; j < Items.Count; j++)
					{
						iptEvent2 = Items[j];
						if (i != j)
						{
							for (int k = iptEvent1.BeginCell; k < iptEvent1.EndCell; k++)
							{
								if (IsOverlapping(iptEvent2, k))
								{
									if (iptEvent2.BeginExt < iptEvent1.BeginExt)
										iptEvent1.BeginExt = iptEvent2.BeginExt;
									else
										iptEvent2.BeginExt = iptEvent1.BeginExt;

									if (iptEvent2.EndExt > iptEvent1.EndExt)
										iptEvent1.EndExt = iptEvent2.EndExt;
									else
										iptEvent2.EndExt = iptEvent1.EndExt;
									
									conflicts ++;
									break;
								}
							}
						}
					}
					// Conflicts is the number of overlapping events plus itself; for example, A
					// overlapping B and C gives 3.
					iptEvent1.Conflicts = conflicts + 1;
				} 
			}

			// One matrix entry per day of the range, indexed by the same offsets. Entries are
			// stored as bytes, so values above 255 wrap.
			ts = to.Subtract(from);
			timespan = (int)ts.TotalDays + 1;
			matrix = new ConflictsMatrixItem[timespan];

			for (int i = 0; i < timespan; i++)
			{
				matrix[i] = new ConflictsMatrixItem();
				matrix[i].X = 0;
				matrix[i].Y = 0;
				matrix[i].Z = 0;
			}

			// Each day's X is raised to the largest Conflicts among events whose widened range
			// covers it.
			foreach (object obj in Items)
			{
				currentEvent = ((PlannerEvent) (obj));


				if (currentEvent.BeginExt != -1 && currentEvent.EndExt != -1 && currentEvent.CanBeDisplayed() == true)
				{
					for (int i = currentEvent.BeginExt; i < currentEvent.EndExt; i++)
					{
						if (currentEvent.Conflicts > matrix[i].X)
						{
							matrix[i].X = (byte)currentEvent.Conflicts;
						}
					}
				}
			}
			// Lanes are assigned in item order. For example, take A (Mon-Tue) overlapping B (Mon)
			// and C (Tue). A finds Y 0, takes lane 0 and sets Y to 1. B and C each find Y 1 and
			// take lane 1 on their own day.
			foreach (object obj in Items)
			{
				currentEvent = ((PlannerEvent) (obj));
				

				if (currentEvent.BeginExt != -1 && currentEvent.EndExt != -1 && currentEvent.CanBeDisplayed() == true)
				{
					maxConflict = 0;
					initialSubPositions = 0;
					for (int i = currentEvent.BeginCell; i < currentEvent.EndCell; i++)
					{
						if (matrix[i].Y > maxConflict)
							maxConflict = matrix[i].Y;

						if (matrix[i].Z > initialSubPositions)
							initialSubPositions = matrix[i].Z;
					}

					// When the position to reuse has caught up with the lanes already taken, reuse
					// restarts from lane 0.
					if (initialSubPositions == maxConflict)
						initialSubPositions = 0;

					int ce = 0;

					for (int i = currentEvent.BeginExt; i < currentEvent.EndExt; i++)
					{
						if (matrix[i].X > ce)
							ce = matrix[i].X;
					}
					
					currentEvent.Conflicts = ce;

					// If the group still has room, the event opens the next new lane; otherwise it
					// reuses the lane recorded in Z.
					if (maxConflict < currentEvent.Conflicts)
					{
						currentEvent.ConflictPos = maxConflict;
					}
					else
					{
						currentEvent.ConflictPos = initialSubPositions;
					}

					if (maxConflict >= currentEvent.Conflicts)
					{
						initialSubPositions++;
						for (int i = currentEvent.BeginCell; i < currentEvent.EndCell; i++)
						{
							matrix[i].Z = (byte)(initialSubPositions);
						}
					}

					if (maxConflict < currentEvent.Conflicts)
					{
						maxConflict++;
					}

					for (int i = currentEvent.BeginCell; i < currentEvent.EndCell; i++)
					{
						matrix[i].Y = (byte)maxConflict;
					}
				} 
			}

			// Conflicts is capped at the most lanes used on any day. In the example, A's 3 becomes
			// 2, so the week renders two rows.
			foreach (object obj in Items)
			{
				currentEvent = ((PlannerEvent) (obj));

				if (currentEvent.BeginExt != -1 && currentEvent.EndExt != -1 && currentEvent.CanBeDisplayed() == true)
				{
					maxConflict = 0;
					for (int i = 0; i < timespan; i++)
					{
						if (matrix[i].Y > maxConflict)
							maxConflict = matrix[i].Y;
					}

					if (currentEvent.Conflicts > maxConflict)
					{
						currentEvent.Conflicts = maxConflict;
					}
				}
				else
				{
					// Excluded or hidden events are reset to one lane at position 0, which keeps
					// them from raising MaxEventsInWeek.
					currentEvent.Conflicts = 1;
					currentEvent.ConflictPos = 0;
				}
			}
		}

		/// <summary>
		/// Restores each field from session only when its entry exists, so missing keys leave the
		/// current value untouched. It does nothing in design mode, where no request session is
		/// available.
		/// </summary>
		protected void LoadFromViewState()
		{
			if (DesignMode == false)
			{
				System.Web.SessionState.HttpSessionState Session1 = HttpContext.Current.Session;

				object result;

				string stateID = this.ViewStateID;

				result = Session1[stateID + "Alerts"];
				if (result != null)
					_alerts = (PlannerAlerts)result;

				result = Session1[stateID + "ClientEvents"];
				if (result != null)
					_clientEvents = (ClientEvents)result;

				result = Session1[stateID + "DayHeaderStyle"];
				if (result != null)
					_dayHeaderStyle = (MonthPlannerStyle)result;

				result = Session1[stateID + "DayStyle"];
				if (result != null)
					_dayStyle = (MonthPlannerStyle)result;

				result = Session1[stateID + "DefaultEvent"];
				if (result != null)
				{
					_defaultEvent = (PlannerEvent)result;
					// Restored objects get their Owner pointed back at this control.
					_defaultEvent.Owner = this;
				}

				result = Session1[stateID + "DetailEdit"];
				if (result != null)
					_detailEdit = (DetailEdit)result;

				result = Session1[stateID + "EditedItemIndex"];
				// Convert.ToInt32 accepts the boxed value stored by SaveViewState.
				if (result != null)
					_editedItemIndex = Convert.ToInt32 (result);

				result = Session1[stateID + "EventCaption"];
				if (result != null)
					_eventCaption = (CommonCaption)result;

				result = Session1[stateID + "Events"];
				if (result != null)
				{
					_events = (PlannerEventCollection)result;
					_events.Owner = this;
				}

				result = Session1[stateID + "Glyphs"];
				if (result != null)
					_glyphs = (MonthPlannerGlyphs)result;

				result = Session1[stateID + "InactiveDays"];
				if (result != null)
					_inactiveDays = (InactiveDays)result;

				result = Session1[stateID + "OtherMonthDayStyle"];
				if (result != null)
					_otherMonthDayStyle = (MonthPlannerStyle)result;

				result = Session1[stateID + "PeriodStyles"];
				if (result != null)
					_periodStyles = (PeriodStyleCollection)result;

				result = Session1[stateID + "PopupEdit"];
				if (result != null)
					_popupEdit = (PopupEdit)result;

				result = Session1[stateID + "TitleStyle"];
				if (result != null)
					_plannerTitleStyle = (PlannerTitleStyle)result;

				result = Session1[stateID + "TodayStyle"];
				if (result != null)
					_todayDayStyle = (MonthPlannerStyle)result;

				result = Session1[stateID + "InactiveDayStyle"];
				if (result != null)
					_inactiveDayStyle = (MonthPlannerStyle)result;
			}
		}

		/// <summary>
		/// Loads a saved Viewstate
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			// The base state is restored first, then the session-held fields overwrite their
			// values.
			base.LoadViewState (savedState);
			LoadFromViewState();
		}

		/// <summary>
		/// Saves the current state to the viewstate
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// Complex fields go into session under ViewStateID-prefixed keys instead of into the
			// page's view state.
			if (DesignMode == false)
			{
				System.Web.SessionState.HttpSessionState Session1 = HttpContext.Current.Session;
				Session1 = HttpContext.Current.Session;

				string stateID = this.ViewStateID;

				Session1[stateID + "Alerts"] = _alerts;
				Session1[stateID + "ClientEvents"] = _clientEvents;
				Session1[stateID + "DefaultEvent"] = _defaultEvent;
				Session1[stateID + "DetailEdit"] = _detailEdit;
				// Probably don't need to save the next one since it is typically set in event handles
				// but just in case, I am adding it.
				Session1[stateID + "EditedItemIndex"] = _editedItemIndex;
				Session1[stateID + "EventCaption"] = _eventCaption;
				// Events are saved from Items, and LoadFromViewState restores them into _events.
				Session1[stateID + "Events"] = this.Items;
				Session1[stateID + "Glyphs"] = _glyphs;
				Session1[stateID + "InactiveDays"] = _inactiveDays;

				Session1[stateID + "DayStyle"] = _dayStyle;
				Session1[stateID + "DayHeaderStyle"] = _dayHeaderStyle;
				Session1[stateID + "PeriodStyles"] = _periodStyles;
				Session1[stateID + "PopupEdit"] = _popupEdit;
				Session1[stateID + "OtherMonthDayStyle"] = _otherMonthDayStyle;
				Session1[stateID + "TitleStyle"] = _plannerTitleStyle;
				Session1[stateID + "TodayStyle"] = _todayDayStyle;
				Session1[stateID + "InactiveDayStyle"] = _inactiveDayStyle;
			}
			// Only the base control's state travels in the page.
			return base.SaveViewState();
		}

        /// <summary>
        /// Loading before tracking starts makes session values available on the first request,
        /// before any LoadViewState call.
        /// </summary>
        protected override void TrackViewState()
        {
            LoadFromViewState();
            base.TrackViewState();
        }

		/// <summary>
		/// Removes session variables used for caching  state
		/// </summary>
		public void RemoveSessionVariables()
		{
			// Uses the current request's session directly, with no design-mode check.
			System.Web.SessionState.HttpSessionState Session1 = HttpContext.Current.Session;
			Session1 = HttpContext.Current.Session;

			string stateID = this.ViewStateID;

			Session1.Remove (stateID + "Alerts");
			Session1.Remove (stateID + "ClientEvents");
			Session1.Remove (stateID + "ControllerState");
			Session1.Remove (stateID + "DayStyle");
			Session1.Remove (stateID + "DayHeaderStyle");
			Session1.Remove (stateID + "DefaultEvent");
			Session1.Remove (stateID + "DetailEdit");
			Session1.Remove (stateID + "EditedItemIndex");
			Session1.Remove (stateID + "EventCaption");
			Session1.Remove (stateID + "Events");
			Session1.Remove (stateID + "Glyphs");
			Session1.Remove (stateID + "InactiveDays");
			Session1.Remove (stateID + "PeriodStyles");
			Session1.Remove (stateID + "PopupEdit");
			Session1.Remove (stateID + "OtherMonthDayStyle");
			Session1.Remove (stateID + "TitleStyle");
			Session1.Remove (stateID + "TodayStyle");
			Session1.Remove (stateID + "InactiveDayStyle");

		}
		#endregion

		#region  [ Event Definitions ]

		/// <summary>
		/// Category and Description attributes group and describe these events in the designer's
		/// property grid.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when a link is clicked in the notes of an event.")]
		public event LinkRefClickEventHandler EventLinkClicked;

		[Category("Action")]
		[Description("Occurs when user has selected one or more cells & SelectionMode is SingleSelect or MultiSelect.")]
		public event PlannerCellsSelectedDTEventHandler CellsSelected;

		[Category("Format")]
		[Description("Occurs when the MonthPlanner has switched the current thread's culture to match that of the client browser.")]
		public event EventHandler CultureChanged;

		#endregion
	}
}
