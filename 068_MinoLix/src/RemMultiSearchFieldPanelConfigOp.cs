/*
 * Wraps a MultiSearchInter instance, which is created in the constructor and used by every method.
 * Each method turns its Boolean-plus-errMsg result into an exception, and where XML comes back it
 * converts it with OperateDataSet.ToDataSet.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MinoLix.OperateDataSet;

/// <summary>
/// RemMultiSearchFieldPanelConfigOp 的摘要说明
/// </summary>
public class RemMultiSearchFieldPanelConfigOp
{
    private MultiSearchInter RMSFPCM;

    public RemMultiSearchFieldPanelConfigOp()
	{
        RMSFPCM = new MultiSearchInter();
	}
    /// <summary>
    /// 保存用户将要显示的字段列表信息（更新）
    /// </summary>
    internal void SaveSearchFieldList(string strDataXml, string strUserCode, int FuncCode)
    {
        string errMsg = "";
        bool f1 = RMSFPCM.SaveSearchFieldList(strDataXml, strUserCode, FuncCode, out  errMsg);
        // The method throws only when the call fails and also returns error text. A failure with
        // an empty errMsg returns silently.
        if (f1 == false && !string.IsNullOrEmpty(errMsg))
        {
            throw new Exception(errMsg);
        }
    }


    /// <summary>
    /// 为 动态的查询语句 返回 该表 的表结构
    /// </summary>
    public DataSet GetTableSchema(string TableOrViewName)
    {
        string errMsg = "";
        string DataXml = "";
        DataSet ds = null;
        bool f1 = RMSFPCM.GetTableSchema(TableOrViewName, out DataXml, out errMsg);
        // Unlike SaveSearchFieldList, any failure throws here, even one with an empty message. The
        // XML is converted only after a successful call.
        if (f1 == false)
        {
            throw new Exception(errMsg);
        }
        ds = OperateDataSet.ToDataSet(DataXml);
        return ds;
    }


    /// <summary>
    /// 读取收缩面板高级查询列选项配置
    /// </summary>
    public DataSet GetWebEM_MoreSearchConfig(int GNID, string UserID)
    {
        string errMsg = "";
        string DataXml = "";
        DataSet ds = null;
        // GNID comes before UserID in this call.
        bool f1 = RMSFPCM.GetWebEM_MoreSearchConfig(GNID, UserID, out DataXml, out errMsg);
        if (f1 == false)
        {
            throw new Exception(errMsg);
        }
        ds = OperateDataSet.ToDataSet(DataXml);
        return ds;
    }
}
