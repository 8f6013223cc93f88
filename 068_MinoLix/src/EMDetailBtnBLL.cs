/*
 * Fetches a function's detail-button configuration by passing the function id straight to
 * EMDetialBtnDAL.
 */
using System.Data;
using System.Web;
using System.Web.UI;
/// <summary>
/// 明细按钮业务逻辑
/// </summary>
public class EMDetailBtnBLL
{
    public EMDetailBtnBLL()
    {
    }
    /// <summary>
    /// 取得按钮信息
    /// </summary>
    public DataSet getDetailBtnConfig(int funId)
    {
        EMDetialBtnDAL dal = new EMDetialBtnDAL();
        return dal.getDetailBtnConfig(funId);
    }
}
