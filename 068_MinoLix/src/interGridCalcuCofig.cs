/*
 * Wraps the free-grid calculation config service inherited from AccessROServer. Each method gets
 * the service through GetISysFreeGridConfigService and forwards its arguments unchanged. It
 * returns the service's success flag, with the error text in ErrMsg and any data as an XML string.
 */
using System.Collections; using System.Xml;
using MinoLix.OperateDataSet;

using MinoLix.EMData;

using MinoLix.DataBaseClient;



public class interGridCalcuCofig:AccessROServer
{
	public interGridCalcuCofig() : base()
	{
        
	}

    ///<summary>
    /// 删除计算配置
    ///</summary>
    public bool DeleteSysFreeGridConfig(int iFunCode, string userID, out string ErrMsg)
    {
        // The service receives both iFunCode and userID, so the deletion is scoped to one function
        // code and one user.
        return this.GetISysFreeGridConfigService().DeleteSysFreeGridConfig(iFunCode, userID, out ErrMsg);
    }

    ///<summary>
    /// 添加或修改计算配置
    ///</summary>
    public bool SaveSysFreeGridConfig(string ColumnName, string IsUse, int iFunCode, string UserId, out string ErrMsg)
    {
        // IsUse travels as a string, not a bool, and the function code and user ID scope the saved
        // column.
        return this.GetISysFreeGridConfigService().SaveSysFreeGridConfig(ColumnName, IsUse, iFunCode, UserId, out ErrMsg);
    }

    ///<summary>
    /// 得到表或视图结构
    ///</summary>
    public bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg)
    {
        return this.GetISysFreeGridConfigService().GetTableSchema(TableOrViewName, out DataXml, out ErrMsg);
    }

    ///<summary>
    /// 得到算法配置表数据
    ///</summary>
    public bool GetSysFreeGridConfig(int iFunCode, string sUserID, out string DataXml, out string ErrMsg)
    {
        return this.GetISysFreeGridConfigService().GetSysFreeGridConfig(iFunCode, sUserID, out DataXml, out ErrMsg);
    }

    /// <summary>
    /// Internal, so only code in the same assembly can change a field's count type through this
    /// wrapper.
    /// </summary>
    internal bool UpdateSysFreeGridConfig(string CountType, string FieldName, int FuncCode, string UserId, out string ErrMsg)
    {
        return this.GetISysFreeGridConfigService().UpdateSysFreeGridConfig(CountType,FieldName,FuncCode,UserId,out ErrMsg);
    }
}
