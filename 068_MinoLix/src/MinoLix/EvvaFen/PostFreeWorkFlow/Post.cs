/*
 * Data contract for a post in the post-based free workflow. It holds the post's ID, its name, an
 * IsPostApp flag and its employees, each serialized through DataMember.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MinoLix.EvvaFen.PostFreeWorkFlow
{
    [DataContract]
    public class Post
    {
        private string _PostId;

        [DataMember]
        public string PostId
        {
            get { return _PostId; }
            set { _PostId = value; }
        }
        private string _PostName;

        [DataMember]
        public string PostName
        {
            get { return _PostName; }
            set { _PostName = value; }
        }

        private bool _IsPostApp;

        [DataMember]
        public bool IsPostApp
        {
            get { return _IsPostApp; }
            set { _IsPostApp = value; }
        }
	
	    /// <summary>
	    /// The class never creates this list, so it stays null until set, and a null list is what
	    /// gets serialized.
	    /// </summary>
	    private List<Employee> _EmployeeList;
	                    

        [DataMember]
        public List<Employee> EmployeeList
       {
               get { return _EmployeeList; }
               set { _EmployeeList = value; }
        }
    }
}
