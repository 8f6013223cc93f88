/*
 * Builds a list of FreeWorkFlowNode objects, one for each row of the first table of an
 * approval-record DataSet, and lets callers find a node by its ID.
 */
using System.Collections.Generic;
using System.Data;

namespace MinoLix.Biz.WorkFlow
{
    public class FreeWorkFlowNodeList
    {
        private List<FreeWorkFlowNode> nodeList = new List<FreeWorkFlowNode>();

        public FreeWorkFlowNodeList()
        { }

        public FreeWorkFlowNodeList(DataSet dsAppRecord)
        {
            // An empty table leaves the list empty; a DataSet with no tables would throw at
            // Tables[0].
            if (dsAppRecord.Tables[0].Rows.Count != 0)
            {
                foreach (DataRow row in dsAppRecord.Tables[0].Rows)
                {
                    NodeList.Add(new FreeWorkFlowNode(row));
                }
            }
        }

        public List<FreeWorkFlowNode> NodeList
        {
            get { return nodeList; }
            set { nodeList = value; }
        }

        public FreeWorkFlowNode GetActiveNode(string appRecordId)
        {
            // Find returns the first node whose ID equals appRecordId, or null when none matches.
            return nodeList.Find(delegate(FreeWorkFlowNode freeWFNode)
            {
                return freeWFNode.ID == appRecordId;
            });
        }
    }
}
