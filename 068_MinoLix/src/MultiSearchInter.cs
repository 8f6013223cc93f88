
/*
 * Thin wrapper over the multi-condition query configuration service, obtained through
 * GetIMulQueryFieldConfigService from AccessROServer. Each method passes its arguments straight
 * through and returns the service's success flag and error message. SaveSearchFieldList passes
 * FuncCode before strUserCode in the Update call.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using RemObjects.SDK;
using System.Data.Common;
using MinoLix.Util.DS;


/// <summary>
/// 多条件查询配置生成模块PO替换原有数据库
/// </summary>
public class MultiSearchInter : AccessROServer
{
    public MultiSearchInter()
    {
    }

    public bool SaveSearchFieldList(string strDataXml, string strUserCode, int FuncCode, out string ErrMsg)
    {
        return GetIMulQueryFieldConfigService().Update(strDataXml, FuncCode, strUserCode, out ErrMsg);
    }
    public bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg)
    {
        return GetIMulQueryFieldConfigService().GetSchema(TableOrViewName, out DataXml, out ErrMsg);
    }

    public bool GetWebEM_MoreSearchConfig(int GNID, string UserID, out string DataXml, out string ErrMsg)
    {
        return GetIMulQueryFieldConfigService().GetConfig(GNID, UserID, out DataXml, out ErrMsg);
    }

}
