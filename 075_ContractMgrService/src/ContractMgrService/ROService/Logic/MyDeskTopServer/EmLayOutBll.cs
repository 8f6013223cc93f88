/*
 * Declares a public class with no members, so it keeps no state and performs no work.
 */
using ContractMgrService.ROService.Common;
using MinoLix.DA;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.Logic.MyDeskTopServer
{
    public class EmLayOutBll
    {

    }
}
