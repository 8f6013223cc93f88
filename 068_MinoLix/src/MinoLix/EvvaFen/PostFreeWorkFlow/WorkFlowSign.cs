/*
 * Data contract carrying one workflow signing record: function ID, key field value, post ID,
 * principal and user ID. Each property reads and writes its own backing field. All five are marked
 * DataMember, so the DataContract serializer includes every one of them.
 */
namespace MinoLix.EvvaFen.PostFreeWorkFlow
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    
    /// <summary>
    /// The setters do no validation, so any value, including null strings, is stored and serialized
    /// as given.
    /// </summary>
    [DataContract()]
    public class WorkFlowSign
    {
        
        private int _FunctionId;
        
        private string _KeyFieldValue;
        
        private string _PostId;
        
        private string _Principal;
 
        private string _UserId;
  
        [DataMember()]
        public int FunctionId
        {
            get { return _FunctionId; }
            set { _FunctionId = value; }
        }
        
        [DataMember()]
        public string KeyFieldValue
        {
            get { return _KeyFieldValue; }
            set { _KeyFieldValue = value; }
        }
        
        [DataMember()]
        public string PostId
        {
            get { return _PostId; }
            set { _PostId = value; }
        }
        
        [DataMember()]
        public string Principal
        {
            get { return _Principal; }
            set { _Principal = value; }
        }
        
        [DataMember()]
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }
}
