/*
 * Keeps a workflow's approval records in one list ordered by CurrentFlowNum. It answers questions
 * about the latest step, the highest numbers in use and the current countersign group. Records
 * whose FlowStepState is "废弃" stay in the list, but most queries skip them by going through
 * GetAvailableAppRecs. Add numbers each new record after the highest existing step, so the list
 * stays in step order. RemoveLast marks a record as "废弃" instead of deleting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MinoLix.DataModel.WorkFlow
{
    public class ApproveRecordCollection : IList<ApproveRecord>
    {
        /// <summary>
        /// Backing store for every list operation; the Last, First and max queries rely on it being
        /// in ascending CurrentFlowNum order.
        /// </summary>
        private List<ApproveRecord> innerList;

        public ApproveRecordCollection(List<ApproveRecord> list)
        {
            this.innerList = new List<ApproveRecord>();
            if (list != null)
            {
                // A null list gives an empty collection; OrderBy is stable, so records with equal
                // CurrentFlowNum keep their incoming order.
                this.innerList.AddRange(list.OrderBy(ar => ar.CurrentFlowNum));
            }
        }

        public ApproveRecordCollection(System.Data.DataTable dt_AppRec)
        {
            this.innerList = new List<ApproveRecord>();
            if (dt_AppRec != null)
            {
                // Whatever EMToDataModelList yields is sorted the same way as in the list
                // constructor, so both sources give the same ordering.
                this.innerList.AddRange(dt_AppRec.EMToDataModelList<ApproveRecord>().OrderBy(ar => ar.CurrentFlowNum));
            }
        }

        /// <summary>
        /// 可用审批会签组索引
        /// </summary>
        /// <returns></returns>
        public int MaxMootGroupIndex()
        {
            // Counts records in any state, including "废弃" ones, and returns 0 for an empty
            // collection.
            if (this.Count > 0)
            {
                return this.Max(ar => ar.MootGroupNum);
            }
            else
                return 0;
        }

        /// <summary>
        /// 可用审批记录最大工作流节点编号
        /// </summary>
        /// <returns></returns>
        public int MaxWorkFlowNodeID()
        {
            // Unlike MaxMootGroupIndex, this looks only at records not marked "废弃"; it returns 0
            // when none remain.
            List<ApproveRecord> avaAppRecs = this.GetAvailableAppRecs();
            if (avaAppRecs.Count == 0)
                return 0;
            return avaAppRecs.Max(apprec => apprec.FlowNodeID);
        }

        public int MaxCurrentFlowIndex()
        {
            // Includes "废弃" records, so step numbers keep rising after a discard: steps 1, 2, 3
            // with step 3 discarded still give 3, and the next Add gets 4.
            return this.innerList.Count != 0 ? this.innerList.Max(apprec => apprec.CurrentFlowNum) : 0;
        }

        /// <summary>
        /// 可用的审批记录
        /// </summary>
        /// <returns></returns>
        public List<ApproveRecord> GetAvailableAppRecs()
        {
            // Builds a new list on each call, in collection order; a null FlowStepState counts as
            // available.
            List<ApproveRecord> usefulAppRecs = this.Where(appRec => appRec.FlowStepState != "废弃").ToList();
            return usefulAppRecs;
        }

        /// <summary>
        /// 最后一步审批记录（如果不是会签返回一条，如果是会签返回会签组）
        /// </summary>
        /// <returns></returns>
        public List<ApproveRecord> LastAppRecGroup()
        {
            var lastAppRecGroup = new List<ApproveRecord>();
            var lastAvailAppRec = this.LastAvailableAppRec();
            if (lastAvailAppRec != null)
            {
                // A "审批" step stands alone. Any other SubmitPurpose takes the else branch, which
                // collects the available "会签" records that share the last record's MootGroupNum.
                if (lastAvailAppRec.SubmitPurpose == "审批")
                    lastAppRecGroup.Add(lastAvailAppRec);
                else
                {
                    lastAppRecGroup.AddRange(this.GetAvailableAppRecs().Where(ar => ar.SubmitPurpose == "会签" && ar.MootGroupNum == lastAvailAppRec.MootGroupNum).ToList());
                }
            }
            return lastAppRecGroup;
        }

        /// <summary>
        /// 最后一步审批记录
        /// </summary>
        /// <returns></returns>
        public ApproveRecord LastApproveRecord()
        {
            if (this.innerList.Count == 0)
                return null;
            // Takes the last record in list order whatever its state, so it can return a "废弃"
            // record.
            return this.Last();
        }

        public ApproveRecord LastAvailableAppRec()
        {
            List<ApproveRecord> availableAppRecs = this.GetAvailableAppRecs();
            if (availableAppRecs.Count == 0)
                return null;
            return availableAppRecs.Last();
        }


        public ApproveRecord FirstAvailableAppRec()
        {
            List<ApproveRecord> availableAppRecs = this.GetAvailableAppRecs();
            if (availableAppRecs.Count == 0)
                return null;
            return availableAppRecs.First();
        }

        #region IList<ApproveRecord> 成员

        public int IndexOf(ApproveRecord item)
        {
            return this.innerList.IndexOf(item);
        }

        public void Insert(int index, ApproveRecord item)
        {
            // Positional insert and removal are refused, so callers cannot place a record out of
            // step order; the indexer setter can still replace an entry in place.
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public ApproveRecord this[int index]
        {
            get
            {
                return this.innerList[index];
            }
            set
            {
                this.innerList[index] = value;
            }
        }

        public void Add(ApproveRecord item)
        {            
            // Overwrites any CurrentFlowNum the caller set; a null item throws here, before
            // anything is added.
            item.CurrentFlowNum = this.MaxCurrentFlowIndex() + 1;
            this.innerList.Add(item);
        }

        public void Clear()
        {
            this.innerList.Clear();
        }

        public bool Contains(ApproveRecord item)
        {
            return this.innerList.Contains(item);
        }

        public void CopyTo(ApproveRecord[] array, int arrayIndex)
        {
            this.innerList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.innerList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(ApproveRecord item)
        {
            // Deletes the record from the list for good, whereas RemoveLast only marks a record as
            // discarded.
            return this.innerList.Remove(item);
        }

        public bool RemoveLast()
        {
            ApproveRecord lastApp = this.LastApproveRecord();
            if (lastApp != null)
            {
                // Acts on LastApproveRecord, which is the last entry even if it is already "废弃",
                // so repeated calls keep returning true for the same record.
                lastApp.FlowStepState = "废弃";
                return true;
            }
            else
                return false;
        }
        
        #endregion

        #region IEnumerable<ApproveRecord> 成员

        public IEnumerator<ApproveRecord> GetEnumerator()
        {
            // Hands out the inner list's enumerator, so calling Add or Remove while enumerating
            // makes List throw InvalidOperationException.
            return this.innerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.innerList.GetEnumerator();
        }

        #endregion
    }


}
