/*
 * Defines the contracts that link a planner control to a controller and a data store. A controller
 * holds the current date and the planner it drives, and moves through dates with Next and Prev. A
 * data store maps event fields to columns of a table in a DataSet and reads, inserts, updates and
 * deletes PlannerEvent objects. IPlanner exposes its event collection, retrieval range, edit
 * settings and data store to both.
 */
using System;
using System.Collections;
using System.Data;

namespace BRIRENEX.WebPlanner
{
  public interface IController
  {
    DateTime Date { get; set; }
    bool Disconnecting { get; set; }
    WebPlanner Planner { get; set; }
    string PlannerTypeName { get; }
    void Next();
    void Prev();
  }

  public interface IDataStore
  {
    DataSet DataSet { get; set; }
    /// <summary>
    /// Each field property holds the name of a column in the table named by Table, not a value.
    /// </summary>
    string EndTimeField { get; set; }
    string KeyField { get; set; }
    string NotesField { get; set; }
    string ResourceField { get; set; }
    string StartTimeField { get; set; }
    string SubjectField { get; set; }
    string RecurrencyField { get; set; }
    string FirstStartTimeField { get; set; }
    string FirstEndTimeField { get; set; }
    string Table { get; set; }

    void Delete(PlannerEvent plannerEvent);
    /// <summary>
    /// Insert returns a bool, while Update and Delete return nothing.
    /// </summary>
    bool Insert(PlannerEvent plannerEvent);
    /// <summary>
    /// Each On method pairs with the event of the same name below, for example OnEventDeleting with
    /// EventDeleting; the deleting and inserting pair take argument types of their own.
    /// </summary>
    void OnEventDeleted(PlannerEventEventArgs e);
    void OnEventDeleting(PlannerEventDeletingEventArgs e);
    void OnEventInserted(PlannerEventEventArgs e);
    void OnEventInserting(PlannerEventInsertingEventArgs e);
    void OnEventRetrieved(PlannerEventEventArgs e);
    void OnEventsRetrieved(PlannerCollectionEventArgs e);
    void OnEventUpdated(PlannerEventEventArgs e);
    void OnEventUpdating(PlannerEventEventArgs e);
    PlannerEventCollection Read(IPlanner planner, PlannerEventCollection events);
    void Update(PlannerEvent plannerEvent);

    event PlannerEventEventHandler EventDeleted;
    event PlannerEventDeletingEventHandler EventDeleting;
    event PlannerEventEventHandler EventInserted;
    event PlannerEventInsertingEventHandler EventInserting;
    event PlannerEventEventHandler EventRetrieved;
    event PlannerCollectionEventHandler EventsRetrieved;
    event PlannerEventEventHandler EventUpdated;
    event PlannerEventEventHandler EventUpdating;
  }

  public interface IPlanner
  {
    IDataStore DataStore { get; set; }
    PlannerEvent DefaultEvent { get; set; }
    DetailEdit DetailEdit { get; set; }
    int EditedIndex { get; }
    EditType EditType { get; set; }
    PlannerEventCollection Items { get; }
    long Layer { get; set; }
    PopupEdit PopupEdit { get; set; }
    bool PreserveApplicationEvents { get; set; }
    DateTime RetrievalEndDate { get; }
    DateTime RetrievalStartDate { get; }
    PlannerSideBar SideBar { get; set; }

    ArrayList GetDataStores();
    /// <summary>
    /// TimeBoundaries selects whether the start or the end time is calculated or set.
    /// </summary>
    DateTime GetEventTime(PlannerEvent plannerEvent, TimeBoundaries boundaryToCalculate);
    /// <summary>
    /// Features lists the capabilities a planner can report, such as Positions or SideBar.
    /// </summary>
    bool HasFeature(Features feature);
    void SetEventTime(PlannerEvent plannerEvent, TimeBoundaries boundaryToSet, DateTime timeValue);
    void SetPosition(PlannerEvent plannerEvent);
    void SetPrecision(PlannerEvent plannerEvent);

    [System.ComponentModel.Description("Event triggered on event rendering to allow to set the hint dynamically")]
    [System.ComponentModel.Category("Action")]
    event PlannerEventHintHandler EventHint;
    event PlannerEventEventHandler EventRetrieved;
    event PlannerCollectionEventHandler EventsRetrieved;
  }
}
