/*
 * Runs batch share, unshare, unaudit and hand-over operations on business records by calling the
 * batch-operation service obtained from an AccessROServer. Callers set FunCode, call
 * set_tab_Source to look up the module's data table name and function class in the
 * application-wide module cache, and assign Data before the row-based calls. Each operation
 * returns true only when the remote call reports success, turns any exception into false, and
 * leaves the service's message in errMsg.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.EMData;

using NLog;
using EMDataCache;

public class BatchOperator
{
    #region 问题：批量操作
    /// <summary>
    /// 赋值缓存
    /// </summary>
    EMClientDataCache ClientDataCache;
    /// <summary>
    /// 数据表
    /// </summary>
    DataSet data;
    /// <summary>
    /// 模块代码
    /// </summary>
    private string funCode;
    /// <summary>
    /// 数据表名ID
    /// </summary>
    private string tableName;
    /// <summary>
    /// Function class of the module, read from SysModuleList by set_tab_Source; of the operations
    /// here, only Share sends it to the service.
    /// </summary>
    private string sourceType;
    /// <summary>
    /// 服务端对象
    /// </summary>
    AccessROServer link;
    /// <summary>
    /// 可能无法操作的数据
    /// </summary>
    public string errMsg;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="Application"></param>
    public BatchOperator(HttpApplicationState Application)
    {
        ClientDataCache = new EMClientDataCache();
        // set_tab_Source reads SysModuleList through this cache, so the application container has
        // to be attached here first.
        ClientDataCache.DataCacheContainer = Application;
        link = new AccessROServer();        
    }
    /// <summary>
    /// 设置数据配置源
    /// </summary>
    public void set_tab_Source()
    {
        // With no FunCode set, tableName and sourceType keep their previous values (null on a new
        // instance), and the operations send those to the service.
        if (funCode != null)
        {
            // FunCode must hold an integer string; Convert.ToInt32 throws FormatException for text
            // such as "abc".
            SysModuleList mo = ClientDataCache.SysModuleList.FindFirst("FunctionID", Convert.ToInt32(funCode));
            tableName = mo.DataTableName;
            sourceType = mo.FunctionClass;
        }
    }
    public DataSet Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
        }
    }
    public string FunCode
    {
        get
        {
            return funCode;
        }
        set
        {
            funCode = value;
        }
    }

    /// <summary>
    /// 批量共享问题
    /// </summary>
    /// <param name="GUID"></param>
    /// <param name="primaryKey"></param>
    /// <param name="sharePeopleID"></param>
    /// <returns></returns>
    public bool Share(string GUID, string primaryKey, string sharePeopleID)
    {
        bool result = false;

        try
        {
            StringBuilder stbWhere = new StringBuilder();
            StringBuilder sharePeopleIDs = new StringBuilder();
            // Both lists follow the row order of the first table, so the nth key pairs with the
            // nth 责任人 value; rows (5, A) and (9, B) give "5,9" and "A,B".
            foreach (DataRow row in data.Tables[0].Rows)
            {
                stbWhere.Append(row[primaryKey].ToString() + ",");
                sharePeopleIDs.Append(row["责任人"].ToString() + ",");
            }
            // Drops the trailing comma; with no rows the length is 0, Remove throws, and the catch
            // turns that into false.
            stbWhere = stbWhere.Remove(stbWhere.Length - 1, 1);
            sharePeopleIDs = sharePeopleIDs.Remove(sharePeopleIDs.Length - 1, 1);
            if (link.GetBatchOperateSer().UpdateShareData(GUID, Convert.ToInt32(FunCode), sourceType, sharePeopleID,sharePeopleIDs.ToString(), tableName, stbWhere.ToString(), out errMsg))
            {
                result = true;
            }
        }
        catch
        {
            result = false;
        }

        return result;
    }
    /// <summary>
    /// 取消单个共享
    /// </summary>
    /// <param name="GUID"></param>
    /// <param name="primaryKey"></param>
    /// <param name="operatePepoleID"></param>
    /// <returns></returns>
    public bool DeleteSinglePepoleShare(string GUID, string primaryKey, string operatePepoleID)
    {
        bool result = false;

        try
        {
            StringBuilder stbWhere = new StringBuilder();
            // An empty table makes the comma trim below throw, so the method returns false.
            foreach (DataRow row in data.Tables[0].Rows)
            {
                stbWhere.Append(row[primaryKey].ToString() + ",");
            }
            stbWhere = stbWhere.Remove(stbWhere.Length - 1, 1);
            if (link.GetBatchOperateSer().DeleteShareData(GUID, Convert.ToInt32(FunCode), tableName, operatePepoleID, out errMsg))
            {
                result = true;
            }
        }
        catch
        {
            result = false;
        }

        return result;
    }
    /// <summary>
    /// 反审核
    /// </summary>
    public bool ReverseRuditing(string GUID)
    {
        bool result = false;
        try
        {
            // Needs only the GUID and the tableName from set_tab_Source; Data is not read here,
            // nor in Remove.
            if (link.GetBatchOperateSer().UnAuditing(GUID, tableName, out errMsg))
            {
                result = true;
            }
        }
        catch
        {
            result = false;
        }

        return result;
    }
    /// <summary>
    /// 移交
    /// </summary>
    /// <param name="GUID"></param>
    /// <param name="principalID"></param>
    /// <returns></returns>
    public bool Remove(string GUID, string principalID)
    {
        bool result = false;

        try
        {
            if (link.GetBatchOperateSer().HandOver(GUID, tableName, principalID, out errMsg))
            {
                result = true;
            }
        }
        catch
        {
            result = false;
        }

        return result;
    }


    #endregion 结束问题：批量操作
}
