using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.BeldeVex;
using MinoLix.DataBaseClient;

/// <summary>
/// 业务补充资料明细操作类
/// </summary>
public class BusinessSupplyDetailOp : BusinessSupplyDetailTableOpBiz
{

    /// <summary>
    /// This only sets ApplicationKey. The store container and store type are already set by the
    /// base constructor.
    /// </summary>
    public BusinessSupplyDetailOp(string appKey)
    {
        this.ApplicationKey = appKey;
    }

    /// <summary>
    /// 新加入一个业务数据集
    /// </summary>
    /// <param name="SupplyDetailData">业务数据集：与新加入的补充资料明细一并保存</param>
    public void init(DataSet SupplyDetailData)
    {
        SaveDataToStore(SupplyDetailData);
    }

    /// <summary>
    /// 新增一条具体数据
    /// </summary>
    /// <param name="ds"></param>
    public void Add(DataSet ds)
    {
        SaveDataToStore(ds);
    }

    /// <summary>
    /// 修改提交需要的动作
    /// </summary>
    public void Edit()
    {
        // Reloads the stored data and saves it back through SaveDataToStore, which also makes that
        // data the operating set again.
        SaveDataToStore(GetSupplayDetailData());
    }

    /// <summary>
    /// 删除一行
    /// </summary>
    /// <param name="RowIdx"></param>
    public void DeleteSupplayDetail(int RowIdx)
    {
        this.DelSupplyDataByIdx(RowIdx);
    }

    /// <summary>
    /// 获取临时存储的数据
    /// </summary>
    /// <returns></returns>
    public DataSet GetSupplyDetailForStore()
    {
        return this.GetSupplayDetailData();
    }
}
