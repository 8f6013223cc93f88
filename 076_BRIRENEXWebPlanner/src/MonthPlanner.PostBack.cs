/*
 * Handles the month planner's postbacks: the browser sends one argument string whose prefix names
 * an action, and RaisePostBackEvent parses it, finds the event by its index in _events, changes
 * it, raises the matching handler delegates and stores the result through UpdatePlannerEvent,
 * DeletePlannerEvent or CreatePlannerEvent. Grid cells become dates by finding the first day shown
 * on the grid from Year, Month and StartDay and counting seven cells per row from it. Selection
 * and edit state are held in _selected, the Selected flags and _editedItemIndex, which the Select,
 * Deselect and StopEdit helpers keep in step. The file also wraps data binding in a _dataBinding
 * flag, reads planner events during init and builds the hidden popup editor's HTML.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Design;
using System.Security.Permissions;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner {
	public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner {

		#region IPostBackEventHandler implementation
		/// <summary>
		/// Dispatches on the postback argument; the order of the tests matters, because most later
		/// tests use IndexOf &gt;= 0 and so match the keyword anywhere in the string, not only at
		/// its start.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			string arg = eventArgument;
			string arg2 = string.Empty;
			PlannerCellsSelectedDTEventArgs CellsSelEv;
			PlannerEventClickEventArgs PlannerEvClickEv;
			PlannerDoubleClickDTEventArgs selectedDateEV;
			LinkRefClickEventArgs args;
			WaitlistEventDroppedMonthEventArgs WaitlistEvent;
			DateTime ds;
			PlannerEvent pe;
			int iter;
			bool exceptionDate = false;
			string strex = string.Empty;
			
			// The argument is acted on only when SequenceNumber is exactly one past
			// _internalHidden; any other postback leaves the planner unchanged.
			if(SequenceNumber==_internalHidden+1) {
				// "PrevY" and "NextY" are tested before "Prev" and "Next", which are their
				// prefixes; reversing the order would turn a year step into a month step.
				if (arg.IndexOf("PrevY") == 0) {
					Year -= 1;
					if(bi!=null)
						bi(this);
				} else if (arg.IndexOf("NextY") == 0) {
					Year +=1;
					if(bg!=null)
						bg(this);
				} else if (arg.IndexOf("Prev") == 0) {					
					// Month wraps around: stepping back from January gives December of the
					// previous year, and stepping forward from December gives January of the next.
					if(Month > 1)
						Month-=1;
					else {
						Month = 12;
						Year -=1;
					}
					if(bj!=null)
						bj(this);
				} else if (arg.IndexOf("Next") == 0) {
					if(Month < 12)
						Month+=1;
					else {
						Month=1;
						Year+=1;
					}
					if(bh!=null)
						bh(this);
				} else if (arg.IndexOf("Delete") == 0) {
					if(arg.Substring(arg.IndexOf("*")+1,1) == "1") {
					}
					// The argument reads "Delete", then the event index, then '*', then one flag
					// character; the index is the text between position 6 and the '*'.
					iter = Int32.Parse(arg.Substring(6, arg.IndexOf("*") - 6));
					if (!IsEventIndex(iter))
						return;
					pe = _events[iter];
					// A selected event is unselected and _selectedIndex reset to -1 before
					// deletion, so the selection does not point at the removed event.
					if (pe.Selected == true) {
						pe.Selected = false;
						_selectedIndex = -1;
					}
					DeletePlannerEvent(pe);
				} else if (arg.IndexOf("Select") >= 0) {
					arg2 = arg.Substring(6);
					iter = Int32.Parse(arg2);
					if (!IsEventIndex(iter))
						return;
					pe = _events[iter];
					StopEdit();
					Select(pe);
					// With a bx handler, the handler's SelectEvent decides whether editing starts;
					// with no handler, editing always starts.
					if(bx!=null) {
						PlannerEvClickEv = new PlannerEventClickEventArgs(
							iter,pe,true);
						bx(this,PlannerEvClickEv);

						if(PlannerEvClickEv.SelectEvent)
							StartEdit(pe, iter);
					} else 
						StartEdit(pe, iter);
				} else {
					// For CellsSel, CellsSelected receives the range already held in
					// _selectedEventBegin and _selectedEventEnd, and the argument then goes on
					// through the tests below.
					if (arg.IndexOf("CellsSel") >= 0) {
						arg2 = arg.Substring(9);								
						if(CellsSelected!=null) {
							CellsSelEv = 
								new PlannerCellsSelectedDTEventArgs(
									_selectedEventBegin,
									_selectedEventEnd);
							CellsSelected(this,CellsSelEv);
						}
					}
					DateTime ods, oDataEndTime, oldStartTime, oldEndTime, datum, ds1, ds2;
					PlanRecurr pr;
					int counter, rowStart, colStart, dateCounter;

					// The index follows "UpdEdit"; the new multi-line text is not in the argument
					// but comes from _postbackTempValue.
					if (arg.IndexOf("UpdEdit") >= 0) {
						arg2 = arg.Substring(7);
						string fullCaption = _postbackTempValue;						
						iter = Int32.Parse(arg2);
						arg2 = arg2.Substring(1);
						
						if (!IsEventIndex(iter))
							return;
						pe = _events[iter];
						ListItemCollection A = pe.Text;
						A.Clear();
						// Each '\n'-separated line of the posted text becomes one item of the
						// event's Text collection, which was cleared first.
						string[] strs1 = fullCaption.Split(new char[] {'\n'});
						for ( int i1 = 0; i1 < strs1.Length; i1++ ) {
							A.Add(strs1[i1]);
						}						
						StopEdit();
						PlannerEventEventArgs EvClickEv = 
							new PlannerEventEventArgs(pe);																
						if(bq!=null) 												
							bq(this,EvClickEv);
						UpdatePlannerEvent(pe);

					} else if (arg.IndexOf("CancelEdit") >= 0) {
						StopEdit();

					} else {	
						// For EventLinkRef the prefix is removed and the rest split on '^' into
						// link text and an integer; arg keeps the shortened value, and the tests
						// below are then run against it.
						if(arg.IndexOf("EventLinkRef")==0) {
							arg = arg.Remove(0,12);
							string[] args2=arg.Split(Convert.ToChar("^"));
							args=new LinkRefClickEventArgs(args2[0],Int32.Parse(args2[1]));
							if(EventLinkClicked!=null)
								EventLinkClicked(this,args);					
						}
						// Move reads "Move", event index, '*', target cell number, '^', then a
						// flag; a flag of "1" means only this occurrence of a recurring event
						// moves.
						if (arg.IndexOf("Move") >= 0) {
							if(arg.Substring(arg.IndexOf("^")+1) == "1") {
								exceptionDate = true;
								
							}
							
							arg2 = arg.Substring(4, arg.IndexOf("*") - 4);
							iter = Int32.Parse(arg2);
							arg2 = arg.Substring(arg.IndexOf("*") + 1, arg.IndexOf("^") - arg.IndexOf("*") - 1);
							int newDT = Int32.Parse(arg2);
							// Cell numbers above 42, past six rows of seven, are pulled back by
							// one week.
							if(newDT > 42)
								newDT-=7;
							if (!IsEventIndex(iter))
								return;
							pe = _events[iter];
							ods = pe.RecurrencyStartTimeFirst;
							oDataEndTime = pe.RecurrencyEndTimeFirst;
							ds = new DateTime(Year,Month,1);
							
							// Finds the first day shown on the grid: with StartDay as 1 and the
							// first of the month as 3, counter is 1-3 = -2, then 7+2 = 9, then 9-7
							// = 2, so the grid starts two days before the first; equal values give
							// 0, then 7, then 0.
							counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(ds.DayOfWeek);
							counter = 7 - counter;
							
							if(counter > 6)
								counter = counter - 7;
							ds = ds.AddDays(-counter);

							TimeSpan timeStart = new TimeSpan(pe.StartTime.Hour,pe.StartTime.Minute,pe.StartTime.Second);
							TimeSpan timeEnd = new TimeSpan(pe.EndTime.Hour,pe.EndTime.Minute,pe.EndTime.Second);
							// Cells are numbered from 1, so cell 1 is the grid's first day; the
							// times of day saved above are added back later.
							DateTime targetStartDate = ds.AddDays(newDT-1);

							// For a single-occurrence move, the occurrence's current start/end
							// pair is prepared for the recurrence's #EXDATES list, opening that
							// list if the rule has none yet and adding a comma otherwise.
							if(exceptionDate) {
								if(pe.Recurrency.IndexOf("#EXDATES")<0)
									strex = ";#EXDATES:";
								else
									strex=",";
								strex = strex + DateUtil.DateTimeToIso(pe.StartTime) + "/" +
								DateUtil.DateTimeToIso(pe.EndTime);
								
							}
							oldStartTime = pe.StartTime;
							oldEndTime = pe.EndTime;
							// Number of days between the event's start and end dates, kept
							// across the move, with the times of day re-added afterwards.
							int diffAvg = (pe.EndTime.Date - pe.StartTime.Date).Days;
							bool hasReadOnly=false;
							// The move is refused if any read-only period starts inside the target
							// span, ends inside it, or covers all of it; the loop stops at the
							// first match.
							for (int i1=0;i1<PeriodStyles.Count;i1++) {
								PeriodStyle pss = (PeriodStyle)this.PeriodStyles[i1];
								if (pss.ReadOnly) {
									if (DateTime.Compare(pss.StartDate, targetStartDate) >= 0 && 
										DateTime.Compare(pss.StartDate, targetStartDate.AddDays(diffAvg)) <= 0)
										hasReadOnly = true;
									if (DateTime.Compare(pss.EndDate, targetStartDate)>=0 && 
										DateTime.Compare(pss.EndDate, targetStartDate.AddDays(diffAvg))<=0)
										hasReadOnly = true;
									if (DateTime.Compare(pss.StartDate, targetStartDate)<=0 && 
										DateTime.Compare(pss.EndDate, targetStartDate.AddDays(diffAvg))>=0)
										hasReadOnly = true;
								}

								if (hasReadOnly) {
									break;
								}
							}

							if (!hasReadOnly) {
								bool continueM = true;

								// A bt handler can veto the move through MoveAllowed; it sees the
								// old times and the target dates without times of day.
								if(bt!=null) {
									PlannerEventMoveDTEventArgs Argus = new PlannerEventMoveDTEventArgs(
										pe,
										oldStartTime,
										oldEndTime,
										targetStartDate,
										targetStartDate.AddDays(diffAvg));
									bt(this,Argus);
									if(!Argus.MoveAllowed)
										continueM = false;
								}

								if (continueM) {
									DateTime startT = targetStartDate;
									DateTime endT = targetStartDate.AddDays(diffAvg);
									// With OverlapAllowed false, the target span is checked
									// against other events through IllegallyOverlaps before
									// anything changes.
									if(OverlapAllowed || !IllegallyOverlaps(pe,startT,endT)) {
										// The moved occurrence becomes a separate exception event
										// at the new dates, while the recurring event keeps its
										// original times and gains the exception date.
										if(exceptionDate) {
											pe.Recurrency = pe.Recurrency + strex;
											pe.StartTime = targetStartDate;
											pe.EndTime = targetStartDate.AddDays(diffAvg);

											pe.StartTime = pe.StartTime.Add(timeStart);
											pe.EndTime = pe.EndTime.Add(timeEnd);
											CreateExceptionEvent(pe, pe.StartTime, pe.EndTime);
											// The visible range PlannerStartTime to PlannerEndTime
											// is recomputed by generating the changed rule from
											// the original first occurrence ods and oDataEndTime.
											pr = new PlanRecurr();
											pr.StartTime = ods;
											pr.EndTime = oDataEndTime;
											pr.Generate(pe.Recurrency);
											pe.PlannerEndTime = pr.MaxTime;
											pe.PlannerStartTime =pr.MinTime;
											pe.StartTime = ods;
											pe.EndTime = oDataEndTime;
											UpdatePlannerEvent(pe);
										} else {
											pe.StartTime = targetStartDate;
											pe.EndTime   = targetStartDate.AddDays(diffAvg);
											
											pe.StartTime = pe.StartTime.Add(timeStart);
											pe.EndTime = pe.EndTime.Add(timeEnd);

											// For a whole-event move, each stored exception date
											// is shifted by the same amount as the event, so the
											// exclusions keep matching the shifted occurrences.
											pr = new PlanRecurr();
											pr.ParseExDates(pe.Recurrency);
											if(pr.ExDates.Count > 0) {
												foreach(SEDate sed in pr.ExDates) {
													sed.StartDate = sed.StartDate.Add(pe.GetItemStartTime() - oldStartTime);
													sed.EndDate = sed.EndDate.Add(pe.GetItemEndTime() - oldEndTime);
												}
												pe.Recurrency = pr.UpdateExDates(pe.Recurrency);
											}
											// A recurring event shifts its first-occurrence
											// anchors by the move's offset; a single event simply
											// uses its new start and end as anchors.
											if (pe.Recurrency != string.Empty) {
												pe.RecurrencyStartTimeFirst = pe.RecurrencyStartTimeFirst.Add(pe.StartTime - oldStartTime);
												pe.RecurrencyEndTimeFirst = pe.RecurrencyEndTimeFirst.Add(pe.EndTime - oldEndTime);
											} else {
												pe.RecurrencyEndTimeFirst =pe.EndTime;
												pe.RecurrencyStartTimeFirst =pe.StartTime;
											}											
											UpdatePlannerEvent(pe);
										}
										
									} else if(ce!=null) {
										PlannerEventMoveDTEventArgs Argus = new PlannerEventMoveDTEventArgs(
											pe,
											oldStartTime,
											oldEndTime,
											targetStartDate,
											targetStartDate.AddDays(diffAvg), false);
										ce(this,Argus);
									}
								}
							} else {
								if(ce!=null) {
									PlannerEventMoveDTEventArgs Argus = new PlannerEventMoveDTEventArgs(
										pe,
										oldStartTime,
										oldEndTime,
										targetStartDate,
										targetStartDate.AddDays(diffAvg),
										false);
									ce(this,Argus);
								}
							}
						} else if (arg.IndexOf("Resize") >= 0) {
							if(arg.Substring(arg.IndexOf("^")+1) == "1") {
								exceptionDate = true;								
							}							
							int cellOffset = 0;
							if (arg.IndexOf("ResizeStart") >= 0) {
								// Between position 15 and the '^' the text holds the event index,
								// an 'R', two more characters, then a signed cell offset within
								// the event's week row.
								arg2 = arg.Substring(15, arg.IndexOf("^") - 15);
								iter = Int32.Parse(arg2.Substring(0, arg2.IndexOf('R')));
								arg2 = arg2.Substring(arg2.IndexOf('R') + 3);
								cellOffset = Int32.Parse(arg2);
							
								if (!IsEventIndex(iter))
									return;
								pe = _events[iter];
								// The start's time of day is kept so the new start date gets the
								// same clock time.
								TimeSpan ts = new TimeSpan(pe.StartTime.Hour,pe.StartTime.Minute,pe.StartTime.Second);
								if(exceptionDate) {
									if(pe.Recurrency.IndexOf("#EXDATES")<0)
										strex = ";#EXDATES:";
									else
										strex=",";
									strex = strex + DateUtil.DateTimeToIso(pe.StartTime) + "/" +
									DateUtil.DateTimeToIso(pe.EndTime);
								
								}
								ods = pe.RecurrencyStartTimeFirst;
								oDataEndTime = pe.RecurrencyEndTimeFirst;

								oldStartTime	= pe.StartTime;
								oldEndTime		= pe.EndTime;

								ds = new DateTime(Year,Month,1);
								counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(ds.DayOfWeek);
								counter = 7 - counter;
								if(counter > 6)
									counter = counter - 7;
								ds = ds.AddDays(-counter);

								// Steps forward a week at a time from the grid start while still
								// on or before the start date, then back one week, giving the
								// first day of the row that holds the start; cellOffset counts
								// from that day.
								while(DateTime.Compare(ds,pe.StartTime.Date)<=0)
									ds=ds.AddDays(7);
								ds=ds.AddDays(-7);
								ds = ds.Add(ts);
								
								if(!OverlapAllowed) {
									if(!IllegallyOverlaps(pe,ds.AddDays(cellOffset),pe.EndTime)) {
										pe.StartTime = ds.AddDays(cellOffset);
										// A start past the end is clamped to the end, so the event
										// never gets a negative length.
										if(DateTime.Compare(pe.StartTime,pe.EndTime)>0)
											pe.StartTime = pe.EndTime;
									} else {
										// A resize refused for overlap only notifies cf and
										// returns; bu is not raised and nothing is stored.
										if(cf!=null) {
											PlannerEventResizeDTEventArgs eimageb = new PlannerEventResizeDTEventArgs(
												pe,
												pe.StartTime,
												pe.EndTime,
												ds.AddDays(cellOffset),
												pe.EndTime);
											cf(this,eimageb);
										}
										return;
									}

								} else {
									pe.StartTime = ds.AddDays(cellOffset);
									if(DateTime.Compare(pe.StartTime,pe.EndTime)>0)
										pe.StartTime = pe.EndTime;
								}
							} else {
								// The end handle's argument has the same layout as the start's,
								// with the index beginning at position 13.
								arg2 = arg.Substring(13, arg.IndexOf("^") - 13);
								iter = Int32.Parse(arg2.Substring(0, arg2.IndexOf('R')));
								arg2 = arg2.Substring(arg2.IndexOf('R') + 3);
								cellOffset = Int32.Parse(arg2);
							
								if (!IsEventIndex(iter))
									return;
								pe = _events[iter];
								TimeSpan ts = new TimeSpan(pe.EndTime.Hour,pe.EndTime.Minute,pe.EndTime.Second);
								if(exceptionDate) {
									if(pe.Recurrency.IndexOf("#EXDATES")<0)
										strex = ";#EXDATES:";
									else
										strex=",";
									strex = strex + DateUtil.DateTimeToIso(pe.StartTime) + "/" +
									DateUtil.DateTimeToIso(pe.EndTime);
								
								}
								ods = pe.RecurrencyStartTimeFirst;
								oDataEndTime = pe.RecurrencyEndTimeFirst;

								oldStartTime = pe.StartTime;
								oldEndTime   = pe.EndTime;
								
								DateTime datumly = new DateTime(Year,Month,1);
								counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(datumly.DayOfWeek);
								counter = 7 - counter;
								if(counter > 6)
									counter = counter - 7;
								datumly = datumly.AddDays(-counter);

								// The same week search is done on the end date, so the offset
								// counts from the first day of the row holding the end.
								while(DateTime.Compare(datumly,pe.EndTime.Date)<=0)
									datumly=datumly.AddDays(7);
								
								
								datumly=datumly.AddDays(-7);
								datumly = datumly.Add(ts);
								if(!OverlapAllowed) {
									// For the overlap check any negative offset counts as -1, the
									// day before the row starts, matching how EndTime is set
									// below.
									int pp = cellOffset;
									if(cellOffset<=-1)
										pp = -1;

									if(!IllegallyOverlaps(pe,pe.StartTime,datumly.AddDays(pp))) {
										if(cellOffset>-1)
											pe.EndTime = datumly.AddDays(cellOffset);
										else
											pe.EndTime = datumly.AddDays(-1);
									} else {

										
										
										if(cf!=null) {
											PlannerEventResizeDTEventArgs eimageb = new PlannerEventResizeDTEventArgs(
												pe,
												pe.StartTime,
												pe.EndTime,
												pe.StartTime,
												datumly.AddDays(cellOffset));
											cf(this,eimageb);
										}
										return;
									}
								} else {
									if(cellOffset>-1)
										pe.EndTime = datumly.AddDays(cellOffset);
									else
										pe.EndTime = datumly.AddDays(-1);
								}
								// An end before the start is clamped to the start.
								if(DateTime.Compare(pe.StartTime,pe.EndTime)>0) {
									pe.EndTime = pe.StartTime;
								}
							}
							
							// eimage carries the old and new times to bu; the event has already
							// been changed when bu runs.
							PlannerEventResizeDTEventArgs eimage = 
								new PlannerEventResizeDTEventArgs(
									pe,
									oldStartTime,
									oldEndTime,
									pe.StartTime,
									pe.EndTime);
							
							if(bu!=null) {
								bu(this,eimage);
								// The recurrence anchors are shifted before ResizeAllowed is read.
								// If a handler vetoes, the start and end times and the anchors
								// are rolled back.
								if(pe.Recurrency!=string.Empty)	{
									pe.RecurrencyEndTimeFirst = pe.RecurrencyEndTimeFirst.Add(pe.EndTime - oldEndTime);
									pe.RecurrencyStartTimeFirst =pe.RecurrencyStartTimeFirst.Add(pe.StartTime - oldStartTime);							
								}
								if(eimage.ResizeAllowed) {
									if(exceptionDate) {
										CreateExceptionEvent(pe, pe.StartTime, pe.EndTime);
										pe.StartTime = ods;
										pe.EndTime = oDataEndTime;
										pe.Recurrency = pe.Recurrency+strex;
										UpdatePlannerEvent(pe);
									} else {
										if(pe.Recurrency != string.Empty) {
											pr = new PlanRecurr();
											pr.ParseExDates(pe.Recurrency);
											if(pr.ExDates.Count > 0) {
												foreach(SEDate sed in pr.ExDates) {
													sed.StartDate = sed.StartDate.Add(pe.GetItemStartTime() - oldStartTime);
													sed.EndDate = sed.EndDate.Add(pe.GetItemEndTime() - oldEndTime);
												}											
												pe.Recurrency = pr.UpdateExDates(pe.Recurrency);
											}
										}
										UpdatePlannerEvent(pe);
									}
								} else {
									pe.StartTime = oldStartTime;
									pe.EndTime = oldEndTime;
									pe.RecurrencyStartTimeFirst = ods;
									pe.RecurrencyEndTimeFirst = oDataEndTime;
								} 
							} else {
								// With no bu handler the resize is stored at once, with the same
								// exception and exception-date handling as an allowed resize.
								if(exceptionDate) {
									CreateExceptionEvent(pe, pe.StartTime, pe.EndTime);
									pe.StartTime = oldStartTime;
									pe.EndTime = oldEndTime;
									pe.Recurrency = pe.Recurrency+strex;
									UpdatePlannerEvent(pe);
								} else {
									if(pe.Recurrency != string.Empty) {	
										pe.RecurrencyEndTimeFirst = pe.RecurrencyEndTimeFirst.Add(pe.EndTime - oldEndTime);
										pe.RecurrencyStartTimeFirst =pe.RecurrencyStartTimeFirst.Add(pe.StartTime - oldStartTime);
										
									} else {
										pe.RecurrencyEndTimeFirst =pe.EndTime;
										pe.RecurrencyStartTimeFirst =pe.StartTime;
									}
									if(pe.Recurrency != string.Empty) {
										pr = new PlanRecurr();
										pr.ParseExDates(pe.Recurrency);
										if(pr.ExDates.Count > 0) {
											foreach(SEDate sed in pr.ExDates) {
												sed.StartDate = sed.StartDate.Add(pe.GetItemStartTime() - oldStartTime);
												sed.EndDate = sed.EndDate.Add(pe.GetItemEndTime() - oldEndTime);
											}											
											pe.Recurrency = pr.UpdateExDates(pe.Recurrency);
										}
									}
									UpdatePlannerEvent(pe);
								}
							}

						
						} else if (arg.IndexOf("AddItem") >= 0) {
							// AddItem reads a start row, start column, end column and end row,
							// each before a '#', and then the caption; one letter before each
							// number is skipped.
							arg2 = arg.Substring(7);
							rowStart = Int32.Parse(arg2.Substring(1,arg2.IndexOf("#")-1));
							arg2 = arg2.Substring(arg2.IndexOf("#")+1,arg2.Length-(arg2.IndexOf("#")+1));
							
							colStart = Int32.Parse(arg2.Substring(arg2.IndexOf("C")+1,arg2.IndexOf("#")-1));
							arg2 = arg2.Substring(arg2.IndexOf("#")+1,arg2.Length-(arg2.IndexOf("#")+1));
							int colEnd = Int32.Parse(arg2.Substring(arg2.IndexOf("C")+1,arg2.IndexOf("#")-1));
							arg2 = arg2.Substring(arg2.IndexOf("#")+1,arg2.Length-(arg2.IndexOf("#")+1));
							int rowEnd = Int32.Parse(arg2.Substring(arg2.IndexOf("R")+1,arg2.IndexOf("#")-1));
							arg2 = arg2.Substring(arg2.IndexOf("#")+1,arg2.Length-(arg2.IndexOf("#")+1));

							datum = new DateTime(Year,Month,1);
							counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(datum.DayOfWeek);
							counter = 7 - counter;
							if(counter > 6)
								counter = counter - 7;
							datum = datum.AddDays(-counter);

							// A cell's date is the grid start plus row*7+column days, so row 1,
							// column 2 is nine days after the grid start.
							dateCounter = rowStart*7+colStart;
							ds1 = datum.AddDays(dateCounter);
							dateCounter = rowEnd*7+colEnd;

							ds2 = datum.AddDays(dateCounter);
														
							// The range and caption are kept in the selection fields, and
							// CreatePlannerEvent is called right after.
							_selectedEventBegin = ds1;
							_selectedEventEnd = ds2;
							_selectedEventCaption = arg2;

							CreatePlannerEvent();

						} else if (arg.IndexOf("PopupEd") >= 0) {
							// PopupEd takes the long text and the short caption from the posted
							// _postbackTempValue and _postbackTempValueCaption, not from the
							// argument.
							arg2 = arg.Substring(7);							
							string fullCaption = _postbackTempValue;
							string shortCaption = _postbackTempValueCaption;
							
							iter = Int32.Parse(arg2);
							arg2 = arg2.Substring(1);
							
							if (!IsEventIndex(iter))
								return;
							pe = _events[iter];
							ListItemCollection A = pe.Text;
							A.Clear();
							// A null or empty long text leaves the event's Text empty.
							if(fullCaption!=null) {
								if(fullCaption.Length>0) {
									string[] strs1 = fullCaption.Split(new char[] {'\n'});
									for ( int i1 = 0; i1 < strs1.Length; i1++ )														
										A.Add(strs1[i1]);
								}
							}
							
							pe.Caption.Text = shortCaption;
							PlannerEventEventArgs EvClickEv = new PlannerEventEventArgs(pe);																
							if(bq!=null) 												
								bq(this,EvClickEv);	
							
							UpdatePlannerEvent(pe);
						} else if (arg.IndexOf("ChangeCaption") >= 0) {
							// Skips "ChangeCaption" and one more character; the index comes before
							// the '#' and the new caption after it.
							arg2 = arg.Substring(14);
							iter = Int32.Parse(arg2.Substring(0,arg2.IndexOf('#')));
							if (!IsEventIndex(iter))
								return;
							arg2 = arg2.Substring(arg2.IndexOf('#')+1);
							
							pe = _events[iter];
							pe.Caption.Text = arg2;
							// The caption is set on the event before bk is raised.
							if(this.bk!=null) {
								PlannerEventClickEventArgs eimageb1 = 
									new PlannerEventClickEventArgs(
									iter,pe,true);
								bk(this,eimageb1);					
							}
						} else if (arg.IndexOf("CustomClick") >= 0) {
							// For CustomClick the index starts at position 12; bm is raised only
							// when the event exists and a handler is attached.
							arg2  = arg.Substring(12);							
							iter = Int32.Parse(arg2);
							if (!IsEventIndex(iter))
								return;
							pe = _events[iter];
							if(pe!=null && bm!=null) {
								PlannerEvClickEv = 
									new PlannerEventClickEventArgs(
									iter,pe,true);
								bm(this,PlannerEvClickEv);					
							}
						} else if (arg.IndexOf("FirstSel") >= 0) {
							arg2  = arg.Substring(9);							
							iter = Int32.Parse(arg2);
							if (!IsEventIndex(iter))
								return;
							pe = _events[iter];
							if(pe!=null && bx!=null) {
								PlannerEvClickEv = 
									new PlannerEventClickEventArgs(
									iter,pe,true);
								bx(this,PlannerEvClickEv);					
								if(PlannerEvClickEv.SelectEvent)
									Select(pe);				
							}
							// A '#' anywhere in the argument keeps the popup editor open; its
							// absence closes it.
							if(arg.IndexOf("#")>=0)
								_popupVisible=true;
							else
								_popupVisible=false;
							
						} else if (arg.IndexOf("EventCus") >= 0) {
							arg2  = arg.Substring(9);							
							iter = Int32.Parse(arg2);
							if (!IsEventIndex(iter))
								return;
							pe = _events[iter];
							if(pe!=null && bn!=null) {
								PlannerEvClickEv = 
									new PlannerEventClickEventArgs(
									iter,pe,true);
								bn(this,PlannerEvClickEv);
							}
						} else {
							// AddSingleI reads "R<row>C<col>" after position 11, works out that
							// cell's date as AddItem does, stores it as a one-day selection and
							// passes it to bf.
							if (arg.IndexOf("AddSingleI") >= 0) {
								arg2 = arg.Substring(11);
								if(arg2.IndexOf('R')>=0 && arg2.IndexOf('C')>=0) {
									rowStart = Int32.Parse(arg2.Substring(1, arg2.IndexOf("C") - 1));
									arg2 = arg2.Substring(arg2.IndexOf("C") + 1, arg2.Length - (arg2.IndexOf("C") + 1));
									colStart = Int32.Parse(arg2);					
									datum = new DateTime(Year,Month,1);
									counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(datum.DayOfWeek);
									counter = 7 - counter;
									if(counter > 6)
										counter = counter - 7;
									datum = datum.AddDays(-counter);

									dateCounter = rowStart*7+colStart;
									ds1 = datum.AddDays(dateCounter);
									ds2 = ds1;
							
									_selectedEventBegin = ds1;
									_selectedEventEnd = ds2;
									if(bf!=null) {
										selectedDateEV = new PlannerDoubleClickDTEventArgs(ds1);
										bf(this,selectedDateEV);
									}
								}
							}
							// The vCalendar index is checked against Items before the file is
							// generated, so an index out of range does nothing.
							if(arg.IndexOf("vCalendar")==0) {
								arg2 = arg.Substring(9,arg.Length-9);
								iter = Int32.Parse(arg2);
								if(iter>=0 && iter<this.Items.Count) {
									vCalendar.GeneratevCalendarFile(this.Items[iter],this.Page);
								} 
							}
							
							// Waitlist needs exactly five '^'-separated parts: "Waitlist" with the
							// index, the item id, a time difference, a row and a column; any other
							// count is ignored.
							if(arg.IndexOf("Waitlist")==0) {
								string waitlistItemID = string.Empty;
								int waitlistItemTimeDiff = 0;
								int rowPos = 0;
								int colPos = 0;
								string[] wlist = arg.Split(Convert.ToChar("^"));
								if(wlist.Length == 5) {

									arg2 = wlist[0].Remove(0,8);
									iter = Int32.Parse(arg2);
									waitlistItemID = wlist[1];
									waitlistItemTimeDiff = Int32.Parse(wlist[2]);
									rowPos = Int32.Parse(wlist[3]);
									colPos = Int32.Parse(wlist[4]);
									datum = new DateTime(Year,Month,1);
									counter = MonthPlannerUtil.DayOfWeekInt(StartDay)-MonthPlannerUtil.DayOfWeekInt(datum.DayOfWeek);
									counter = 7 - counter;
									if(counter > 6)
										counter = counter - 7;
									// The date passed on is the grid start plus colPos days; the
									// row goes to the handler as its own value.
									if(iter>=0) {
										if(cg!=null) {
											WaitlistEvent = 
												new WaitlistEventDroppedMonthEventArgs(
												iter,
												waitlistItemTimeDiff,
												rowPos,
												datum.AddDays(-counter).AddDays(colPos),
												waitlistItemID
												);
											cg(this,WaitlistEvent);
										}
									}
								}
							}
						}					
					}
				}
			}
		}

		#endregion

		#region MonthPlanner methods

		/// <summary>
		/// Does nothing when no event is being edited; otherwise it clears the edited event's flag,
		/// resets the index to -1 and saves view state.
		/// </summary>
		public void StopEdit() {			
			if (_editedItemIndex > -1) {
				_events[_editedItemIndex].Editing = false;
				_editedItemIndex = -1;
				SaveViewState();
			}
		}
		#endregion
		
		#region Helper methods

		/// <devdoc>Unselect currently selected control.</devdoc>
		private void Deselect() {
			// Clears the stored selection and every event's Selected flag.
			if (_selected != null) {
				_selected.Selected = false;
				_selected = null;
			}												
			for(int i1=0; i1<_events.Count; i1++)
				_events[i1].Selected = false;
		}

		/// <summary>
		/// True only for a valid position in _events; each postback branch that reads _events by
		/// index checks this first.
		/// </summary>
		private bool IsEventIndex(int index) {
			return index >= 0 && index < _events.Count;
		}

		/// <summary>
		/// Clears all selections and ends editing first, so at most one event is selected; passing
		/// null only clears.
		/// </summary>
		private void Select(PlannerEvent plannerEvent) {
			Deselect();
			StopEdit();
			if (plannerEvent != null) {
				plannerEvent.Selected = true;
				
				_selected = plannerEvent;
			}
		}

		/// <summary>
		/// Both colors must be set and the browser must be IE to get a gradient filter; otherwise
		/// only a bgcolor from the first color is written; horizontal gives GradientType 1,
		/// anything else 0.
		/// </summary>
		private string ColorToStyle(System.Drawing.Color color1, System.Drawing.Color color2, 
			GradientDirection direction, BrowserType browser) {
			string strType = string.Empty;
			const string horiz = "1";
			const string vert = "0";
			string HorizOrVert = vert;

			if(color1 == System.Drawing.Color.Empty || color2 == System.Drawing.Color.Empty ||
				browser != BrowserType.IE)
				strType =" bgcolor=\"" + HtmlUtil.RGBtoHex(color1) + "\" ";
			else {  
				if (direction == GradientDirection.Horizontal) 
					HorizOrVert = horiz;								
				strType = " style=\"FILTER: progid:DXImageTransform.Microsoft.Gradient(GradientType=" +
					HorizOrVert
					+ ", StartColorStr=" + 
					HtmlUtil.RGBtoHex(color1) + ",EndColorStr=" +
					HtmlUtil.RGBtoHex(color2) +")\" ";
			}
			return strType;
		}
		#endregion

		/// <summary>
		/// _dataBinding is true only during the base binding call and is reset in finally even if
		/// binding throws.
		/// </summary>
		protected override void OnDataBinding(EventArgs e) {
			_dataBinding = true;
			try {
				base.OnDataBinding(e);
			}
			finally {
				_dataBinding = false;
			}
		}

		/// <summary>
		/// Planner events are read during init only when at least one of the two templates is set
		/// and the control is not in design mode.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			if(!(EventTemplate==null && EditEventTemplate==null)) {
				if(!Designing)
					ReadPlannerEvents();
			}
		}

		/// <summary>
		/// Fills in Verdana, size 10 and black when the popup's font or color is unset, then builds
		/// the style strings used in the table.
		/// </summary>
		protected string RenderPopup() {									
			if(_popupEdit.Font.Name.Length == 0)
				_popupEdit.Font.Name = "Verdana";
			if(_popupEdit.Font.Size.ToString().Length == 0)
				_popupEdit.Font.Size = 10;
			if(_popupEdit.ForeColor == Color.Empty)
				_popupEdit.ForeColor = Color.Black;
		
			string format = "<font color=\"{0}\" face=\"{1}\"style=\"font-size:{2};{3}{4}\">\n";
			string s1 = String.Format(format, HtmlUtil.RGBtoHex(this.PopupEdit.ForeColor),
				_popupEdit.Font.Name,_popupEdit.Font.Size,
				(this._popupEdit.Font.Bold) ? " font-weight:bold" : string.Empty,
				(this._popupEdit.Font.Italic) ? " font-style:italic" : string.Empty);
			string s2 = "</font>";
			
			string inputStyle = "style=\"width:175px;color:{0};font-family:{1};font-size:{2};{3}{4}\"";
			string inputstyle1 = String.Format(inputStyle,
				HtmlUtil.RGBtoHex(_popupEdit.ForeColor),
				_popupEdit.Font.Name,_popupEdit.Font.Size,
				(this._popupEdit.Font.Bold) ? " font-weight:bold" : string.Empty,
				(this._popupEdit.Font.Italic) ? " font-style:italic" : string.Empty);
			
			string background = string.Empty;

			// Background			
			if(_popupEdit.BackgroundImage.Length == 0) {
				if(_popupEdit.BackColor == System.Drawing.Color.Empty)
					background = "bgColor=\"white\"";
				else
					background = "bgColor=\"" + HtmlUtil.RGBtoHex(_popupEdit.BackColor) + "\"";
			} else {
				// A background image path containing "~/" is resolved through Page.ResolveUrl; any
				// other path is written as it is.
				if(this.PopupEdit.BackgroundImage.IndexOf("~/")>=0)
					background = "background=\"" + 
						this.Page.ResolveUrl(this.PopupEdit.BackgroundImage) + "\"";
				else 
					background = "background=\"" + _popupEdit.BackgroundImage + "\"";
			}
			
			string table1 = string.Empty;
			// The field ids mTF and mTA and the client functions mfOnKeyDown, mConfirmPopupEdit
			// and mCancelPopupEdit are written into the markup; OK passes ElementID to the confirm
			// function.
			string format2 = "<table {0} width=100%><tr><td colspan=\"2\" id=\"mlbl\">{1}{2}{3}</td></tr>\n" +
				"<tr><td onKeyDown=\"mfOnKeyDown(event);\" colspan=\"2\"><input {4} id=\"mTF\" type=\"text\" value=\"\" name=\"CaptionInput\"></td></tr>" +
				"<tr><td colspan=\"2\">{1}{5}{3}</td></tr>\n" +
				"<tr><td colspan=\"2\"><textarea {4} style=\"height:80px\" id=\"mTA\"></textarea>\n" +
				"</td></tr><tr><td width=61% align=\"right\"><Button type=\"button\" style=\"font-family:{6}\" onclick=\"return mConfirmPopupEdit('{7}')\">OK</button></td>"+
				"<td><button type=\"button\" style=\"font-family:{6}\" onclick=\"return mCancelPopupEdit()\">Cancel</button></td></tr></table>";
			table1 = String.Format(format2,
				background,s1,_popupEdit.SubjectLabel,s2,inputstyle1,
				_popupEdit.NotesLabel,
				_popupEdit.Font.Name,ElementID);
				
			string setOpacity1 = "1";
			if(this.PopupEdit.Opacity < 3)
				setOpacity1 = "0." + (this.PopupEdit.Opacity / 10);
							
			// The table is wrapped in an absolutely placed, hidden div with a border, a shadow
			// filter and opacity settings.
			table1 = "<div id=\"mPOPUP_ITEM\" style=\"width:185px;zIndex:0;top:0px;left:0px;" +
				"border: 2px outset "+  
				HtmlUtil.RGBtoHex(this.PopupEdit.BorderColor) + "; overflow:hidden;" +
				"filter: alpha(opacity=" +	this.PopupEdit.Opacity + ") " +
				"progid:DXImageTransform.Microsoft.Shadow(color=#777777, Direction=135, Strength=3);" +
				"-moz-opacity:"+ setOpacity1 + "; position:absolute;visibility:hidden;\">" + table1 + "</div>\n";
			
			return table1;
		}
	}
}
