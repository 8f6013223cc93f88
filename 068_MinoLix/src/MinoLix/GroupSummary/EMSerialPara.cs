/*
 * Holds one named parameter as a name paired with a value of any type, and is marked serializable
 * so both fields can be serialized.
 */
using System;

namespace MinoLix.GroupSummary
{
    [Serializable]
    public class EMSerialPara
    {
        private string _paraName; 
        public string ParaName
        {
            get { return _paraName; }
            set { _paraName = value; }
        }
        /// <summary>
        /// Typed as object, so callers must cast when reading the value back.
        /// </summary>
        private object _paraValue;
        public object ParaValue
        {
            get { return _paraValue; }
            set { _paraValue = value; }
        }
    }
}
