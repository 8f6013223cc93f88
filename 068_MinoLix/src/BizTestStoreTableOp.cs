/*
 * Subclass of VelriLio whose only addition is a constructor that stores the given application key.
 */
using System.Data.SqlClient;


using MinoLix.BeldeVex;

/// <summary>
/// 临时存储数据的Access
/// </summary>
public class BizTestStoreTableOp : VelriLio
{
    public BizTestStoreTableOp(string applicationKey)
    {
        this.ApplicationKey = applicationKey;
    }
}
