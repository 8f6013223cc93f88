/*
 * Declares the MonthPlanner control's public events and the machinery that renders per-event
 * templates. Most planner events keep their subscribers in private delegate fields, while the
 * three template events keep theirs in the control's Events list. On a data bind,
 * CreateControlHierarchy reads rows from the data source and matches each row's key field to a
 * PlannerEvent in Items. For each match it builds an EventTemplateItem inside a hidden panel, then
 * saves the item count and keys in view state. On postback, CreateChildControls rebuilds the same
 * number of items from that state without touching the data source. Commands raised inside a
 * template bubble up to OnBubbleEvent, which raises EventCommand and then, unless a handler set
 * Handled, starts or stops editing or deletes the event.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner {
    public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner {
        #region Events

        // delegates behind the events below
        private PlannerDoubleClickEventDTHandler bf;
        /// <summary>
        /// The four navigation events (next/previous year and month) share one delegate type, but
        /// each has its own field, so subscribing to one never fires another.
        /// </summary>
        private MonthPlannerClickHandler bg;
        private MonthPlannerClickHandler bh;
        private MonthPlannerClickHandler bi;
        private MonthPlannerClickHandler bj;
        private PlannerEventClickHandler bk;
        private PlannerEventEventHandler bl;
        private PlannerEventClickHandler bm;
        private PlannerEventClickHandler bn;
        private PlannerEventEventHandler bo;
        private PlannerEventDeletingEventHandler bp;
        private PlannerEventEventHandler bq;
        private PlannerEventEventHandler br;
        private PlannerEventInsertingEventHandler bs;
        private PlannerEventMoveDTHandler bt;
        private PlannerEventResizeDTHandler bu;
        private PlannerEventEventHandler bv;
        private PlannerCollectionEventHandler bw;
        private PlannerEventClickHandler bx;
        private PlannerEventEventHandler bz;
        private PlannerEventEventHandler ca;
        private PlannerEventHintHandler cb;
        private ChangeSelectQueryEventHandler cc;
        private PlannerEventCreateDTHandler cd;
        private PlannerEventMoveDTHandler ce;
        private PlannerEventResizeDTHandler cf;
        private WaitlistEventDroppedMonthHandler cg;

        #region event DoubleClick

        /// <summary>
        /// Each event here adds to or removes from its own private field with delegate combination.
        /// Several subscribers are chained in subscription order. Removing a handler that was never
        /// added leaves the field unchanged.
        /// </summary>
        [Category("Action"), Description("Occurs when user has double-clicked a cell and the planner is in Single Select mode.")]
        public event PlannerDoubleClickEventDTHandler DoubleClick {
            add {
                bf += value;
            }
            remove {
                bf -= value;
            }
        }

        #endregion

        #region event NextYearClick

        [Category("Action"), Description("Occurs when next year button is clicked.")]
        public event MonthPlannerClickHandler NextYearClick {
            add {
                bg += value;
            }
            remove {
                bg -= value;
            }
        }

        #endregion

        #region event NextMonthClick

        [Category("Action"), Description("Occurs when next month button is clicked.")]
        public event MonthPlannerClickHandler NextMonthClick {
            add {
                bh += value;
            }
            remove {
                bh -= value;
            }
        }

        #endregion

        #region event PrevYearClick

        [Category("Action"), Description("Occurs when previous year button is clicked.")]
        public event MonthPlannerClickHandler PrevYearClick {
            add {
                bi += value;
            }
            remove {
                bi -= value;
            }
        }

        #endregion

        #region event PrevMonthClick

        [Category("Action"), Description("Occurs when previous month button is clicked.")]
        public event MonthPlannerClickHandler PrevMonthClick {
            add {
                bj += value;
            }
            remove {
                bj -= value;
            }
        }

        #endregion

        #region event PlannerEventClickHandler

        #region event EventCaptionChanged

        [Category("Action"), Description("Occurs when a PlannerEvent's caption is changed.")]
        public event PlannerEventClickHandler EventCaptionChanged {
            add {
                bk += value;
            }
            remove {
                bk -= value;
            }
        }

        #endregion

        #region event EventCreated

        [Category("Action"), Description("Occurs when a PlannerEvent is created.")]
        public event PlannerEventEventHandler EventCreated {
            add {
                bl += value;
            }
            remove {
                bl -= value;
            }
        }

        #endregion

        #region event EventCustomClick

        [Category("Action"), Description("Occurs when the CustomGlyph on the Event's Caption is clicked.")]
        public event PlannerEventClickHandler EventCustomClick {
            add {
                bm += value;
            }
            remove {
                bm -= value;
            }
        }

        #endregion

        #region event EventCustomEdit

        [Category("Action"), Description("Occurs when a PlannerEvent is clicked and editType is Custom.")]
        public event PlannerEventClickHandler EventCustomEdit {
            add {
                bn += value;
            }
            remove {
                bn -= value;
            }
        }

        #endregion

        #region event EventDeleted

        [Category("Action"), Description("Occurs after a PlannerEvent has been deleted.")]
        public event PlannerEventEventHandler EventDeleted {
            add {
                bo += value;
            }
            remove {
                bo -= value;
            }
        }

        #endregion

        #region event EventDeleting

        /// <summary>
        /// Paired with EventDeleted: this one goes out before the removal through its own args
        /// type, and EventDeleted goes out after it with the plain event args.
        /// </summary>
        [Category("Action"), Description("Occurs when a PlannerEvent is about to be deleted.")]
        public event PlannerEventDeletingEventHandler EventDeleting {
            add {
                bp += value;
            }
            remove {
                bp -= value;
            }
        }

        #endregion

        #region event EventEdited

        [Category("Action"), Description("Occurs when a PlannerEvent has been edited.")]
        public event PlannerEventEventHandler EventEdited {
            add {
                bq += value;
            }
            remove {
                bq -= value;
            }
        }

        #endregion

        #region event EventInserted

        [Category("Action"), Description("Occurs just after a PlannerEvent has been inserted into the DataStore.")]
        public event PlannerEventEventHandler EventInserted {
            add {
                br += value;
            }
            remove {
                br -= value;
            }
        }

        #endregion

        #region event EventInserting

        /// <summary>
        /// Paired with EventInserted; the Inserting side uses a dedicated args type, while Inserted
        /// reuses PlannerEventEventArgs.
        /// </summary>
        [Category("Action"), Description("Occurs just before a PlannerEvent is inserted into the DataStore.")]
        public event PlannerEventInsertingEventHandler EventInserting {
            add {
                bs += value;
            }
            remove {
                bs -= value;
            }
        }

        #endregion

        #region event EventMoved

        [Category("Action"), Description("Occurs when an event is moved.")]
        public event PlannerEventMoveDTHandler EventMoved {
            add {
                bt += value;
            }
            remove {
                bt -= value;
            }
        }

        #endregion

        #region event EventResized

        [Category("Action"), Description("Occurs when a PlannerEvent is resized.")]
        public event PlannerEventResizeDTHandler EventResized {
            add {
                bu += value;
            }
            remove {
                bu -= value;
            }
        }

        #endregion

        #region event EventRetrieved

        [Category("Action"), Description("Occurs when a PlannerEvent is retrieved from the DataStore.")]
        public event PlannerEventEventHandler EventRetrieved {
            add {
                bv += value;
            }
            remove {
                bv -= value;
            }
        }

        #endregion

        #region event EventsRetrieved

        [Category("Action"), Description("Occurs after all PlannerEvents have been retrieved from the DataStore.")]
        public event PlannerCollectionEventHandler EventsRetrieved {
            add {
                bw += value;
            }
            remove {
                bw -= value;
            }
        }

        #endregion

        #region event EventSelected

        [Category("Action"), Description("Occurs when a PlannerEvent is selected.")]
        public event PlannerEventClickHandler EventSelected {
            add {
                bx += value;
            }
            remove {
                bx -= value;
            }
        }

        #endregion
        #endregion

        #region event EventUpdated

        [Category("Action"), Description("Occurs just after a PlannerEvent has been updated in the DataStore.")]
        public event PlannerEventEventHandler EventUpdated {
            add {
                bz += value;
            }
            remove {
                bz -= value;
            }
        }

        #endregion

        #region event EventUpdating
        [Category("Action"), Browsable(true), Description("Occurs just before a PlannerEvent is updated in the DataStore.")]
        public event PlannerEventEventHandler EventUpdating {
            add {
                ca += value;
            }
            remove {
                ca -= value;
            }
        }

        #endregion


        #region event EventHint
        [Category("Action"), Description("Occurs when each PlannerEvent is being rendered. Allows customization of hint for the event.")]
        public event PlannerEventHintHandler EventHint {
            add {
                cb += value;
            }
            remove {
                cb -= value;
            }
        }
        #endregion

        #region event ChangeSelectQuery

        /// <summary>
        /// Unlike its neighbours, this event carries no Description attribute, so the designer
        /// shows it under Data with an empty description.
        /// </summary>
        [Category("Data")]
        public event ChangeSelectQueryEventHandler ChangeSelectQuery {
            add {
                cc += value;
            }
            remove {
                cc -= value;
            }
        }

        #endregion

        #region event FailedCreate
        /// <summary>
        /// The three Failed events sit in the Error category and reuse the create, move and resize
        /// delegate types of their success counterparts.
        /// </summary>
        [Category("Error"), Description("Occurs when the creation of a new PlannerEvent fails.")]
        public event PlannerEventCreateDTHandler FailedCreate {
            add {
                cd += value;
            }
            remove {
                cd -= value;
            }
        }

        #endregion

        #region event FailedMove
        [Category("Error"), Description("Occurs when the drag and drop of a PlannerEvent has failed.")]
        public event PlannerEventMoveDTHandler FailedMove {
            add {
                ce += value;
            }
            remove {
                ce -= value;
            }
        }

        #endregion

        #region event FailedResize

        [Category("Error"), Description("Occurs when the resizing of an item has failed.")]
        public event PlannerEventResizeDTHandler FailedResize {
            add {
                cf += value;
            }
            remove {
                cf -= value;
            }
        }

        #endregion

        #region event WaitlistEventDropped

        [Category("Action"), Description("Occurs when a Waitlist event is dropped on the Planner.")]
        public event WaitlistEventDroppedMonthHandler WaitlistEventDropped {
            add {
                cg += value;
            }
            remove {
                cg -= value;
            }
        }

        #endregion

        #region OnHandlers
        /// <summary>
        /// Each On method invokes its matching delegate field with this control as sender. The null
        /// check skips the call when nobody has subscribed. They are protected virtual so a
        /// subclass can intercept or suppress a raise.
        /// </summary>
        protected virtual void OnEventDeleted(PlannerEventEventArgs e) {
            if (bo != null)
                bo(this, e);
        }

        protected virtual void OnEventDeleting(PlannerEventDeletingEventArgs e) {
            if (bp != null)
                bp(this, e);
        }

        protected virtual void OnEventInserted(PlannerEventEventArgs e) {
            if (br != null)
                br(this, e);
        }

        protected virtual void OnEventInserting(PlannerEventInsertingEventArgs e) {
            if (bs != null)
                bs(this, e);
        }

        protected virtual void OnEventRetrieved(PlannerEventEventArgs e) {
            if (bv != null)
                bv(this, e);
        }

        protected virtual void OnEventsRetrieved(PlannerCollectionEventArgs e) {
            if (bw != null)
                bw(this, e);
        }

        protected virtual void OnEventUpdated(PlannerEventEventArgs e) {
            if (bz != null)
                bz(this, e);
        }

        protected virtual void OnEventUpdating(PlannerEventEventArgs e) {
            if (ca != null)
                ca(this, e);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// These private methods match the delegate signatures and discard the incoming sender.
        /// When used as subscribers to another object's event, they re-raise it through the On
        /// methods, so listeners see this planner as the sender.
        /// </summary>
        private void EventDeletedEventHandler(object sender, PlannerEventEventArgs e) {
            OnEventDeleted(e);
        }

        private void EventDeletingEventHandler(object sender, PlannerEventDeletingEventArgs e) {
            OnEventDeleting(e);
        }

        private void EventInsertedEventHandler(object sender, PlannerEventEventArgs e) {
            OnEventInserted(e);
        }

        private void EventInsertingEventHandler(object sender, PlannerEventInsertingEventArgs e) {
            OnEventInserting(e);
        }

        private void EventRetrievedEventHandler(object sender, PlannerEventEventArgs e) {
            OnEventRetrieved(e);
        }

        private void EventsRetrievedEventHandler(object sender, PlannerCollectionEventArgs e) {
            OnEventsRetrieved(e);
        }

        private void EventUpdatedEventHandler(object sender, PlannerEventEventArgs e) {
            OnEventUpdated(e);
        }

        private void EventUpdatingEventHandler(object sender, PlannerEventEventArgs e) {
            OnEventUpdating(e);
        }
        #endregion

        #endregion

        #region PROPERTIES: Templates
        /// <summary>
        /// Each static object is only an identity key into the control's Events list. Because the
        /// keys are shared by every instance, a planner only stores an entry once someone
        /// subscribes.
        /// </summary>
        private static readonly object EventEventCommand = new object();
        private static readonly object EventEventTemplateCreated = new object();
        private static readonly object EventEventTemplateDataBound = new object();

        /// <summary>
        /// Carries the item that was just built, for EventTemplateCreated and
        /// EventTemplateDataBound subscribers.
        /// </summary>
        public class EventTemplateItemEventArgs : EventArgs {
            private EventTemplateItem _item;

            public EventTemplateItemEventArgs(EventTemplateItem item) {
                _item = item;
            }

            public EventTemplateItem Item {
                get {
                    return _item;
                }
            }
        }

        #region class EventTemplateCommandEventHandler
        /// <summary>
        /// Wraps a command raised inside an event template together with the item that contains its
        /// source. It also classifies the command name into a command type that OnBubbleEvent acts
        /// on.
        /// </summary>
        public class EventTemplateCommandEventArgs : CommandEventArgs {
            private EventTemplateItem _item;
            private object _commandSource;
            private EventTemplateCommandType _commandType;
            private bool _handled = false;

            /// <summary>
            /// The base constructor copies the command name and argument from the original args.
            /// </summary>
            public EventTemplateCommandEventArgs(EventTemplateItem item, object commandSource, CommandEventArgs originalArgs) : base(originalArgs) {
                _item = item;
                _commandSource = commandSource;
                string commandName = originalArgs.CommandName;
                // Names are compared case-insensitively under the invariant culture, so "edit",
                // "EDIT" and "Edit" all map to Edit.
                if (String.Compare(commandName, "Edit", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    _commandType = EventTemplateCommandType.Edit;
                } else if (String.Compare(commandName, "Update", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    _commandType = EventTemplateCommandType.Update;
                } else if (String.Compare(commandName, "CancelEdit", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    _commandType = EventTemplateCommandType.CancelEdit;
                } else if (String.Compare(commandName, "Delete", true, System.Globalization.CultureInfo.InvariantCulture) == 0) {
                    _commandType = EventTemplateCommandType.Delete;
                } else {
                    // Any other name, for example "Select", becomes Custom, which OnBubbleEvent
                    // passes to EventCommand listeners and otherwise ignores.
                    _commandType = EventTemplateCommandType.Custom;
                }
            }

            public object CommandSource {
                get {
                    return _commandSource;
                }
            }

            public EventTemplateCommandType CommandType {
                get {
                    return _commandType;
                }
            }

            public EventTemplateItem Item {
                get {
                    return _item;
                }
            }

            /// <summary>
            /// Starts false. An EventCommand handler sets it to true to stop OnBubbleEvent from
            /// running its built-in action for the command.
            /// </summary>
            public bool Handled {
                get {
                    return _handled;
                }
                set {
                    _handled = value;
                }
            }
        }
        #endregion

        #region class EventTemplateItemCollection
        /// <summary>
        /// A read-only view over a live ControlCollection. Count and enumeration reflect whatever
        /// the collection holds at the time, with nothing copied.
        /// </summary>
        public class EventTemplateItemCollection : ICollection {
            private ControlCollection _itemCollection;

            internal EventTemplateItemCollection(ControlCollection itemCollection) {
                _itemCollection = itemCollection;
            }

            public virtual int Count {
                get {
                    return _itemCollection.Count;
                }
            }

            public virtual bool IsReadOnly {
                get {
                    return true;
                }
            }

            /// <summary>
            /// Not synchronized; SyncRoot returns the wrapper itself for callers that lock
            /// externally.
            /// </summary>
            public virtual bool IsSynchronized {
                get {
                    return false;
                }
            }

            public virtual object SyncRoot {
                get {
                    return this;
                }
            }

            /// <summary>
            /// Casts each control to EventTemplateItem, which holds here because
            /// CreateEventTemplateItem adds only such items to the hidden panel this wraps.
            /// </summary>
            public virtual EventTemplateItem this[int index] {
                get {
                    return (EventTemplateItem)_itemCollection[index];
                }
            }

            /// <summary>
            /// Enumerates the underlying controls directly, so the elements come back typed as
            /// object.
            /// </summary>
            public virtual IEnumerator GetEnumerator() {
                return _itemCollection.GetEnumerator();
            }

            public virtual void CopyTo(Array array, int index) {
                _itemCollection.CopyTo(array, index);
            }
        }
        #endregion

        #region class EventTemplateItem
        [ToolboxItem(false)]
        public partial class EventTemplateItem : Panel, INamingContainer {
            /// <summary>
            /// Index of the matching PlannerEvent in Items. OnBubbleEvent uses it to find the event
            /// to edit or delete.
            /// </summary>
            private int _itemIndex;
            private object _dataItem;
            private EventTemplateItemType _itemType;
        }
        #endregion

        #region PROPERTIES: Event's template

        /// <summary>
        /// TemplateContainer tells the page parser that binding expressions in the template see an
        /// EventTemplateItem as Container. InnerProperty persists the template as a child element
        /// of the control's markup.
        /// </summary>
        [Browsable(false), Description("The template associated with all events")]
        [TemplateContainer(typeof(EventTemplateItem))]
        [PersistenceMode(PersistenceMode.InnerProperty),
        DefaultValue(null)]
        public ITemplate EventTemplate {
            get {
                return _eventTemplate;
            }
            set {
                _eventTemplate = value;
            }
        }

        /// <summary>
        /// Used in place of EventTemplate for items in edit mode; when it is null, those items fall
        /// back to EventTemplate.
        /// </summary>
        [Browsable(false), Description("The template associated with events in edit mode")]
        [TemplateContainer(typeof(EventTemplateItem)),
        PersistenceMode(PersistenceMode.InnerProperty),
        DefaultValue(null)]
        public ITemplate EditEventTemplate {
            get {
                return _editEventTemplate;
            }
            set {
                _editEventTemplate = value;
            }
        }

        /// <summary>
        /// Built once on first access over the view-state list below, then cached.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataKeyCollection DataKeys {
            get {
                if (_dataKeys == null) {
                    _dataKeys = new DataKeyCollection(DataKeysArray);
                }
                return _dataKeys;

            }
        }

        /// <summary>
        /// Lazily creates the key list and stores it in ViewState under "DataKeys", so the keys
        /// saved during a data bind survive to the next postback.
        /// </summary>
        private ArrayList DataKeysArray {
            get {
                object dataKeys = ViewState["DataKeys"];
                if (dataKeys == null) {
                    dataKeys = new ArrayList();
                    ViewState["DataKeys"] = dataKeys;
                }
                return (ArrayList)dataKeys;
            }
        }
        #endregion

        #region COMMAND WIRING: events and overrides
        #region METHOD: OnBubbleEvent
        /// <summary>
        /// ASP.NET offers this control every event that bubbles up from its children.
        /// </summary>
        protected override bool OnBubbleEvent(object source, EventArgs e) {
            bool handled = false;
            // Only template commands are claimed. Returning false for anything else lets the event
            // keep bubbling to the parent.
            if (e is EventTemplateCommandEventArgs) {
                EventTemplateCommandEventArgs iargs = (EventTemplateCommandEventArgs)e;
                // Listeners run before the built-in action, so they can set Handled to replace it.
                OnEventCommand(iargs);
                handled = true;

                // If event is not handled or rising, can take it
                if (!iargs.Handled) {
                    // ItemIndex is the position of the PlannerEvent in Items, set when the item
                    // was built. For example, an item created for Items[4] edits or deletes
                    // Items[4].
                    switch (iargs.CommandType) {
                        case EventTemplateCommandType.CancelEdit:
                            StopEdit();
                            break;
                        case EventTemplateCommandType.Edit:
                            StartEdit(Items[iargs.Item.ItemIndex], iargs.Item.ItemIndex);
                            break;
                        case EventTemplateCommandType.Delete:
                            RemoveFromDataSource(Items[iargs.Item.ItemIndex]);
                            break;
                        // Update needs no built-in step here, though it is still claimed as
                        // handled.
                        case EventTemplateCommandType.Update:
                            break;
                    }
                }
            }
            // True for every template command, whether or not a listener handled it, so such
            // commands never bubble past the planner.
            return handled;
        }
        #endregion

        #region METHOD: CreateEventTemplateItem
        /// <summary>
        /// Creates the container for an event's template in Month view
        /// </summary>
        /// <param name="itemIndex">Index of current item</param>
        /// <param name="itemType">Type of template to use</param>
        /// <returns>A EventTemplateItem</returns>
        protected virtual EventTemplateItem CreateEventTemplateItem(int itemIndex, EventTemplateItemType itemType) {
            // Overridable factory that only constructs the container; the private overload below
            // does the template instantiation, naming and binding.
            return new EventTemplateItem(itemIndex, itemType);
        }
        #endregion

        #region METHOD: CreateEventTemplateItem
        /// <summary>
        /// Builds one template container, in this order: choose and instantiate the template,
        /// assign an ID, announce creation, attach to the hidden panel, and bind only on a data
        /// pass.
        /// </summary>
        private EventTemplateItem CreateEventTemplateItem(int itemIndex, EventTemplateItemType itemType, object dataItem, bool dataBind) {
            EventTemplateItem item = CreateEventTemplateItem(itemIndex, itemType);
            EventTemplateItemEventArgs e = new EventTemplateItemEventArgs(item);

            // A null template leaves the item as an empty panel, though it is still named, added
            // and counted.
            ITemplate contentTemplate = GetTemplateForItem(item);

            if (contentTemplate != null) {
                contentTemplate.InstantiateIn(item);
            }

            // Pads with a "0" for indexes below 10, then adds 3 to the index. For example, index 4
            // gives this.ID + "ctl07" and index 15 gives this.ID + "ctl18".
            string ItemName = string.Empty;

            if (itemIndex < 10) ItemName = "0";

            item.ID = this.ID + "ctl" + ItemName + (itemIndex + 3).ToString();
            // Raised before the item is added to the panel or bound, so handlers can still change
            // its controls.
            OnEventTemplateCreated(e);

            // Added before DataBind, so the item sits in the control tree under its naming
            // container when its binding expressions run.
            outerPanel.Controls.Add(item);

            // On a postback rebuild dataBind is false. The item then gets no data and its controls
            // take their state from view state instead.
            if (dataBind) {
                item.DataItem = dataItem;
                item.DataBind();
                OnEventTemplateDataBound(e);
            }
            return item;
        }
        #endregion

        #region METHOD: DataBind
        /// <summary>
        /// Dependenant on the IEnumerable interface. Retrieves the collection from data source and tries to typecast, if DataSource is set as an DataSet.
        /// </summary>
        public override void DataBind() {
            // The base call runs first, before the existing tree is thrown away.
            base.DataBind();
            // Clearing the controls and their saved child view state stops stale items from the
            // previous request from mixing with the freshly bound ones.
            Controls.Clear();
            ClearChildViewState();
            // Tracking starts before the hierarchy is built, so values set while binding are
            // saved.
            TrackViewState();
            CreateControlHierarchy(true);
            // Marks children as built so a later EnsureChildControls call in this request does not
            // run CreateChildControls and rebuild the items without data.
            ChildControlsCreated = true;
        }
        #endregion

        #region METHOD: OnEventCommand, OnEventTemplateCreated, OnEventTemplateDataBound

        /// <summary>
        /// The handler, if any, is looked up in the Events list under its static key, so nothing
        /// runs when there are no subscribers.
        /// </summary>
        protected virtual void OnEventCommand(EventTemplateCommandEventArgs e) {
            EventTemplateCommandEventHandler eh = (EventTemplateCommandEventHandler)Events[EventEventCommand];
            if (eh != null) eh(this, e);
        }

        protected virtual void OnEventTemplateCreated(EventTemplateItemEventArgs e) {
            EventTemplateItemEventHandler eh = (EventTemplateItemEventHandler)Events[EventEventTemplateCreated];
            if (eh != null) {
                eh(this, e);
            }
        }

        protected virtual void OnEventTemplateDataBound(EventTemplateItemEventArgs e) {
            EventTemplateItemEventHandler eh = (EventTemplateItemEventHandler)Events[EventEventTemplateDataBound];
            if (eh != null) {
                eh(this, e);
            }
        }
        #endregion

        #region METHOD: CreateEventTemplateItemCollection
        /// <summary>
        /// Overridable so a subclass can supply its own collection type over the panel's controls.
        /// </summary>
        protected virtual EventTemplateItemCollection CreateEventTemplateItemCollection(ControlCollection ctrls) {
            return new EventTemplateItemCollection(ctrls);
        }
        #endregion

        #region PROPERTIES: Events
        /// <summary>
        /// Unlike the events above, these three store subscribers in the control's Events list
        /// under the static keys.
        /// </summary>
        [Description("Raised when a CommandEvent occurs within an event template."),
        Category("Action")]
        public event EventTemplateCommandEventHandler EventCommand {
            add {
                Events.AddHandler(EventEventCommand, value);
            }
            remove {
                Events.RemoveHandler(EventEventCommand, value);
            }
        }

        [Description("Raised when an event template is created"),
        Category("Behavior")]
        public event EventTemplateItemEventHandler EventTemplateCreated {
            add {
                Events.AddHandler(EventEventTemplateCreated, value);
            }
            remove {
                Events.RemoveHandler(EventEventTemplateCreated, value);
            }
        }

        [Description("Raised when an event template has been data-bound"),
        Category("Behavior")]
        public event EventTemplateItemEventHandler EventTemplateDataBound {
            add {
                Events.AddHandler(EventEventTemplateDataBound, value);
            }
            remove {
                Events.RemoveHandler(EventEventTemplateDataBound, value);
            }
        }

        #endregion

        #region METHODS: For template .NET attributes

        /// <summary>
        /// Returns the rows to build templates from, or null when there is no data source.
        /// </summary>
        protected virtual IEnumerable GetTemplateDataSource() {
            IDataSource dataSource = GetDataSource();
            if (dataSource == null) {
                return null;
            }

            // The rows are selected through the data source's view first, then the source is
            // tried as a list source. Anything else gives null, and no templates are built.
            IEnumerable enumerable = null;
            // If the view's select yields nothing, the code falls back to treating the source as a
            // list source.
            GetData().Select(SelectArguments, data => enumerable = data);
            if (enumerable != null) {
                return enumerable;
            }

            // Handles sources such as a DataSet that expose one or more lists through IListSource.
            IListSource listSource = dataSource as IListSource;
            if (listSource != null) {
                IList list = listSource.GetList();
                // A source holding a single list is returned as is.
                if (!listSource.ContainsListCollection) {
                    return list;
                }
                else {
                    // A list of lists is resolved through its typed item properties. A source that
                    // is not a typed list falls through to null.
                    ITypedList typedList = list as ITypedList;
                    if (typedList != null) {
                        PropertyDescriptorCollection propertyDescriptors = typedList.GetItemProperties(new PropertyDescriptor[0]);
                        PropertyDescriptor listPropertyDescriptor = null;
                        if (propertyDescriptors != null && propertyDescriptors.Count != 0) {
                            string dataMember = DataMember;
                            // With no DataMember the first exposed list is used. For example, a
                            // DataSet with tables Orders and Lines binds to Orders.
                            if (dataMember.Length == 0) {
                                listPropertyDescriptor = propertyDescriptors[0];
                            }
                            else {
                                // The name lookup ignores case, so "orders" finds Orders.
                                listPropertyDescriptor = propertyDescriptors.Find(dataMember, true);
                            }
                            if (listPropertyDescriptor != null) {
                                // The member's list is read as a property of the first entry of
                                // the outer list.
                                object dataSourceItem = list[0];
                                object dataMemberValue = listPropertyDescriptor.GetValue(dataSourceItem);
                                if (dataMemberValue is IEnumerable) {
                                    return (IEnumerable)dataMemberValue;
                                }
                            }
                            // Reached when the named member does not exist or its value is not
                            // enumerable.
                            throw new Exception("A list corresponding to the selected DataMember was not found.");
                        }
                        throw new Exception("The selected data source did not contain any data members to bind to.");
                    }
                }
            }

            // Also reached for list sources that hold lists but are not typed lists.
            return null;
        }

        /// <summary>
        /// Returns EventTemplate unless the item's type equals EditItem and an edit template is
        /// set. The result can be null when no template is set.
        /// </summary>
        protected virtual ITemplate GetTemplateForItem(EventTemplateItem item) {
            ITemplate T = null;

            T = _eventTemplate;

            // Use the edit template for items in edit mode, when one is set
            if (item.ItemType == EventTemplateItemType.EditItem) {
                if (_editEventTemplate != null) {
                    T = _editEventTemplate;
                }
            }
            return T;
        }

        /// <summary>
        /// On postback this rebuilds the template items so their controls exist again before view
        /// state and posted data are applied.
        /// </summary>
        protected override void CreateChildControls() {
            base.CreateChildControls();
            Controls.Clear();
            // "Items" is only written by a data bind, so a control that has never been bound
            // builds no template items.
            if (ViewState["Items"] != null) {
                CreateControlHierarchy(false);
            }
        }

        #endregion

        #region METHODS: Override methods for CreateControlHierarchy
        #region METHOD: CreateControlHierarchy & MEMBERS
        /// <summary>
        /// With useDataSource true it binds from the data source and records the item count and
        /// keys. With false it rebuilds the same number of items from view state.
        /// </summary>
        protected virtual void CreateControlHierarchy(bool useDataSource) {
            // Nothing is built, and Items is not reset, unless at least one template is set.
            if (EventTemplate != null || EditEventTemplate != null) {
                IEnumerable dataSource = null;
                int count = 0;
                _items = null;
                ArrayList dataKeyArray = DataKeysArray;

                string keyField = null;

                // A fresh bind clears the saved keys, because they are re-added below in row
                // order.
                if (useDataSource) {
                    dataSource = GetTemplateDataSource();
                    dataKeyArray.Clear();
                    keyField = KeyField;
                }
                else {
                    // Placeholder array sized to the count saved by the last bind. Each entry
                    // stands for one item to recreate.
                    dataSource = new object[(int)ViewState["Items"]];
                }

                if (dataSource != null) {
                    Controls.Clear();
                    // Every template item lives in this panel. It is styled display:none, so the
                    // template markup is rendered but hidden.
                    outerPanel = new Panel();
                    outerPanel.Style.Add("display", "none");
                    // Added as a raw attribute, so the rendered element carries this fixed id
                    // rather than one derived from the naming container.
                    outerPanel.Attributes.Add("ID", "MPTemplates");
                    outerPanel.Controls.Clear();
                    Controls.Add(outerPanel);
                    int selectedIndexValue = SelectedIndex;
                    int localSelectedIndex = SelectedIndex;
                    int itemcount = 0;
                    string myItemKey = string.Empty;
                    int keyPosition = 0;

                    // Each row must be a DataRowView, as produced for example by a DataTable's
                    // default view.
                    foreach (DataRowView item in dataSource) {
                        // Get the key for this event and search it in the planner.items
                        HybridDictionary foundValues = GetColumnPropertyDescriptors(item);
                        // The key column is matched to KeyField by exact, case-sensitive name, and
                        // its value is turned into a string.
                        foreach (DictionaryEntry myvalue in foundValues) {
                            PropertyDescriptor propertydescriptor = (PropertyDescriptor)myvalue.Value;
                            if (propertydescriptor.Name.Equals(this.KeyField))
                                myItemKey = propertydescriptor.GetValue(item).ToString();
                        }
                        // On postback the saved data keys stand in for the rows' keys.
                        if (!useDataSource && keyPosition < dataKeyArray.Count)
                            myItemKey = Convert.ToString(dataKeyArray[keyPosition]);
                        // Counts every row, matched or not, so it indexes the saved keys by row
                        // order on postback.
                        keyPosition++;

                        // Reset per row, so a row whose key matches no PlannerEvent is skipped.
                        itemcount = -1;

                        // The loop does not stop at the first match, so if several events share a
                        // key, the last one's index is used.
                        foreach (PlannerEvent cls in Items) {
                            if (cls.Key == myItemKey) itemcount = Items.IndexOf(cls);
                        }
                        if (itemcount >= 0) {
                            // Only process the events which have templates
                            var itemType = EventTemplateItemType.Item;
                            // Check if any event is being edited
                            if (EditedIndex > -1) {
                                var thisPE = Items[itemcount];

                                // The event's own Editing flag is only checked while EditedIndex
                                // shows that some event is being edited.
                                if (thisPE.Editing)
                                    itemType = itemType | EventTemplateItemType.EditItem;
                            }

                            // The item's index is the event's position in Items, not the row's
                            // position in the data.
                            CreateEventTemplateItem(itemcount, itemType, item, useDataSource);

                            // Only matched rows are counted. For example, 5 rows of which 3 match
                            // Items give 3 items, a saved count of 3 and 3 keys.
                            count++;
                            // Keys are recorded only on a bind and only when KeyField is
                            // non-empty, in the same order as the items.
                            if (useDataSource) {
                                if (keyField.Length != 0) {
                                    dataKeyArray.Add(DataBinder.GetPropertyValue(item, keyField));
                                }
                            }
                        }
                    }
                    // Items is refreshed to wrap the new panel's controls, so the collection
                    // covers exactly the items built here.
                    _items = CreateEventTemplateItemCollection(outerPanel.Controls);
                }

                // Saved even when the data source gave null, in which case the count is 0 and a
                // later postback rebuilds no items.
                if (useDataSource) {
                    ViewState["Items"] = count;
                }
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
