/*
 * Defines a remotable record of 34 workflow-step settings (ints, booleans and AnsiString texts)
 * that the RemObjects SDK can stream between peers. Each value sits in a private field behind a
 * virtual property. ReadComplex fills the properties from a Serializer and WriteComplex emits
 * them. For each member, both methods use the same key string and the same typed Read/Write
 * method. The serializer's RecordStrictOrder flag picks one of two fixed member sequences, and
 * each branch of ReadComplex mirrors the same branch of WriteComplex. FSRecordStruct_Activator
 * supplies empty instances for the SDK to populate.
 */
namespace Your.Namespaces.Goes.Here {
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    
    
    /// <summary>
    /// The activator named here is how the SDK gets a fresh instance:
    /// FSRecordStruct_Activator.CreateInstance returns new FSRecordStruct(), which the SDK can then
    /// fill through ReadComplex. The activator class and this attribute have to be kept in step.
    /// </summary>
    [RemObjects.SDK.RemotableAttribute(ActivatorClass=typeof(FSRecordStruct_Activator))]
    public class FSRecordStruct : RemObjects.SDK.Types.ComplexType {
        
        /// <summary>
        /// Backing fields keep the CLR defaults until set: 0 for the ints, false for the bools and
        /// null for the strings. WriteComplex on a record that was never filled therefore passes
        /// those values to the serializer. Only the matching property accessors touch these fields.
        /// </summary>
        private int __appMootLimit;
        
        /// <summary>
        /// The string fields are the members streamed as AnsiString; every int field uses Int32
        /// streaming and every bool field uses Boolean streaming.
        /// </summary>
        private string __AppState;
        
        private string __examinationPostID;
        
        private string __examinationPostName;
        
        private string __examinationType;
        
        private int __executeCondition;
        
        private int __flowStepID;
        
        private string __flowStepName;
        
        private string __flowStepType;
        
        private string __innerFlowStep;
        
        private int __insertAfter;
        
        private int __insertBefore;
        
        private bool __IsCanAgainst;
        
        private bool __IsCanChangeFlow;
        
        private bool __IsFirstApp;
        
        private bool __isInsertAppNode;
        
        private bool __IsModifyMootNodePost;
        
        private bool __isModifyRecode;
        
        private bool __isMoveAppPerson;
        
        private bool __IsPositionApp;
        
        private string __NotifyPostID;
        
        private bool __paraExamination;
        
        private bool __replyByEMail;
        
        private bool __replyByMsg;
        
        private bool __seekOpnionFlag;
        
        private bool __submitByEMail;
        
        private bool __submitByMsg;
        
        private int __synFlowStep;
        
        private string __workFlowID;
        
        private bool __isChangeFreeWF;
        
        private int __AppDepType;
        
        private int __AppDepArea;
        
        private string __RefSourceField;
        
        private int __RefSourceMode;
        
        /// <summary>
        /// Every property is virtual and only copies to or from its field, with no range, null or
        /// duplicate check. ReadComplex and WriteComplex go through these accessors rather than the
        /// fields, so an override in a subclass also runs during reading and writing.
        /// </summary>
        public virtual int appMootLimit {
            // NoInlining keeps each accessor as a real call that the JIT will not fold into its
            // caller. The same attribute is on every accessor, on both streaming methods and on
            // the constructor.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__appMootLimit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__appMootLimit = value;
            }
        }
        
        /// <summary>
        /// StreamAs(AnsiString) marks this string for AnsiString streaming, matching the
        /// ReadAnsiString and WriteAnsiString calls used for it in both branches. If its streamed
        /// type changes, this attribute and all four calls have to change together.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string AppState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__AppState;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__AppState = value;
            }
        }
        
        /// <summary>
        /// This ID is an AnsiString while flowStepID is an Int32, so identifiers are not uniform
        /// across the record. Changing a member's type means switching the typed Read/Write method
        /// used for it in every branch.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string examinationPostID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__examinationPostID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__examinationPostID = value;
            }
        }
        
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string examinationPostName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__examinationPostName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__examinationPostName = value;
            }
        }
        
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string examinationType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__examinationType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__examinationType = value;
            }
        }
        
        /// <summary>
        /// Stored exactly as given: any Int32 value, including negatives and zero, passes through
        /// the setter and the Int32 read and write unchanged.
        /// </summary>
        public virtual int executeCondition {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__executeCondition;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__executeCondition = value;
            }
        }
        
        /// <summary>
        /// flowStepID, insertAfter, insertBefore and synFlowStep are all plain ints. Nothing in
        /// this class relates them to each other; the record only carries what is set or read.
        /// </summary>
        public virtual int flowStepID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__flowStepID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__flowStepID = value;
            }
        }
        
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string flowStepName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__flowStepName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__flowStepName = value;
            }
        }
        
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string flowStepType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__flowStepType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__flowStepType = value;
            }
        }
        
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string innerFlowStep {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__innerFlowStep;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__innerFlowStep = value;
            }
        }
        
        /// <summary>
        /// No check ties insertAfter to insertBefore; both may hold any value at the same time.
        /// </summary>
        public virtual int insertAfter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__insertAfter;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__insertAfter = value;
            }
        }
        
        public virtual int insertBefore {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__insertBefore;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__insertBefore = value;
            }
        }
        
        /// <summary>
        /// The boolean names mix a leading 'Is' and 'is'. The key strings copy each name exactly,
        /// and the alphabetical branch sorts without regard to case, which is why isChangeFreeWF
        /// falls between IsCanChangeFlow and IsFirstApp there.
        /// </summary>
        public virtual bool IsCanAgainst {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__IsCanAgainst;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__IsCanAgainst = value;
            }
        }
        
        public virtual bool IsCanChangeFlow {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__IsCanChangeFlow;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__IsCanChangeFlow = value;
            }
        }
        
        public virtual bool IsFirstApp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__IsFirstApp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__IsFirstApp = value;
            }
        }
        
        public virtual bool isInsertAppNode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__isInsertAppNode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__isInsertAppNode = value;
            }
        }
        
        public virtual bool IsModifyMootNodePost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__IsModifyMootNodePost;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__IsModifyMootNodePost = value;
            }
        }
        
        public virtual bool isModifyRecode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__isModifyRecode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__isModifyRecode = value;
            }
        }
        
        public virtual bool isMoveAppPerson {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__isMoveAppPerson;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__isMoveAppPerson = value;
            }
        }
        
        public virtual bool IsPositionApp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__IsPositionApp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__IsPositionApp = value;
            }
        }
        
        /// <summary>
        /// In declaration order NotifyPostID is followed by paraExamination and then replyByEMail.
        /// In the alphabetical branch it is followed by paraExamination and then RefSourceField.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string NotifyPostID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__NotifyPostID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__NotifyPostID = value;
            }
        }
        
        public virtual bool paraExamination {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__paraExamination;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__paraExamination = value;
            }
        }
        
        /// <summary>
        /// replyByEMail, replyByMsg, submitByEMail and submitByMsg are independent flags; the
        /// record accepts any combination of them, including all true or all false.
        /// </summary>
        public virtual bool replyByEMail {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__replyByEMail;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__replyByEMail = value;
            }
        }
        
        public virtual bool replyByMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__replyByMsg;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__replyByMsg = value;
            }
        }
        
        public virtual bool seekOpnionFlag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__seekOpnionFlag;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__seekOpnionFlag = value;
            }
        }
        
        public virtual bool submitByEMail {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__submitByEMail;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__submitByEMail = value;
            }
        }
        
        public virtual bool submitByMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__submitByMsg;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__submitByMsg = value;
            }
        }
        
        /// <summary>
        /// A plain int, unlike the string-typed workFlowID that follows it.
        /// </summary>
        public virtual int synFlowStep {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__synFlowStep;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__synFlowStep = value;
            }
        }
        
        /// <summary>
        /// Carried as an AnsiString, whereas the RegWFRmtObjDesigner methods take workFlowID as an
        /// int; nothing in this record converts between the two.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string workFlowID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__workFlowID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__workFlowID = value;
            }
        }
        
        /// <summary>
        /// isChangeFreeWF and the four members declared after it come last in the strict branch but
        /// are spread through the alphabetical branch. A new member has to be placed by hand in
        /// each branch, following that branch's own ordering rule.
        /// </summary>
        public virtual bool isChangeFreeWF {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__isChangeFreeWF;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__isChangeFreeWF = value;
            }
        }
        
        /// <summary>
        /// AppDepArea and AppDepType open the alphabetical branch, with AppDepArea first because
        /// 'AppDepA' sorts before 'AppDepT'. In strict order they sit near the end, with AppDepType
        /// first as declared.
        /// </summary>
        public virtual int AppDepType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__AppDepType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__AppDepType = value;
            }
        }
        
        public virtual int AppDepArea {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__AppDepArea;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__AppDepArea = value;
            }
        }
        
        /// <summary>
        /// RefSourceField and RefSourceMode close the strict list. In the alphabetical list they
        /// fall between paraExamination and replyByEMail, because 'ref' sorts before 'rep'.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string RefSourceField {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__RefSourceField;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__RefSourceField = value;
            }
        }
        
        /// <summary>
        /// An int paired with the string RefSourceField; the two stay next to each other in both
        /// orders.
        /// </summary>
        public virtual int RefSourceMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__RefSourceMode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__RefSourceMode = value;
            }
        }
        
        /// <summary>
        /// Fills every property from aSerializer with one typed read per member, each keyed by a
        /// literal name string. Each value is assigned as soon as it is read, so if the serializer
        /// throws partway, earlier members hold new values and later ones keep their old ones. The
        /// key strings are separate from the property names, so renaming a property alone does not
        /// change its key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadComplex(RemObjects.SDK.Serializer aSerializer) {
            // Both branches read the same 34 members with the same keys and types; only the
            // sequence differs. Each sequence must stay identical to the one in the same branch of
            // WriteComplex.
            if (aSerializer.RecordStrictOrder) {
                // Strict order is declaration order. The first 29 members happen to be
                // alphabetical, and the last five, isChangeFreeWF through RefSourceMode, follow in
                // the order they are declared.
                this.appMootLimit = aSerializer.ReadInt32("appMootLimit");
                // Every string member uses ReadAnsiString, matching its StreamAs attribute.
                this.AppState = aSerializer.ReadAnsiString("AppState");
                this.examinationPostID = aSerializer.ReadAnsiString("examinationPostID");
                this.examinationPostName = aSerializer.ReadAnsiString("examinationPostName");
                this.examinationType = aSerializer.ReadAnsiString("examinationType");
                this.executeCondition = aSerializer.ReadInt32("executeCondition");
                this.flowStepID = aSerializer.ReadInt32("flowStepID");
                this.flowStepName = aSerializer.ReadAnsiString("flowStepName");
                this.flowStepType = aSerializer.ReadAnsiString("flowStepType");
                this.innerFlowStep = aSerializer.ReadAnsiString("innerFlowStep");
                this.insertAfter = aSerializer.ReadInt32("insertAfter");
                this.insertBefore = aSerializer.ReadInt32("insertBefore");
                this.IsCanAgainst = aSerializer.ReadBoolean("IsCanAgainst");
                this.IsCanChangeFlow = aSerializer.ReadBoolean("IsCanChangeFlow");
                this.IsFirstApp = aSerializer.ReadBoolean("IsFirstApp");
                this.isInsertAppNode = aSerializer.ReadBoolean("isInsertAppNode");
                this.IsModifyMootNodePost = aSerializer.ReadBoolean("IsModifyMootNodePost");
                this.isModifyRecode = aSerializer.ReadBoolean("isModifyRecode");
                this.isMoveAppPerson = aSerializer.ReadBoolean("isMoveAppPerson");
                this.IsPositionApp = aSerializer.ReadBoolean("IsPositionApp");
                this.NotifyPostID = aSerializer.ReadAnsiString("NotifyPostID");
                this.paraExamination = aSerializer.ReadBoolean("paraExamination");
                this.replyByEMail = aSerializer.ReadBoolean("replyByEMail");
                this.replyByMsg = aSerializer.ReadBoolean("replyByMsg");
                this.seekOpnionFlag = aSerializer.ReadBoolean("seekOpnionFlag");
                this.submitByEMail = aSerializer.ReadBoolean("submitByEMail");
                this.submitByMsg = aSerializer.ReadBoolean("submitByMsg");
                this.synFlowStep = aSerializer.ReadInt32("synFlowStep");
                this.workFlowID = aSerializer.ReadAnsiString("workFlowID");
                this.isChangeFreeWF = aSerializer.ReadBoolean("isChangeFreeWF");
                this.AppDepType = aSerializer.ReadInt32("AppDepType");
                this.AppDepArea = aSerializer.ReadInt32("AppDepArea");
                this.RefSourceField = aSerializer.ReadAnsiString("RefSourceField");
                this.RefSourceMode = aSerializer.ReadInt32("RefSourceMode");
            }
            else {
                // Non-strict order sorts names without regard to case: AppDepArea, AppDepType,
                // appMootLimit, AppState and so on. For example, a new member named priority would
                // go here after paraExamination ('pa' before 'pr') and before RefSourceField ('pr'
                // before 're'). In the strict branch it would go at its declared position instead.
                this.AppDepArea = aSerializer.ReadInt32("AppDepArea");
                this.AppDepType = aSerializer.ReadInt32("AppDepType");
                this.appMootLimit = aSerializer.ReadInt32("appMootLimit");
                this.AppState = aSerializer.ReadAnsiString("AppState");
                this.examinationPostID = aSerializer.ReadAnsiString("examinationPostID");
                this.examinationPostName = aSerializer.ReadAnsiString("examinationPostName");
                this.examinationType = aSerializer.ReadAnsiString("examinationType");
                this.executeCondition = aSerializer.ReadInt32("executeCondition");
                this.flowStepID = aSerializer.ReadInt32("flowStepID");
                this.flowStepName = aSerializer.ReadAnsiString("flowStepName");
                this.flowStepType = aSerializer.ReadAnsiString("flowStepType");
                this.innerFlowStep = aSerializer.ReadAnsiString("innerFlowStep");
                this.insertAfter = aSerializer.ReadInt32("insertAfter");
                this.insertBefore = aSerializer.ReadInt32("insertBefore");
                this.IsCanAgainst = aSerializer.ReadBoolean("IsCanAgainst");
                this.IsCanChangeFlow = aSerializer.ReadBoolean("IsCanChangeFlow");
                // isChangeFreeWF lands here because 'ischa' sorts after 'iscan' and before
                // 'isfir'.
                this.isChangeFreeWF = aSerializer.ReadBoolean("isChangeFreeWF");
                this.IsFirstApp = aSerializer.ReadBoolean("IsFirstApp");
                this.isInsertAppNode = aSerializer.ReadBoolean("isInsertAppNode");
                this.IsModifyMootNodePost = aSerializer.ReadBoolean("IsModifyMootNodePost");
                this.isModifyRecode = aSerializer.ReadBoolean("isModifyRecode");
                this.isMoveAppPerson = aSerializer.ReadBoolean("isMoveAppPerson");
                this.IsPositionApp = aSerializer.ReadBoolean("IsPositionApp");
                this.NotifyPostID = aSerializer.ReadAnsiString("NotifyPostID");
                this.paraExamination = aSerializer.ReadBoolean("paraExamination");
                this.RefSourceField = aSerializer.ReadAnsiString("RefSourceField");
                this.RefSourceMode = aSerializer.ReadInt32("RefSourceMode");
                this.replyByEMail = aSerializer.ReadBoolean("replyByEMail");
                this.replyByMsg = aSerializer.ReadBoolean("replyByMsg");
                this.seekOpnionFlag = aSerializer.ReadBoolean("seekOpnionFlag");
                this.submitByEMail = aSerializer.ReadBoolean("submitByEMail");
                this.submitByMsg = aSerializer.ReadBoolean("submitByMsg");
                this.synFlowStep = aSerializer.ReadInt32("synFlowStep");
                // workFlowID ends this order, since no other member name starts later in the
                // alphabet.
                this.workFlowID = aSerializer.ReadAnsiString("workFlowID");
            }
        }
        
        /// <summary>
        /// Emits every property to aSerializer and mirrors ReadComplex member for member: same key
        /// string, same typed method, same sequence within each branch. Values go out as they are,
        /// including null strings and zero or false defaults left unset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteComplex(RemObjects.SDK.Serializer aSerializer) {
            // Same branch rule as in ReadComplex; reordering one method without the other puts the
            // two out of step.
            if (aSerializer.RecordStrictOrder) {
                // Declaration order, line for line the same as the strict branch of ReadComplex.
                aSerializer.WriteInt32("appMootLimit", this.appMootLimit);
                aSerializer.WriteAnsiString("AppState", this.AppState);
                aSerializer.WriteAnsiString("examinationPostID", this.examinationPostID);
                aSerializer.WriteAnsiString("examinationPostName", this.examinationPostName);
                aSerializer.WriteAnsiString("examinationType", this.examinationType);
                aSerializer.WriteInt32("executeCondition", this.executeCondition);
                aSerializer.WriteInt32("flowStepID", this.flowStepID);
                aSerializer.WriteAnsiString("flowStepName", this.flowStepName);
                aSerializer.WriteAnsiString("flowStepType", this.flowStepType);
                aSerializer.WriteAnsiString("innerFlowStep", this.innerFlowStep);
                aSerializer.WriteInt32("insertAfter", this.insertAfter);
                aSerializer.WriteInt32("insertBefore", this.insertBefore);
                aSerializer.WriteBoolean("IsCanAgainst", this.IsCanAgainst);
                aSerializer.WriteBoolean("IsCanChangeFlow", this.IsCanChangeFlow);
                aSerializer.WriteBoolean("IsFirstApp", this.IsFirstApp);
                aSerializer.WriteBoolean("isInsertAppNode", this.isInsertAppNode);
                aSerializer.WriteBoolean("IsModifyMootNodePost", this.IsModifyMootNodePost);
                aSerializer.WriteBoolean("isModifyRecode", this.isModifyRecode);
                aSerializer.WriteBoolean("isMoveAppPerson", this.isMoveAppPerson);
                aSerializer.WriteBoolean("IsPositionApp", this.IsPositionApp);
                aSerializer.WriteAnsiString("NotifyPostID", this.NotifyPostID);
                aSerializer.WriteBoolean("paraExamination", this.paraExamination);
                aSerializer.WriteBoolean("replyByEMail", this.replyByEMail);
                aSerializer.WriteBoolean("replyByMsg", this.replyByMsg);
                aSerializer.WriteBoolean("seekOpnionFlag", this.seekOpnionFlag);
                aSerializer.WriteBoolean("submitByEMail", this.submitByEMail);
                aSerializer.WriteBoolean("submitByMsg", this.submitByMsg);
                aSerializer.WriteInt32("synFlowStep", this.synFlowStep);
                aSerializer.WriteAnsiString("workFlowID", this.workFlowID);
                aSerializer.WriteBoolean("isChangeFreeWF", this.isChangeFreeWF);
                aSerializer.WriteInt32("AppDepType", this.AppDepType);
                aSerializer.WriteInt32("AppDepArea", this.AppDepArea);
                aSerializer.WriteAnsiString("RefSourceField", this.RefSourceField);
                aSerializer.WriteInt32("RefSourceMode", this.RefSourceMode);
            }
            else {
                // Case-insensitive alphabetical order, line for line the same as the non-strict
                // branch of ReadComplex.
                aSerializer.WriteInt32("AppDepArea", this.AppDepArea);
                aSerializer.WriteInt32("AppDepType", this.AppDepType);
                aSerializer.WriteInt32("appMootLimit", this.appMootLimit);
                aSerializer.WriteAnsiString("AppState", this.AppState);
                aSerializer.WriteAnsiString("examinationPostID", this.examinationPostID);
                aSerializer.WriteAnsiString("examinationPostName", this.examinationPostName);
                aSerializer.WriteAnsiString("examinationType", this.examinationType);
                aSerializer.WriteInt32("executeCondition", this.executeCondition);
                aSerializer.WriteInt32("flowStepID", this.flowStepID);
                aSerializer.WriteAnsiString("flowStepName", this.flowStepName);
                aSerializer.WriteAnsiString("flowStepType", this.flowStepType);
                aSerializer.WriteAnsiString("innerFlowStep", this.innerFlowStep);
                aSerializer.WriteInt32("insertAfter", this.insertAfter);
                aSerializer.WriteInt32("insertBefore", this.insertBefore);
                aSerializer.WriteBoolean("IsCanAgainst", this.IsCanAgainst);
                aSerializer.WriteBoolean("IsCanChangeFlow", this.IsCanChangeFlow);
                aSerializer.WriteBoolean("isChangeFreeWF", this.isChangeFreeWF);
                aSerializer.WriteBoolean("IsFirstApp", this.IsFirstApp);
                aSerializer.WriteBoolean("isInsertAppNode", this.isInsertAppNode);
                aSerializer.WriteBoolean("IsModifyMootNodePost", this.IsModifyMootNodePost);
                aSerializer.WriteBoolean("isModifyRecode", this.isModifyRecode);
                aSerializer.WriteBoolean("isMoveAppPerson", this.isMoveAppPerson);
                aSerializer.WriteBoolean("IsPositionApp", this.IsPositionApp);
                aSerializer.WriteAnsiString("NotifyPostID", this.NotifyPostID);
                aSerializer.WriteBoolean("paraExamination", this.paraExamination);
                aSerializer.WriteAnsiString("RefSourceField", this.RefSourceField);
                aSerializer.WriteInt32("RefSourceMode", this.RefSourceMode);
                aSerializer.WriteBoolean("replyByEMail", this.replyByEMail);
                aSerializer.WriteBoolean("replyByMsg", this.replyByMsg);
                aSerializer.WriteBoolean("seekOpnionFlag", this.seekOpnionFlag);
                aSerializer.WriteBoolean("submitByEMail", this.submitByEMail);
                aSerializer.WriteBoolean("submitByMsg", this.submitByMsg);
                aSerializer.WriteInt32("synFlowStep", this.synFlowStep);
                aSerializer.WriteAnsiString("workFlowID", this.workFlowID);
            }
        }
        
        /// <summary>
        /// Empty constructor: every field keeps its default until ReadComplex or a setter fills it.
        /// FSRecordStruct_Activator.CreateInstance calls this constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FSRecordStruct() {
        }
    }
}
