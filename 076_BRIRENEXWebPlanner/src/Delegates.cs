/*
 * Declares the event signatures that the planner raises. Each delegate follows the usual (sender,
 * args) pattern except one, and each argument type is a class of its own, so handlers receive data
 * specific to that event. Several come in pairs: one plain and one with a DT suffix that takes a
 * DT-suffixed argument class (create, move, resize, double click, cells selected). A subscriber
 * must use the variant that the raising event declares, because the two are not interchangeable.
 */
namespace BRIRENEX.WebPlanner
{
  public delegate void ChangeQueryEventHandler(object sender, ChangeQueryEventArgs e);
  public delegate void ChangeSelectQueryEventHandler(object sender, ChangeSelectQueryEventArgs e);
  public delegate void CollectionChangeEventHandler(object sender, CollectionChangeEventArgs e);
  public delegate void CustomClickEventHandler(object sender, CustomClickEventArgs e);
  public delegate void CustomClientEventHandler(object sender, CustomEventArgs e);
  /// <summary>
  /// Uses plain System.EventArgs, so a header change carries no data beyond the fact that it
  /// happened.
  /// </summary>
  public delegate void HeaderChangeEventHandler(object sender, System.EventArgs e);
  public delegate void LinkRefClickEventHandler(object sender, LinkRefClickEventArgs e);
  /// <summary>
  /// Takes only the sender and no argument object, so a handler gets no click details and must read
  /// any state it needs from the sender.
  /// </summary>
  public delegate void MonthPlannerClickHandler(object sender);
  public delegate void PlannerCellsSelectedDTEventHandler(object sender, PlannerCellsSelectedDTEventArgs e);
  public delegate void PlannerCellsSelectedEventHandler(object sender, PlannerCellsSelectedEventArgs e);
  public delegate void PlannerCollectionEventHandler(object sender, PlannerCollectionEventArgs e);
  public delegate void PlannerDoubleClickEventDTHandler(object sender, PlannerDoubleClickDTEventArgs e);
  public delegate void PlannerDoubleClickEventHandler(object sender, PlannerDoubleClickEventArgs e);
  public delegate void PlannerEventClickHandler(object sender, PlannerEventClickEventArgs e);
  public delegate void PlannerEventCopyHandler(object sender, PlannerEventCopyEventArgs e);
  public delegate void PlannerEventCopyingHandler(object sender, PlannerEventCopyingEventArgs e);
  public delegate void PlannerEventCreateDTHandler(object sender, PlannerEventCreateDTEventArgs e);
  public delegate void PlannerEventCreateHandler(object sender, PlannerEventCreateEventArgs e);
  /// <summary>
  /// Backs IDataStore.EventDeleting, as PlannerEventInsertingEventHandler backs EventInserting; the
  /// matching completed events use the shared PlannerEventEventHandler instead.
  /// </summary>
  public delegate void PlannerEventDeletingEventHandler(object sender, PlannerEventDeletingEventArgs e);
  /// <summary>
  /// Shares PlannerEventClickEventArgs with PlannerEventClickHandler, so single and double clicks
  /// hand handlers the same argument type even though the two delegate types are distinct.
  /// </summary>
  public delegate void PlannerEventDoubleClickHandler(object sender, PlannerEventClickEventArgs e);
  public delegate void PlannerEventDroppedHandler(object sender, PlannerEventDroppedEventArgs e);
  /// <summary>
  /// IDataStore uses this for its deleted, inserted, retrieved, updated and updating events, and
  /// IPlanner uses it for EventRetrieved, so one handler method can subscribe to all of them.
  /// </summary>
  public delegate void PlannerEventEventHandler(object sender, PlannerEventEventArgs e);
  public delegate void PlannerEventHintHandler(object sender, PlannerEventHintEventArgs e);
  public delegate void PlannerEventInsertingEventHandler(object sender, PlannerEventInsertingEventArgs e);
  public delegate void PlannerEventMoveDTHandler(object sender, PlannerEventMoveDTEventArgs e);
  public delegate void PlannerEventMoveHandler(object sender, PlannerEventMoveEventArgs e);
  public delegate void PlannerEventResizeDTHandler(object sender, PlannerEventResizeDTEventArgs e);
  public delegate void PlannerEventResizeHandler(object sender, PlannerEventResizeEventArgs e);
  public delegate void PlannerHeaderClickEventHandler(object sender, PlannerHeaderClickEventArgs e);
  public delegate void PlannerSideBarClickEventHandler(object sender, PlannerSideBarClickEventArgs e);
  public delegate void SetCellColorEventHandler(object sender, SetCellColorEventArgs e);
  public delegate void SetCellPropEventHandler(object sender, SetCellPropEventArgs e);
  public delegate void SetHeaderCellPropEventHandler(object sender, SetHeaderCellPropEventArgs e);
  public delegate void SetSideBarCellPropEventHandler(object sender, SetSideBarCellPropEventArgs e);
  public delegate void TimeStringsRetrievedEventHandler(object sender, TimeStringsRetrievedEventArgs e);
  public delegate void WaitlistEventDroppedHandler(object sender, WaitlistEventDroppedEventArgs e);
  public delegate void WaitlistEventDroppedMonthHandler(object sender, WaitlistEventDroppedMonthEventArgs e);
}
