/*
 * Holds the values of one workflow sign action as private fields behind pass-through properties,
 * with no validation and no link to EMDataModelBase or its DataRow mapping.
 */
namespace MinoLix.DataModel.WorkFlow
{
    public class WorkFlowSign
    {
        private int gnid;

        public int Gnid
        {
            get { return gnid; }
            set { gnid = value; }
        }
        private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private string postId;

        public string PostId
        {
            get { return postId; }
            set { postId = value; }
        }
        private string keyFieldValue;

        public string KeyFieldValue
        {
            get { return keyFieldValue; }
            set { keyFieldValue = value; }
        }
        private string principal;

        public string Principal
        {
            get { return principal; }
            set { principal = value; }
        }
        private bool _AheadFinishWF;

        public bool AheadFinishWF
        {
            get { return _AheadFinishWF; }
            set { _AheadFinishWF = value; }
        }
        public WorkFlowSign()
        {
            // False is already the default of a bool field, so a new instance is in the same state
            // with or without this assignment.
            _AheadFinishWF = false;
        }
    }
}
