/*
 * Thin business layer over WFStateDAL: both methods pass their arguments straight to it and return
 * its results unchanged.
 */
using System.Web;
using System.Data;

public class WFStateBLL
{
    private WFStateDAL _dal;

    public WFStateBLL()
    {
        // Each instance creates and keeps its own WFStateDAL.
        _dal = new WFStateDAL();
    }

    public DataSet GetWorkFlowStepData(string wfcode, int wfStepCode)
    {
        return _dal.GetWorkFlowStepData(wfcode, wfStepCode);
    }

    public int JudgeInWorkFlow(string sourceID)
    {
        return _dal.JudgeInWorkFlow(sourceID);
    }
}
