/*
 * Carries the settings of one workflow definition as plain properties: identity, an on/off flag,
 * numeric and text restrictions with a value range, an optional complex restriction, the people
 * and posts involved, a record date, explanations and a task type. It has no logic or validation,
 * and each property only stores and returns one field. Despite the Struct in its name it is a
 * class, so an instance is passed by reference. Every holder therefore sees changes made through
 * any other.
 */
using System;

namespace MinoLix.DataModel.WorkFlow
{
    /// <summary>
    /// No constructor is declared. Strings start null, bools false, the doubles 0, and RecordDate
    /// at default(DateTime), which is DateTime.MinValue.
    /// </summary>
    public class WFORecordStruct
    {
        private string workFlowID;
        public string WorkFlowID
        {
            get { return workFlowID; }
            set { workFlowID = value; }
        }
        private string workFlowName;
        public string WorkFlowName
        {
            get { return workFlowName; }
            set { workFlowName = value; }
        }
        private bool startAndStopFlag;
        public bool StartAndStopFlag
        {
            get { return startAndStopFlag; }
            set { startAndStopFlag = value; }
        }
        private string funcationID;
        public string FuncationID
        {
            get { return funcationID; }
            set { funcationID = value; }
        }
        private string numRestriction;
        public string NumRestriction
        {
            get { return numRestriction; }
            set { numRestriction = value; }
        }
        private string strRestriction;
        public string StrRestriction
        {
            get { return strRestriction; }
            set { strRestriction = value; }
        }
        /// <summary>
        /// MaxValue and MinValue are independent fields. Nothing checks that MinValue is at most
        /// MaxValue, so a caller that assigns a range must keep that order itself.
        /// </summary>
        private double maxValue;
        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }
        private double minValue;
        public double MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        private string restrictText;
        public string RestrictText
        {
            get { return restrictText; }
            set { restrictText = value; }
        }
        private string chargeMan;
        public string ChargeMan
        {
            get { return chargeMan; }
            set { chargeMan = value; }
        }
        private string permitUsePost;
        public string PermitUsePost
        {
            get { return permitUsePost; }
            set { permitUsePost = value; }
        }
        private string flowInvolvePost;
        public string FlowInvolvePost
        {
            get { return flowInvolvePost; }
            set { flowInvolvePost = value; }
        }
        private DateTime recordDate;
        public DateTime RecordDate
        {
            get { return recordDate; }
            set { recordDate = value; }
        }
        private string detailsExp;
        public string DetailsExp
        {
            get { return detailsExp; }
            set { detailsExp = value; }
        }
        private string explanation;
        public string Explanation
        {
            get { return explanation; }
            set { explanation = value; }
        }
        private string complexRestrictionName;
        public string ComplexRestrictionName
        {
            get { return complexRestrictionName; }
            set { complexRestrictionName = value; }
        }
        private string complexRestrictionText;
        public string ComplexRestrictionText
        {
            get { return complexRestrictionText; }
            set { complexRestrictionText = value; }
        }
        /// <summary>
        /// Only a flag. This class does not tie it to ComplexRestrictionName or
        /// ComplexRestrictionText, which keep their values whether it is true or false.
        /// </summary>
        private bool useComplexRestriction;
        public bool UseComplexRestriction
        {
            get { return useComplexRestriction; }
            set { useComplexRestriction = value; }
        }


        /// <summary>
        /// Stored as free text, so any string is accepted, not only the listed codes.
        /// </summary>
        private string workFlowType;
        /// <summary>
        /// 任务类型，为：T000返回生成工作流，T001：发送工作流，T002：批核工作流
        /// </summary>
        public string WorkFlowType
        {
            get { return workFlowType; }
            set { workFlowType = value; }
        }
    }
}
