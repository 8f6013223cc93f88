using System.Data.SqlClient;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;

using MinoLix.Util.Str;

namespace MinoLix.DA.ROService.CiteDataServer
{
}
