/*
 * Defines a record of workflow settings that the RemObjects SDK can carry as a complex type.
 * WFRecordStruct keeps each of its 19 values in a private field behind a plain virtual property.
 * ReadComplex and WriteComplex move those values through a Serializer. Both methods use
 * RecordStrictOrder to pick between two field orders: declaration order when it is set, otherwise
 * alphabetical by name ignoring case. For each order the read list and the write list run in the
 * same sequence with the same typed calls, so a value written from one property is read back into
 * that same property.
 */
namespace Your.Namespaces.Goes.Here {
    using RemObjects.SDK;
    using System;
    using RemObjects.SDK.Types;
    
    
    /// <summary>
    /// The Remotable attribute names WFRecordStruct_Activator as the activator class for this type;
    /// the two overrides at the end replace ComplexType's read and write methods.
    /// </summary>
    [RemObjects.SDK.RemotableAttribute(ActivatorClass=typeof(WFRecordStruct_Activator))]
    public class WFRecordStruct : RemObjects.SDK.Types.ComplexType {
        
        /// <summary>
        /// Backing fields keep their type defaults until set or read from a stream: null for
        /// strings, false for the flags, 0.0 for the doubles and default(DateTime) for recordDate.
        /// </summary>
        private string __workFlowID;
        
        private string __workFLowName;
        
        private bool __startAndStopFlag;
        
        private string __funcationID;
        
        private string __numRestriction;
        
        private string __strRestriction;
        
        private double __maxValue;
        
        private double __minValue;
        
        private string __restrictText;
        
        private string __chargeMan;
        
        private string __permitUsePost;
        
        private string __flowInvolvePost;
        
        private System.DateTime __recordDate;
        
        private string __detailsExp;
        
        private string __explanation;
        
        private string __complexRestrictionName;
        
        private string __complexRestrictionText;
        
        private bool __useComplexRestriction;
        
        private string __workFlowType;
        
        /// <summary>
        /// Marked to stream as an ANSI string, like every string property here; 1st in strict order
        /// and 17th in alphabetical order.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string workFlowID {
            // The NoInlining attributes on every accessor stop the JIT from inlining these calls;
            // each accessor only gets or sets its backing field.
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
        /// 2nd in strict order, 18th alphabetically; it sorts between workFlowID and workFlowType
        /// only because the alphabetical order ignores the capital L.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string workFLowName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__workFLowName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__workFLowName = value;
            }
        }
        
        /// <summary>
        /// Has no StreamAs attribute, like every non-string property here; moved with ReadBoolean
        /// and WriteBoolean, 3rd in strict order and 14th alphabetically.
        /// </summary>
        public virtual bool startAndStopFlag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__startAndStopFlag;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__startAndStopFlag = value;
            }
        }
        
        /// <summary>
        /// 4th in strict order, 7th alphabetically, between flowInvolvePost and maxValue.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string funcationID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__funcationID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__funcationID = value;
            }
        }
        
        /// <summary>
        /// Carried as a string, not a number; 5th in strict order, 10th alphabetically.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string numRestriction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__numRestriction;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__numRestriction = value;
            }
        }
        
        /// <summary>
        /// 6th in strict order, 15th alphabetically; in the alphabetical branch it follows
        /// startAndStopFlag because "sta" sorts before "str".
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string strRestriction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__strRestriction;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__strRestriction = value;
            }
        }
        
        /// <summary>
        /// Moved with ReadDouble and WriteDouble and 0.0 until set; 7th in strict order and 8th
        /// alphabetically, directly before minValue in both orders.
        /// </summary>
        public virtual double maxValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__maxValue;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__maxValue = value;
            }
        }
        
        /// <summary>
        /// 8th in strict order, 9th alphabetically; it follows maxValue in both branches, so
        /// swapping those two in only one of the four lists would put each value into the other
        /// property.
        /// </summary>
        public virtual double minValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__minValue;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__minValue = value;
            }
        }
        
        /// <summary>
        /// 9th in strict order, 13th alphabetically, between recordDate and startAndStopFlag.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string restrictText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__restrictText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__restrictText = value;
            }
        }
        
        /// <summary>
        /// 10th in strict order but 1st alphabetically, so it opens the non-strict branch of both
        /// methods.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string chargeMan {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__chargeMan;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__chargeMan = value;
            }
        }
        
        /// <summary>
        /// 11th in both orders; only this field and workFlowType keep the same position in both
        /// branches.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string permitUsePost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__permitUsePost;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__permitUsePost = value;
            }
        }
        
        /// <summary>
        /// 12th in strict order, 6th alphabetically.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string flowInvolvePost {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__flowInvolvePost;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__flowInvolvePost = value;
            }
        }
        
        /// <summary>
        /// The only DateTime here; moved with ReadDateTime and WriteDateTime, 13th in strict order
        /// and 12th alphabetically.
        /// </summary>
        public virtual System.DateTime recordDate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__recordDate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__recordDate = value;
            }
        }
        
        /// <summary>
        /// 14th in strict order, 4th alphabetically.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string detailsExp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__detailsExp;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__detailsExp = value;
            }
        }
        
        /// <summary>
        /// 15th in strict order, 5th alphabetically.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string explanation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__explanation;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__explanation = value;
            }
        }
        
        /// <summary>
        /// 16th in strict order, 2nd alphabetically.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string complexRestrictionName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__complexRestrictionName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__complexRestrictionName = value;
            }
        }
        
        /// <summary>
        /// 17th in strict order, 3rd alphabetically; it sits next to complexRestrictionName and
        /// useComplexRestriction in strict order.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string complexRestrictionText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__complexRestrictionText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__complexRestrictionText = value;
            }
        }
        
        /// <summary>
        /// Boolean, 18th in strict order and 16th alphabetically.
        /// </summary>
        public virtual bool useComplexRestriction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__useComplexRestriction;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__useComplexRestriction = value;
            }
        }
        
        /// <summary>
        /// Last in both orders (19th); a field appended after it in strict order would still need
        /// its own alphabetical slot in the other branch.
        /// </summary>
        [RemObjects.SDK.StreamAsAttribute(StreamingFormat.AnsiString)]
        public virtual string workFlowType {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.__workFlowType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.__workFlowType = value;
            }
        }
        
        /// <summary>
        /// Fills all 19 properties through their setters, each by name with the call that matches
        /// its type; each branch mirrors the same branch of WriteComplex field for field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadComplex(RemObjects.SDK.Serializer aSerializer) {
            // Strict order follows declaration order, workFlowID first and workFlowType last.
            if (aSerializer.RecordStrictOrder) {
                this.workFlowID = aSerializer.ReadAnsiString("workFlowID");
                this.workFLowName = aSerializer.ReadAnsiString("workFLowName");
                this.startAndStopFlag = aSerializer.ReadBoolean("startAndStopFlag");
                this.funcationID = aSerializer.ReadAnsiString("funcationID");
                this.numRestriction = aSerializer.ReadAnsiString("numRestriction");
                this.strRestriction = aSerializer.ReadAnsiString("strRestriction");
                this.maxValue = aSerializer.ReadDouble("maxValue");
                this.minValue = aSerializer.ReadDouble("minValue");
                this.restrictText = aSerializer.ReadAnsiString("restrictText");
                this.chargeMan = aSerializer.ReadAnsiString("chargeMan");
                this.permitUsePost = aSerializer.ReadAnsiString("permitUsePost");
                this.flowInvolvePost = aSerializer.ReadAnsiString("flowInvolvePost");
                this.recordDate = aSerializer.ReadDateTime("recordDate");
                this.detailsExp = aSerializer.ReadAnsiString("detailsExp");
                this.explanation = aSerializer.ReadAnsiString("explanation");
                this.complexRestrictionName = aSerializer.ReadAnsiString("complexRestrictionName");
                this.complexRestrictionText = aSerializer.ReadAnsiString("complexRestrictionText");
                this.useComplexRestriction = aSerializer.ReadBoolean("useComplexRestriction");
                this.workFlowType = aSerializer.ReadAnsiString("workFlowType");
            }
            else {
                // Non-strict order is alphabetical ignoring case, chargeMan first and the three
                // workflow names last as workFlowID, workFLowName, workFlowType.
                this.chargeMan = aSerializer.ReadAnsiString("chargeMan");
                this.complexRestrictionName = aSerializer.ReadAnsiString("complexRestrictionName");
                this.complexRestrictionText = aSerializer.ReadAnsiString("complexRestrictionText");
                this.detailsExp = aSerializer.ReadAnsiString("detailsExp");
                this.explanation = aSerializer.ReadAnsiString("explanation");
                this.flowInvolvePost = aSerializer.ReadAnsiString("flowInvolvePost");
                this.funcationID = aSerializer.ReadAnsiString("funcationID");
                this.maxValue = aSerializer.ReadDouble("maxValue");
                this.minValue = aSerializer.ReadDouble("minValue");
                this.numRestriction = aSerializer.ReadAnsiString("numRestriction");
                this.permitUsePost = aSerializer.ReadAnsiString("permitUsePost");
                this.recordDate = aSerializer.ReadDateTime("recordDate");
                this.restrictText = aSerializer.ReadAnsiString("restrictText");
                this.startAndStopFlag = aSerializer.ReadBoolean("startAndStopFlag");
                this.strRestriction = aSerializer.ReadAnsiString("strRestriction");
                this.useComplexRestriction = aSerializer.ReadBoolean("useComplexRestriction");
                this.workFlowID = aSerializer.ReadAnsiString("workFlowID");
                this.workFLowName = aSerializer.ReadAnsiString("workFLowName");
                this.workFlowType = aSerializer.ReadAnsiString("workFlowType");
            }
        }
        
        /// <summary>
        /// Writes all 19 properties through their getters with the typed calls ReadComplex uses. An
        /// added field needs a write in both branches here and a read in both branches above, at
        /// the same position within each order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteComplex(RemObjects.SDK.Serializer aSerializer) {
            // Declaration order, matching the strict branch of ReadComplex line for line.
            if (aSerializer.RecordStrictOrder) {
                aSerializer.WriteAnsiString("workFlowID", this.workFlowID);
                aSerializer.WriteAnsiString("workFLowName", this.workFLowName);
                aSerializer.WriteBoolean("startAndStopFlag", this.startAndStopFlag);
                aSerializer.WriteAnsiString("funcationID", this.funcationID);
                aSerializer.WriteAnsiString("numRestriction", this.numRestriction);
                aSerializer.WriteAnsiString("strRestriction", this.strRestriction);
                aSerializer.WriteDouble("maxValue", this.maxValue);
                aSerializer.WriteDouble("minValue", this.minValue);
                aSerializer.WriteAnsiString("restrictText", this.restrictText);
                aSerializer.WriteAnsiString("chargeMan", this.chargeMan);
                aSerializer.WriteAnsiString("permitUsePost", this.permitUsePost);
                aSerializer.WriteAnsiString("flowInvolvePost", this.flowInvolvePost);
                aSerializer.WriteDateTime("recordDate", this.recordDate);
                aSerializer.WriteAnsiString("detailsExp", this.detailsExp);
                aSerializer.WriteAnsiString("explanation", this.explanation);
                aSerializer.WriteAnsiString("complexRestrictionName", this.complexRestrictionName);
                aSerializer.WriteAnsiString("complexRestrictionText", this.complexRestrictionText);
                aSerializer.WriteBoolean("useComplexRestriction", this.useComplexRestriction);
                aSerializer.WriteAnsiString("workFlowType", this.workFlowType);
            }
            else {
                // Alphabetical order ignoring case, matching the non-strict branch of ReadComplex
                // line for line.
                aSerializer.WriteAnsiString("chargeMan", this.chargeMan);
                aSerializer.WriteAnsiString("complexRestrictionName", this.complexRestrictionName);
                aSerializer.WriteAnsiString("complexRestrictionText", this.complexRestrictionText);
                aSerializer.WriteAnsiString("detailsExp", this.detailsExp);
                aSerializer.WriteAnsiString("explanation", this.explanation);
                aSerializer.WriteAnsiString("flowInvolvePost", this.flowInvolvePost);
                aSerializer.WriteAnsiString("funcationID", this.funcationID);
                aSerializer.WriteDouble("maxValue", this.maxValue);
                aSerializer.WriteDouble("minValue", this.minValue);
                aSerializer.WriteAnsiString("numRestriction", this.numRestriction);
                aSerializer.WriteAnsiString("permitUsePost", this.permitUsePost);
                aSerializer.WriteDateTime("recordDate", this.recordDate);
                aSerializer.WriteAnsiString("restrictText", this.restrictText);
                aSerializer.WriteBoolean("startAndStopFlag", this.startAndStopFlag);
                aSerializer.WriteAnsiString("strRestriction", this.strRestriction);
                aSerializer.WriteBoolean("useComplexRestriction", this.useComplexRestriction);
                aSerializer.WriteAnsiString("workFlowID", this.workFlowID);
                aSerializer.WriteAnsiString("workFLowName", this.workFLowName);
                aSerializer.WriteAnsiString("workFlowType", this.workFlowType);
            }
        }
    }
}
