/*
 * Remotable enum naming the add, modify or delete database operation.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService
{
    [RemotableAttribute]
    public enum EMDependDataBaseOperType
    {
        otAdd, //增加操作
        otModify,//修改
        otDel //删除
    }
}
