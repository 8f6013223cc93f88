/*
 * Holds a flow's steps as WorkFlowNode objects, loaded either from the template's steps or from
 * steps combined with approval records. After every change the list is sorted and each node is
 * linked to its neighbours, so NextNode and PreviousNode always follow list order. ActiveNode, the
 * first node that is still running, is the anchor for AddNode, which renumbers the nodes at and
 * after the insertion point before adding the new ones.
 */
using System;
using System.Collections.Generic;
using MinoLix.DataModel.WorkFlow;
using System.Data;
using MinoLix.DA.WorkFlow;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 流程节点列表
    /// </summary>
    public class WorkFlowNodeList
    {
        private List<WorkFlowNode> nodeList = new List<WorkFlowNode>();
        /// <summary>
        /// 根据流程ID加载流程节点
        /// </summary>
        /// <param name="workFlowTemplateID"></param>
        public WorkFlowNodeList(string workFlowTemplateID)
        {
            DataSet wfDataset = new FlowStepDAO().GetDataFromFlowStep(workFlowTemplateID);
            for (int i = 0; i < wfDataset.Tables[0].Rows.Count; i++)
            {
                nodeList.Add(new WorkFlowNode(wfDataset.Tables[0].Rows[i]));
            }
            NodeSort();
        }

        /// <summary>
        /// 根据流程步骤和审批记录构造
        /// </summary>
        /// <param name="dsFlowStep"></param>
        /// <param name="dsAppRecord"></param>
        public WorkFlowNodeList(DataSet dsFlowStep, DataSet dsAppRecord)
        {
            // Records whose 流程步骤状态 is 废弃 are removed from the caller's dataset, and AcceptChanges
            // commits the removal, so the nodes never see them. The passed dataset is changed in
            // place.
            foreach (DataRow dr in dsAppRecord.Tables[0].Rows)
            {
                if (dr["流程步骤状态"].ToString() == "废弃")
                {
                    dr.Delete();
                }
            }
            dsAppRecord.AcceptChanges();
            for (int i = 0; i < dsFlowStep.Tables[0].Rows.Count; i++)
            {
                nodeList.Add(new WorkFlowNode(dsFlowStep.Tables[0].Rows[i], dsAppRecord));
            }
            NodeSort();
        }

        public int NodeCount
        {
            get { return nodeList.Count; }
        }

        public WorkFlowNode this[int i]
        {
            get { return nodeList[i]; }
            set { nodeList[i] = value; }
        }

        public WorkFlowNode ActiveNode
        {
            get
            {
                WorkFlowNode wfNode = nodeList.Find(delegate(WorkFlowNode WFNode)
                { return WFNode.RunState != "完成" && !string.IsNullOrEmpty(WFNode.RunState); });
                if (wfNode != null)
                    return wfNode;
                else
                    return nodeList[1];
            }
        }

        public WorkFlowNode FirstNode
        {
            get
            {
                // Returns null when no node is named 开始.
                return nodeList.Find(delegate(WorkFlowNode wkNode) { return wkNode.NodeName == "开始"; });
            }
        }

        private void NodeSort()
        {
            // The order comes from WorkFlowNode's own comparison. Only inner links are set, so the
            // first node's PreviousNode and the last node's NextNode keep any earlier value.
            nodeList.Sort();
            for (int i = 0; i < nodeList.Count - 1; i++)
            {
                nodeList[i].NextNode = nodeList[i + 1];
                nodeList[i + 1].PreviousNode = nodeList[i];
            }
        }


        /// <summary>
        /// 在后台增加步骤
        /// </summary>
        /// <param name="wkNodeArray">要增加的步骤数组</param>
        /// <param name="InsertPos">要插入的位置, true是在当前活动步骤前面， false是在当前活动步骤后面</param>
        public void AddNode(WorkFlowNode[] wkNodeArray, bool InsertPos)
        {
            // Example: active node has ID 3 and two nodes are inserted. Inserting before it shifts
            // 3 and later IDs up by 2 (3→5, 4→6), and the new nodes get 3 and 4. Inserting after
            // it shifts 4 and later IDs, and the new nodes get 4 and 5.
            int newWorkFlowNodeID = 0;
            WorkFlowNode tempWorkFlowNode = null;
            int addArraySize = wkNodeArray.Length;
            //插入步骤的位置不同，首先对已有节点重新编号
            if (InsertPos)
            {
                tempWorkFlowNode = this.ActiveNode;
                newWorkFlowNodeID = this.ActiveNode.WorkFlowNodeID;
            }
            else
            {
                tempWorkFlowNode = this.ActiveNode.NextNode;
                newWorkFlowNodeID = this.ActiveNode.WorkFlowNodeID + 1;
            }
            while (tempWorkFlowNode != null)
            {
                tempWorkFlowNode.WorkFlowNodeID = tempWorkFlowNode.WorkFlowNodeID + addArraySize;
                tempWorkFlowNode = tempWorkFlowNode.NextNode;
            }
            //加入新节点
            for (int i = 0; i < wkNodeArray.Length; i++)
            {
                wkNodeArray[i].WorkFlowNodeID = newWorkFlowNodeID + i;
            }
            nodeList.AddRange(wkNodeArray);
            // Re-sorting places the new nodes at their IDs and rebuilds the neighbour links.
            this.NodeSort();
        }

    }
}
