/*
 * Extends an approval record into a node of a doubly linked chain, holding its neighbouring nodes
 * and a state string next to the inherited record data.
 */
using System.Data;

namespace MinoLix.Biz.WorkFlow
{
    public class FreeWorkFlowNode : MinoLix.DataModel.WorkFlow.ApproveRecord
    {
        #region 私有属性

        private string stateAftAppMoot;
        /// <summary>
        /// Neither link setter touches the other node, so callers must set NextNode and
        /// PreviousNode on both ends themselves.
        /// </summary>
        private FreeWorkFlowNode nextNode;
        private FreeWorkFlowNode previousNode;

        #endregion

        #region 构造方法

        public FreeWorkFlowNode()
        {
        }
        /// <summary>
        /// Only the base constructor gets the row, so the links and StateAftAppMoot stay null until
        /// assigned.
        /// </summary>
        public FreeWorkFlowNode(DataRow dr)
            : base(dr)
        {
        }
        #endregion

        #region 公共属性
        public string StateAftAppMoot
        {
            get
            {
                return stateAftAppMoot;
            }
            set
            {
                stateAftAppMoot = value;
            }
        }
        public FreeWorkFlowNode NextNode
        {
            get { return nextNode; }
            set { nextNode = value; }
        }

        public FreeWorkFlowNode PreviousNode
        {
            get { return previousNode; }
            set { previousNode = value; }
        }
        #endregion
    }
}
