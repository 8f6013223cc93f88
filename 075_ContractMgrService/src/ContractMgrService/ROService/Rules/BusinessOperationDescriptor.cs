/*
 * Holds one business operation's setup: a single node number or a list of node numbers, a
 * location, rule and action strings, and an avatar number. ContainsGNID tests a node number
 * against the list when one is set, and against the single number otherwise.
 */
namespace ContractMgrService.ROService.Rules
{

    class BusinessOperationDescriptor
    {
        private int gnid;
        private int[] gnidList;
        private OperationLocation location;
        private string rules;
        private string actions;
        private int avatar;

        public BusinessOperationDescriptor()
        { 
        }

        public BusinessOperationDescriptor(int gnid, OperationLocation timeSequence, int avatar, string rules, string actions)
            : this(gnid, timeSequence, rules, actions)
        {         
            this.avatar = avatar;
        }

        public BusinessOperationDescriptor(int gnid, OperationLocation timeSequence, string rules, string actions)
        {            
            this.gnid = gnid;
            this.location = timeSequence;
            this.rules = rules;
            this.actions = actions;
        }

        /// <summary>
        /// Leaves gnid at 0, but ContainsGNID ignores gnid whenever gnidList is non-null.
        /// </summary>
        public BusinessOperationDescriptor(int[] gnidList, OperationLocation timeSequence, string rules, string actions)
        {
            this.gnidList = gnidList;
            this.location = timeSequence;
            this.rules = rules;
            this.actions = actions;
        }

        public int GNID
        {
            get { return this.gnid; }
            set { this.gnid = value; }
        }

        public int[] GNIDList 
        {
            get { return this.gnidList; }
            set { this.gnidList = value; }
        }

        public OperationLocation Location
        {
            get { return this.location; }
            set { this.location = value;}
        }

        public string Rules
        {
            get { return this.rules; }
            set { this.rules = value; }
        }

        public string Actions
        {
            get { return this.actions;}
            set { this.actions = value; }
        }

        public int Avatar 
        {
            get { return this.avatar; }
            set { this.avatar = value; }
        }

        /// <summary>
        /// 是否包含节点编号
        /// </summary>
        public bool ContainsGNID(int gnid)
        {
            // Only a null list falls back to the single number. With gnid 7 and no list,
            // ContainsGNID(7) is true.
            if (this.gnidList == null)
            {
                return this.gnid == gnid;
            }
            else 
            {
                // With list {3, 5}, ContainsGNID(7) returns false even if gnid is 7, and an empty
                // list matches nothing.
                for (int i = 0; i <= this.gnidList.Length - 1; i++) 
                {
                    if (this.gnidList[i] == gnid) 
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
