/*
 * Business-layer wrapper that builds the project plan Gantt data for one node plan by calling the
 * data-access layer. It returns three XML strings.
 */
namespace MinoLix.BL.Gantt
{
    using MinoLix.DA.Gantt;
    using System.Runtime.CompilerServices;
    
    internal class GanttBL
    {
        private ProjectPlanGanttDAO dao;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetGanttDS(string NodePlanID, out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg)
        {
            // A new DAO is created on every call and stored in the field, replacing any earlier
            // one.
            this.dao = new ProjectPlanGanttDAO();
            // The result mirrors the DAO's bool. All four out strings are passed through
            // unchanged.
            if (this.dao.GetGanttDS(NodePlanID, out pDataXml, out pdDataXml, out paDataXml, out ErrMsg))
            {
                return true;
            }
            return false;
        }
    }
}
