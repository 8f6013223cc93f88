using MinoLix.Remoting.Server;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using MinoLix.Common.MyString;
using MinoLix.DataBaseClient;
using MinoLix.NdServer.BaseBusiness.Common;
using RemObjects.SDK.SimpleAuth;
using RemObjects.SDK;
using MinoLix.EntityBase.EntityServer.BaseBusiness;
using MinoLix.NdServer.Module.BaseBusiness.BindModule;
using MinoLix.EntityBase.DataServer.DataAccess;
using MinoLix.EntityBase.DataServer.DataAccess.Delegate;
using MinoLix.EntityBase.RemoteDataOperator;
using MinoLix.DataBase.Delegate;
using MinoLix.DataBaseClient.Delegate;
using Yenisei;
using System.Data.Common;
using MinoLix.AccessRO.NetServer.BaseBussiness;
using MinoLix.NdServer.Wform.BaseBusiness.BaseDataInfoDealing;
using MinoLix.NdServer.Wform.BaseBusiness.BusWorkFlow;
using MinoLix.Util.DS;
using MinoLix.NdServer.BaseBusiness.Basic.PersonalInfoManager;
using EM.AccessRO.NetServer.BusiCommon.MultiSearchBuilder.QueryView.Interfaces;
using MinoLix.AccessRO.NetServer.BusiCommon.MultiSearchBuilder.QueryView;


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
