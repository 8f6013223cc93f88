/*
 * Holds a function id, a source id and an old and a new workflow id, and passes them in one call
 * to ApproveRecordDAO.ChangeWorkFlow. Set GnID, SourceID, OldWFID and NewWFID before
 * UpdateWorkFlow; an unset id is passed as null and an unset GnID as 0.
 */
using MinoLix.DA.WorkFlow;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 表单修改工作流流程
    /// </summary>
    public class ReviseWorkFlow
    {
        /// <summary>
        /// 原工作流ID
        /// </summary>
        string oldWFID;

        /// <summary>
        /// 新工作流ID
        /// </summary>
        string newWFID;

        /// <summary>
        /// 来源编号
        /// </summary>
        string sourceID;

        /// <summary>
        /// 功能编号
        /// </summary>
        int gnID;

        /// <summary>
        /// 原工作流ID
        /// </summary>
        public string OldWFID
        {
            get
            {
                return this.oldWFID;
            }

            set
            {
                this.oldWFID = value;
            }
        }

        /// <summary>
        /// 新工作流ID
        /// </summary>
        public string NewWFID
        {
            get
            {
                return this.newWFID;
            }

            set
            {
                this.newWFID = value;
            }
        }

        /// <summary>
        /// 来源编号
        /// </summary>
        public string SourceID
        {
            get
            {
                return this.sourceID;
            }

            set
            {
                this.sourceID = value;
            }
        }

        /// <summary>
        /// 功能编号
        /// </summary>
        public int GnID
        {
            get
            {
                return this.gnID;
            }

            set
            {
                this.gnID = value;
            }
        }

        /// <summary>
        /// 跟新流程
        /// </summary>
        /// <returns>跟新是否成功</returns>
        public bool UpdateWorkFlow()
        {
            // Arguments go in the order function id, source id, old id, new id; the DAO's bool is
            // returned unchanged and its exceptions are not caught.
            return new ApproveRecordDAO().ChangeWorkFlow(this.gnID, this.sourceID, this.oldWFID, this.newWFID);
        }
    }
}
