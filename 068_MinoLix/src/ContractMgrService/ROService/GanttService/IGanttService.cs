/*
 * Declares a RemObjects SDK service that, for one NodePlanID, returns three separate XML data
 * strings plus error text.
 */
using RemObjects.SDK.Server;
using System.Xml.Serialization;
namespace ContractMgrService.ROService.GanttService
{
    public interface IGanttService : RemObjects.SDK.IROService
    {
        bool GetGanttDS(string NodePlanID, out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg);
    }
}
