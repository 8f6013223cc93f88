/*
 * Carries a set of workflow flags, two enum settings, one integer and one text value between
 * client and server as a RemObjects SDK complex type. Callers set the public properties, and the
 * SDK calls WriteComplex to stream them. On the receiving side it gets a blank instance from
 * RemExecOperation_Activator and calls ReadComplex to fill it. Both streaming methods branch on
 * the serializer's RecordStrictOrder flag: when it is set, members go in declaration order;
 * otherwise they go in name order ignoring case. Each branch of ReadComplex must list the same
 * keys in the same order as the matching branch of WriteComplex, or values written by one side
 * land in the wrong members on the other.
 */
namespace MinoLix.Rem.WorkFlow {
    
    
    /// <summary>
    ///  类名：RemExecOperation
    /// </summary>
    [global::RemObjects.SDK.RemotableAttribute(ActivatorClass=typeof(RemExecOperation_Activator))]
    public class RemExecOperation : global::RemObjects.SDK.Types.ComplexType {
        
        /// <summary>
        /// Backing field for IsAbleInsertPre. Like every field here it is read and written only
        /// through its property, and it holds the enum's zero value until a caller or ReadComplex
        /// sets it.
        /// </summary>
        private RemEnumIsAbleInsertPre __IsAbleInsertPre;
        
        /// <summary>
        /// Paired with __IsAbleInsertPre; both enum members are streamed with the general Read and
        /// Write calls and an explicit type, not a typed helper.
        /// </summary>
        private RemEnumIsAbleInsertAft __IsAbleInsertAft;
        
        /// <summary>
        /// The booleans from here through __IsCanAgainst default to false, so a freshly activated
        /// instance reports false for each of them until it is set or deserialized.
        /// </summary>
        private bool __IsAbleConsultMind;
        
        private bool __IsSpecialNode;
        
        private bool __IsAbleLookInnerFlow;
        
        private bool __IsAbleSuBmitAppMoot;
        
        private bool __IsAbleSuBmitApp;
        
        private bool __IsAbleSuBmitMoot;
        
        private bool __IsAbleResumeFlow;
        
        private bool __IsAbleReSrartFlow;
        
        private bool __IsAbleContinueFlow;
        
        private bool __IsAbleDeleteApp;
        
        private bool __IsAbleDeleteMoot;
        
        private bool __IsAbleFinishFlow;
        
        private bool __IsAbleChangeAppEmp;
        
        private bool __IsShowExpMindHistory;
        
        private bool __IsCollateralApp;
        
        private bool __IsCanChangeFlow;
        
        private bool __IsCanAgainst;
        
        /// <summary>
        /// The only reference-typed member, so it is null on a new instance, and that null is what
        /// WriteComplex passes to WriteAnsiString unless a caller assigns a value.
        /// </summary>
        private string __SubmitExpline;
        
        private bool __IsInsertAppNode;
        
        private bool __IsMoveAppPerson;
        
        /// <summary>
        /// The only integer member, streamed as a 32-bit value through ReadInt32 and WriteInt32; it
        /// is 0 on a new instance.
        /// </summary>
        private int __NextMootNode;
        
        /// <summary>
        /// Unlike its neighbours, this name starts with a lower-case letter. The same spelling is
        /// the key used on the wire, and it decides where the member falls in the name-ordered
        /// branches.
        /// </summary>
        private bool __isChangeFreeWF;
        
        /// <summary>
        /// Declared last, so it is streamed last in strict order but first in name order.
        /// </summary>
        private bool __EnableSubmitToNextNode;
        
        /// <summary>
        /// Every property is virtual, and ReadComplex and WriteComplex go through the properties
        /// rather than the fields, so a subclass that overrides a getter or setter also changes
        /// what is streamed.
        /// </summary>
        public virtual RemEnumIsAbleInsertPre IsAbleInsertPre {
            get {
                return this.__IsAbleInsertPre;
            }
            set {
                this.__IsAbleInsertPre = value;
            }
        }
        
        public virtual RemEnumIsAbleInsertAft IsAbleInsertAft {
            get {
                return this.__IsAbleInsertAft;
            }
            set {
                this.__IsAbleInsertAft = value;
            }
        }
        
        public virtual bool IsAbleConsultMind {
            get {
                return this.__IsAbleConsultMind;
            }
            set {
                this.__IsAbleConsultMind = value;
            }
        }
        
        public virtual bool IsSpecialNode {
            get {
                return this.__IsSpecialNode;
            }
            set {
                this.__IsSpecialNode = value;
            }
        }
        
        public virtual bool IsAbleLookInnerFlow {
            get {
                return this.__IsAbleLookInnerFlow;
            }
            set {
                this.__IsAbleLookInnerFlow = value;
            }
        }
        
        public virtual bool IsAbleSuBmitAppMoot {
            get {
                return this.__IsAbleSuBmitAppMoot;
            }
            set {
                this.__IsAbleSuBmitAppMoot = value;
            }
        }
        
        public virtual bool IsAbleSuBmitApp {
            get {
                return this.__IsAbleSuBmitApp;
            }
            set {
                this.__IsAbleSuBmitApp = value;
            }
        }
        
        public virtual bool IsAbleSuBmitMoot {
            get {
                return this.__IsAbleSuBmitMoot;
            }
            set {
                this.__IsAbleSuBmitMoot = value;
            }
        }
        
        public virtual bool IsAbleResumeFlow {
            get {
                return this.__IsAbleResumeFlow;
            }
            set {
                this.__IsAbleResumeFlow = value;
            }
        }
        
        public virtual bool IsAbleReSrartFlow {
            get {
                return this.__IsAbleReSrartFlow;
            }
            set {
                this.__IsAbleReSrartFlow = value;
            }
        }
        
        public virtual bool IsAbleContinueFlow {
            get {
                return this.__IsAbleContinueFlow;
            }
            set {
                this.__IsAbleContinueFlow = value;
            }
        }
        
        public virtual bool IsAbleDeleteApp {
            get {
                return this.__IsAbleDeleteApp;
            }
            set {
                this.__IsAbleDeleteApp = value;
            }
        }
        
        public virtual bool IsAbleDeleteMoot {
            get {
                return this.__IsAbleDeleteMoot;
            }
            set {
                this.__IsAbleDeleteMoot = value;
            }
        }
        
        public virtual bool IsAbleFinishFlow {
            get {
                return this.__IsAbleFinishFlow;
            }
            set {
                this.__IsAbleFinishFlow = value;
            }
        }
        
        public virtual bool IsAbleChangeAppEmp {
            get {
                return this.__IsAbleChangeAppEmp;
            }
            set {
                this.__IsAbleChangeAppEmp = value;
            }
        }
        
        public virtual bool IsShowExpMindHistory {
            get {
                return this.__IsShowExpMindHistory;
            }
            set {
                this.__IsShowExpMindHistory = value;
            }
        }
        
        public virtual bool IsCollateralApp {
            get {
                return this.__IsCollateralApp;
            }
            set {
                this.__IsCollateralApp = value;
            }
        }
        
        public virtual bool IsCanChangeFlow {
            get {
                return this.__IsCanChangeFlow;
            }
            set {
                this.__IsCanChangeFlow = value;
            }
        }
        
        public virtual bool IsCanAgainst {
            get {
                return this.__IsCanAgainst;
            }
            set {
                this.__IsCanAgainst = value;
            }
        }
        
        /// <summary>
        /// The AnsiString format declared here matches the ReadAnsiString and WriteAnsiString calls
        /// used for this member in both branches; changing the attribute without those calls would
        /// leave the declared format and the actual wire format out of step.
        /// </summary>
        [global::RemObjects.SDK.StreamAsAttribute(global::RemObjects.SDK.StreamingFormat.AnsiString)]
        public virtual string SubmitExpline {
            get {
                return this.__SubmitExpline;
            }
            set {
                this.__SubmitExpline = value;
            }
        }
        
        public virtual bool IsInsertAppNode {
            get {
                return this.__IsInsertAppNode;
            }
            set {
                this.__IsInsertAppNode = value;
            }
        }
        
        public virtual bool IsMoveAppPerson {
            get {
                return this.__IsMoveAppPerson;
            }
            set {
                this.__IsMoveAppPerson = value;
            }
        }
        
        /// <summary>
        /// Accepts any int, including negatives and 0, with no range check; whatever is stored is
        /// streamed unchanged.
        /// </summary>
        public virtual int NextMootNode {
            get {
                return this.__NextMootNode;
            }
            set {
                this.__NextMootNode = value;
            }
        }
        
        /// <summary>
        /// The key string "isChangeFreeWF" in both streaming methods must keep this exact casing to
        /// match what the other side writes.
        /// </summary>
        public virtual bool isChangeFreeWF {
            get {
                return this.__isChangeFreeWF;
            }
            set {
                this.__isChangeFreeWF = value;
            }
        }
        
        public virtual bool EnableSubmitToNextNode {
            get {
                return this.__EnableSubmitToNextNode;
            }
            set {
                this.__EnableSubmitToNextNode = value;
            }
        }
        
        /// <summary>
        /// Fills this instance from aSerializer, using the same keys and member order that
        /// WriteComplex uses. The branch taken depends only on RecordStrictOrder, so the writer and
        /// reader must agree on that flag for values to land in the right members.
        /// </summary>
        public override void ReadComplex(global::RemObjects.SDK.Serializer aSerializer) {
            // Strict order is declaration order, from IsAbleInsertPre through
            // EnableSubmitToNextNode, matching the strict branch of WriteComplex.
            if (aSerializer.RecordStrictOrder) {
                // The general Read returns an object, so the result must be cast back to the enum
                // type; StreamingFormat.Default matches the format WriteComplex passes for the
                // same key.
                this.IsAbleInsertPre = ((RemEnumIsAbleInsertPre)(aSerializer.Read("IsAbleInsertPre", typeof(RemEnumIsAbleInsertPre), global::RemObjects.SDK.StreamingFormat.Default)));
                this.IsAbleInsertAft = ((RemEnumIsAbleInsertAft)(aSerializer.Read("IsAbleInsertAft", typeof(RemEnumIsAbleInsertAft), global::RemObjects.SDK.StreamingFormat.Default)));
                this.IsAbleConsultMind = aSerializer.ReadBoolean("IsAbleConsultMind");
                this.IsSpecialNode = aSerializer.ReadBoolean("IsSpecialNode");
                this.IsAbleLookInnerFlow = aSerializer.ReadBoolean("IsAbleLookInnerFlow");
                this.IsAbleSuBmitAppMoot = aSerializer.ReadBoolean("IsAbleSuBmitAppMoot");
                this.IsAbleSuBmitApp = aSerializer.ReadBoolean("IsAbleSuBmitApp");
                this.IsAbleSuBmitMoot = aSerializer.ReadBoolean("IsAbleSuBmitMoot");
                this.IsAbleResumeFlow = aSerializer.ReadBoolean("IsAbleResumeFlow");
                this.IsAbleReSrartFlow = aSerializer.ReadBoolean("IsAbleReSrartFlow");
                this.IsAbleContinueFlow = aSerializer.ReadBoolean("IsAbleContinueFlow");
                this.IsAbleDeleteApp = aSerializer.ReadBoolean("IsAbleDeleteApp");
                this.IsAbleDeleteMoot = aSerializer.ReadBoolean("IsAbleDeleteMoot");
                this.IsAbleFinishFlow = aSerializer.ReadBoolean("IsAbleFinishFlow");
                this.IsAbleChangeAppEmp = aSerializer.ReadBoolean("IsAbleChangeAppEmp");
                this.IsShowExpMindHistory = aSerializer.ReadBoolean("IsShowExpMindHistory");
                this.IsCollateralApp = aSerializer.ReadBoolean("IsCollateralApp");
                this.IsCanChangeFlow = aSerializer.ReadBoolean("IsCanChangeFlow");
                this.IsCanAgainst = aSerializer.ReadBoolean("IsCanAgainst");
                // In this branch SubmitExpline sits between IsCanAgainst and IsInsertAppNode,
                // while in the name-ordered branch it is read last.
                this.SubmitExpline = aSerializer.ReadAnsiString("SubmitExpline");
                this.IsInsertAppNode = aSerializer.ReadBoolean("IsInsertAppNode");
                this.IsMoveAppPerson = aSerializer.ReadBoolean("IsMoveAppPerson");
                this.NextMootNode = aSerializer.ReadInt32("NextMootNode");
                this.isChangeFreeWF = aSerializer.ReadBoolean("isChangeFreeWF");
                this.EnableSubmitToNextNode = aSerializer.ReadBoolean("EnableSubmitToNextNode");
                // Returning here stops the name-ordered reads below from running a second time and
                // consuming values that were never written.
                return;
            }
            // Name order ignoring case. For example, isChangeFreeWF falls between IsCanChangeFlow
            // and IsCollateralApp, and IsAbleReSrartFlow comes before IsAbleResumeFlow because
            // "resr" sorts before "resu". A new member must be placed by this same rule here and
            // in the matching branch of WriteComplex.
            this.EnableSubmitToNextNode = aSerializer.ReadBoolean("EnableSubmitToNextNode");
            this.IsAbleChangeAppEmp = aSerializer.ReadBoolean("IsAbleChangeAppEmp");
            this.IsAbleConsultMind = aSerializer.ReadBoolean("IsAbleConsultMind");
            this.IsAbleContinueFlow = aSerializer.ReadBoolean("IsAbleContinueFlow");
            this.IsAbleDeleteApp = aSerializer.ReadBoolean("IsAbleDeleteApp");
            this.IsAbleDeleteMoot = aSerializer.ReadBoolean("IsAbleDeleteMoot");
            this.IsAbleFinishFlow = aSerializer.ReadBoolean("IsAbleFinishFlow");
            // In this branch IsAbleInsertAft is read before IsAbleInsertPre, the reverse of the
            // strict branch, because "aft" sorts before "pre".
            this.IsAbleInsertAft = ((RemEnumIsAbleInsertAft)(aSerializer.Read("IsAbleInsertAft", typeof(RemEnumIsAbleInsertAft), global::RemObjects.SDK.StreamingFormat.Default)));
            this.IsAbleInsertPre = ((RemEnumIsAbleInsertPre)(aSerializer.Read("IsAbleInsertPre", typeof(RemEnumIsAbleInsertPre), global::RemObjects.SDK.StreamingFormat.Default)));
            this.IsAbleLookInnerFlow = aSerializer.ReadBoolean("IsAbleLookInnerFlow");
            this.IsAbleReSrartFlow = aSerializer.ReadBoolean("IsAbleReSrartFlow");
            this.IsAbleResumeFlow = aSerializer.ReadBoolean("IsAbleResumeFlow");
            // IsAbleSuBmitApp comes before IsAbleSuBmitAppMoot, because a name that is a prefix of
            // another sorts first, and both come before IsAbleSuBmitMoot.
            this.IsAbleSuBmitApp = aSerializer.ReadBoolean("IsAbleSuBmitApp");
            this.IsAbleSuBmitAppMoot = aSerializer.ReadBoolean("IsAbleSuBmitAppMoot");
            this.IsAbleSuBmitMoot = aSerializer.ReadBoolean("IsAbleSuBmitMoot");
            this.IsCanAgainst = aSerializer.ReadBoolean("IsCanAgainst");
            this.IsCanChangeFlow = aSerializer.ReadBoolean("IsCanChangeFlow");
            this.isChangeFreeWF = aSerializer.ReadBoolean("isChangeFreeWF");
            this.IsCollateralApp = aSerializer.ReadBoolean("IsCollateralApp");
            this.IsInsertAppNode = aSerializer.ReadBoolean("IsInsertAppNode");
            this.IsMoveAppPerson = aSerializer.ReadBoolean("IsMoveAppPerson");
            this.IsShowExpMindHistory = aSerializer.ReadBoolean("IsShowExpMindHistory");
            this.IsSpecialNode = aSerializer.ReadBoolean("IsSpecialNode");
            this.NextMootNode = aSerializer.ReadInt32("NextMootNode");
            // Last read in this branch; any reordering here must be mirrored in the final write of
            // WriteComplex.
            this.SubmitExpline = aSerializer.ReadAnsiString("SubmitExpline");
        }
        
        /// <summary>
        /// Mirror of ReadComplex: it writes the same keys in the same per-branch order, so a stream
        /// produced here can be consumed by ReadComplex with the same RecordStrictOrder setting.
        /// </summary>
        public override void WriteComplex(global::RemObjects.SDK.Serializer aSerializer) {
            // Strict branch: declaration order, matching the strict branch of ReadComplex.
            if (aSerializer.RecordStrictOrder) {
                // The enum members pass their value, type and StreamingFormat.Default, which
                // ReadComplex relies on when it casts the result back.
                aSerializer.Write("IsAbleInsertPre", this.IsAbleInsertPre, typeof(RemEnumIsAbleInsertPre), global::RemObjects.SDK.StreamingFormat.Default);
                aSerializer.Write("IsAbleInsertAft", this.IsAbleInsertAft, typeof(RemEnumIsAbleInsertAft), global::RemObjects.SDK.StreamingFormat.Default);
                aSerializer.WriteBoolean("IsAbleConsultMind", this.IsAbleConsultMind);
                aSerializer.WriteBoolean("IsSpecialNode", this.IsSpecialNode);
                aSerializer.WriteBoolean("IsAbleLookInnerFlow", this.IsAbleLookInnerFlow);
                aSerializer.WriteBoolean("IsAbleSuBmitAppMoot", this.IsAbleSuBmitAppMoot);
                aSerializer.WriteBoolean("IsAbleSuBmitApp", this.IsAbleSuBmitApp);
                aSerializer.WriteBoolean("IsAbleSuBmitMoot", this.IsAbleSuBmitMoot);
                aSerializer.WriteBoolean("IsAbleResumeFlow", this.IsAbleResumeFlow);
                aSerializer.WriteBoolean("IsAbleReSrartFlow", this.IsAbleReSrartFlow);
                aSerializer.WriteBoolean("IsAbleContinueFlow", this.IsAbleContinueFlow);
                aSerializer.WriteBoolean("IsAbleDeleteApp", this.IsAbleDeleteApp);
                aSerializer.WriteBoolean("IsAbleDeleteMoot", this.IsAbleDeleteMoot);
                aSerializer.WriteBoolean("IsAbleFinishFlow", this.IsAbleFinishFlow);
                aSerializer.WriteBoolean("IsAbleChangeAppEmp", this.IsAbleChangeAppEmp);
                aSerializer.WriteBoolean("IsShowExpMindHistory", this.IsShowExpMindHistory);
                aSerializer.WriteBoolean("IsCollateralApp", this.IsCollateralApp);
                aSerializer.WriteBoolean("IsCanChangeFlow", this.IsCanChangeFlow);
                aSerializer.WriteBoolean("IsCanAgainst", this.IsCanAgainst);
                // On a new instance this passes null, since nothing in this class initializes the
                // string.
                aSerializer.WriteAnsiString("SubmitExpline", this.SubmitExpline);
                aSerializer.WriteBoolean("IsInsertAppNode", this.IsInsertAppNode);
                aSerializer.WriteBoolean("IsMoveAppPerson", this.IsMoveAppPerson);
                aSerializer.WriteInt32("NextMootNode", this.NextMootNode);
                aSerializer.WriteBoolean("isChangeFreeWF", this.isChangeFreeWF);
                aSerializer.WriteBoolean("EnableSubmitToNextNode", this.EnableSubmitToNextNode);
                // Returning here keeps each member from being written twice; a duplicate would
                // shift every value the reader pulls after it.
                return;
            }
            // Name order ignoring case, matching the non-strict branch of ReadComplex entry for
            // entry.
            aSerializer.WriteBoolean("EnableSubmitToNextNode", this.EnableSubmitToNextNode);
            aSerializer.WriteBoolean("IsAbleChangeAppEmp", this.IsAbleChangeAppEmp);
            aSerializer.WriteBoolean("IsAbleConsultMind", this.IsAbleConsultMind);
            aSerializer.WriteBoolean("IsAbleContinueFlow", this.IsAbleContinueFlow);
            aSerializer.WriteBoolean("IsAbleDeleteApp", this.IsAbleDeleteApp);
            aSerializer.WriteBoolean("IsAbleDeleteMoot", this.IsAbleDeleteMoot);
            aSerializer.WriteBoolean("IsAbleFinishFlow", this.IsAbleFinishFlow);
            // IsAbleInsertAft is written before IsAbleInsertPre here, mirroring the reversed reads
            // in the same branch of ReadComplex.
            aSerializer.Write("IsAbleInsertAft", this.IsAbleInsertAft, typeof(RemEnumIsAbleInsertAft), global::RemObjects.SDK.StreamingFormat.Default);
            aSerializer.Write("IsAbleInsertPre", this.IsAbleInsertPre, typeof(RemEnumIsAbleInsertPre), global::RemObjects.SDK.StreamingFormat.Default);
            aSerializer.WriteBoolean("IsAbleLookInnerFlow", this.IsAbleLookInnerFlow);
            aSerializer.WriteBoolean("IsAbleReSrartFlow", this.IsAbleReSrartFlow);
            aSerializer.WriteBoolean("IsAbleResumeFlow", this.IsAbleResumeFlow);
            aSerializer.WriteBoolean("IsAbleSuBmitApp", this.IsAbleSuBmitApp);
            aSerializer.WriteBoolean("IsAbleSuBmitAppMoot", this.IsAbleSuBmitAppMoot);
            aSerializer.WriteBoolean("IsAbleSuBmitMoot", this.IsAbleSuBmitMoot);
            aSerializer.WriteBoolean("IsCanAgainst", this.IsCanAgainst);
            aSerializer.WriteBoolean("IsCanChangeFlow", this.IsCanChangeFlow);
            // The lower-case key falls between IsCanChangeFlow and IsCollateralApp, exactly as on
            // the read side.
            aSerializer.WriteBoolean("isChangeFreeWF", this.isChangeFreeWF);
            aSerializer.WriteBoolean("IsCollateralApp", this.IsCollateralApp);
            aSerializer.WriteBoolean("IsInsertAppNode", this.IsInsertAppNode);
            aSerializer.WriteBoolean("IsMoveAppPerson", this.IsMoveAppPerson);
            aSerializer.WriteBoolean("IsShowExpMindHistory", this.IsShowExpMindHistory);
            aSerializer.WriteBoolean("IsSpecialNode", this.IsSpecialNode);
            aSerializer.WriteInt32("NextMootNode", this.NextMootNode);
            // Last write in this branch, matching the final read of SubmitExpline in ReadComplex.
            aSerializer.WriteAnsiString("SubmitExpline", this.SubmitExpline);
        }
    }
    
    /// <summary>
    /// Activator for RemExecOperation. This class creates instances of the object when deserializing.
    /// </summary>
    [global::RemObjects.SDK.ActivatorAttribute()]
    public class RemExecOperation_Activator : global::RemObjects.SDK.TypeActivator {
        
        /// <summary>
        /// Creates a new instance of RemExecOperation.
        /// </summary>
        public override object CreateInstance() {
            // Returns an instance with every field at its default (false, 0, null, zero enum
            // value); its members are then set by ReadComplex.
            return new RemExecOperation();
        }
    }
}
