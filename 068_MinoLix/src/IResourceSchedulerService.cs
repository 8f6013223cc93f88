/*
 * WCF contract that returns scheduler Appointment objects for a GNID, a search GUID and a date
 * range passed as strings.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Normeza.Controls.Scheduler;

/// <summary>
/// 资源调度WCF服务接口
/// </summary>
[ServiceContract]
public interface IResourceSchedulerService
{
    [OperationContract]
    List<Appointment> GetResourceApmt(int gnid, string searchGuid, string startDate, string endDate);
}
