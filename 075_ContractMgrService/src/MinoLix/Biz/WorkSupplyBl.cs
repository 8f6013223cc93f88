/*
 * Passes work-supply requests to one WorkSupplyDAO that each instance creates in its constructor.
 * Almost every method forwards its arguments unchanged and returns the DAO's Boolean and out
 * strings, leaving query building and error reporting to the DAO. GetOverlapWorkSupply is the
 * exception: it receives a DataTable and turns that table's DataSet into XML itself. On any
 * exception it logs the error through ErrLogger and reports failure with a fixed message and empty
 * dataXml.
 */
using System;
using System.Data;
using MinoLix.DA;

namespace MinoLix.Biz
{
    /// <summary>
    /// 工作计划表业务类
    /// </summary>
    public class WorkSupplyBl
    {
        /// <summary>
        /// One DAO per business object, created in the constructor and never replaced, so all calls
        /// on an instance share it.
        /// </summary>
        MinoLix.DA.WorkSupplyDAO WorkSupplyDal;
        public WorkSupplyBl()
        {
            WorkSupplyDal = new MinoLix.DA.WorkSupplyDAO();
        }

        /// <summary>
        /// 根据人员查看已安排的重叠工作
        /// </summary>
        public bool GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime, out string errMsg, out string dataXml)
        {
            // Only this method catches exceptions here; the other methods pass on whatever the DAO
            // does on failure.
            try
            {
                DataTable dt = WorkSupplyDal.GetOverlapWorkSupply(gnid, proxyUserID, beginTime, endTime);
                errMsg = string.Empty;
                // Serializes dt.DataSet, the DataSet the table belongs to, so the XML holds every
                // table in that set.
                dataXml = dt.DataSet.ToXmlString();
                return true;
            }
            catch (Exception exc)
            {
                // The exception detail goes only to the log. The caller sees the fixed message
                // below and an empty dataXml, and both out parameters are assigned, as C# requires
                // on every path.
                ErrLogger.Error(exc);
                errMsg = @"系统运行出错！请联系系统管理员！";
                dataXml = "";
                return false;
            }
        }

        /// <summary>
        /// From here on each method is a one-line pass-through, with the same parameter order as
        /// the DAO method it calls.
        /// </summary>
        public bool GetWorkPerson(string userID, int viewType, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkPerson(userID, viewType, out errMsg, out dataXml);
        }
        public bool GetWorkDetail(string WorkID, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkDetail(WorkID, out errMsg, out dataXml);
        }
        /// <summary>
        /// All four times are supplied by the caller; nothing here reads the clock or checks that
        /// startTime precedes endTime.
        /// </summary>
        public bool AddWork(string workID, string personName, DateTime startTime,
            DateTime endTime, DateTime registerTime, DateTime updateTime, 
            string publicPersonID,bool startFlag, bool auditFlag, string remark, out string errMsg)
        {
            return WorkSupplyDal.AddWork(workID, personName, startTime, endTime, registerTime, updateTime, publicPersonID,
                startFlag, auditFlag, remark, out errMsg);
        }
        /// <summary>
        /// The only virtual member, so a subclass can replace just this step.
        /// </summary>
        public virtual bool AddWorkDetail(string workID, string functionID, string functionName, string supplyPersonID,
            string supplyPersonName, string supplyRecord, string effectiveFlag, out string errMsg)
        {
            return WorkSupplyDal.AddWorkDetail(workID, functionID, functionName, supplyPersonID, supplyPersonName, supplyRecord,
                effectiveFlag, out errMsg);
        }
        public bool SelectExitsFun(string workID, string functionID, string supplyID, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.SelectExitsFun(workID, functionID, supplyID, out errMsg, out dataXml);
        }
        public bool GetFunction(out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetFunction(out errMsg, out dataXml);
        }
        public bool GetZrPerson(out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetZrPerson(out errMsg, out dataXml);
        }
        public bool GetWorkTime(string userID,DateTime startTime,DateTime endTime, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkTime(userID,startTime,endTime,out errMsg, out dataXml);
        }
        public bool GetWork(string WorkID, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWork(WorkID, out errMsg, out dataXml);
        }
        public bool UpdateWorkOverFlag(string workID, out string errMsg)
        {
            return WorkSupplyDal.UpdateWorkOverFlag(workID, out errMsg);
        }
        public bool GetWorkDetailView(string WorkID, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkDetailView(WorkID, out errMsg, out dataXml);
        }
        public bool AddProject(string projectName,string projectContent,string explain,string person,string auditFlag, out string errMsg)
        {
            return WorkSupplyDal.AddProject(projectName, projectContent, explain, person, auditFlag, out errMsg);
        }
        public bool GetWorkDetailViewPerson(string person, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkDetailViewPerson(person, out errMsg, out dataXml);
        }
        public bool GetProject(string person, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetProject(person, out errMsg, out dataXml);
        }
        /// <summary>
        /// Takes workID as a string and funID as an int; UpdateWorkWeiTuo uses the same pair.
        /// </summary>
        public bool DeleteWorkDetail(string workID,int funID, out string errMsg)
        {
            return WorkSupplyDal.DeleteWorkDetail(workID,funID, out errMsg);
        }
        /// <summary>
        /// Carries the detail rows as one XML string, workDetailXml, together with the other work
        /// fields, and the DAO receives all of them in a single call.
        /// </summary>
        public bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID,
            bool startFlag, bool auditFlag, string remark, string workDetailXml, out string errMsg)
        {
            return WorkSupplyDal.UpdateWorkDetail(workID, startTime, endTime, publicPersonID,
                startFlag, auditFlag, remark, workDetailXml, out errMsg);
        }
        public bool GetProjectID(int id, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetProjectID(id, out errMsg, out dataXml);
        }
        public bool GetWorkSupplyID(string supplyID, out string errMsg, out string dataXml)
        {
            return WorkSupplyDal.GetWorkSupplyID(supplyID, out errMsg, out dataXml);
        }
        public bool UpdateWorkWeiTuo(string workID, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg)
        {
            return WorkSupplyDal.UpdateWorkWeiTuo(workID, funID, supplyPersonID, supplyPerson, messageMemo, out errMsg);
        }
        public bool UpdateWorkPerson(string workID, string person, out string errMsg)
        {
            return WorkSupplyDal.UpdateWorkPerson(workID, person, out errMsg);
        }

        /// <summary>
        /// StartWorkSupply and UpdateWorkSupplyFlag take the same workID and userID pair, and
        /// return only the Boolean and errMsg.
        /// </summary>
        public bool StartWorkSupply(string workID, string userID, out string errMsg)
        {
            return WorkSupplyDal.StartWorkSupply(workID, userID, out errMsg);
        }
        public bool UpdateWorkSupplyFlag(string workID, string userID, out string errMsg)
        {
            return WorkSupplyDal.UpdateWorkSupplyFlag(workID, userID, out errMsg);
        }
    }
}
