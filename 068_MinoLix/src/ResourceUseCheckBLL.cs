/*
 * Fetches the resource-use configuration and the resource rows that are already taken. It creates
 * a new ResourceUseCheckDAO for each call and returns its DataSet unchanged.
 */
using MinoLix.ResourceUtil;
using System.Data;
using MinoLix.LoginLogic;
using MinoLix.Util.DS;
using NLog;

public class ResourceUseCheckBLL
{
    //定义获取场景配置信息
    public DataSet GetResourceConfigDataSet(int funId) 
    {
        // A fresh DAO is made per call, so this class holds no state between calls.
        return (new ResourceUseCheckDAO()).GetResourceConfigDataSet(funId);
    }
    //获取动态场景配置信息
    public DataSet GetDVResourceConfigDataSet(int funId) 
    {
        return (new ResourceUseCheckDAO()).GetDVResourceConfigDataSet(funId);
    }
    //根据ResourceId取得已被占用资源配置名称信息‘
    public DataSet GetReSourceCheckedConfigByReSourceId(int SchemaID) 
    {
        // The parameter is a schema id, even though the method name speaks of a resource id.
        return new ResourceUseCheckDAO().GetReSourceCheckedConfigByReSourceId(SchemaID);
    }
    //根据applyId在模块中查找已占用资源
    public DataSet GetResourceData(string tabName,string resourceFieldName,string resourceCode) 
    {
        return new ResourceUseCheckDAO().GetResourceData(tabName,resourceFieldName,resourceCode);
    }
    //根据applyId在模块中查找已占用资源 增加时间比较
    public DataSet GetResourceDataByDate(string tabName, string resourceFieldName, string resourceCode, string begindateFieldName, string begindateValue, string enddateFieldName, string enddateValue)
    {
        // The dates are passed as field names and value strings, to the seven-argument
        // GetResourceData overload.
        return new ResourceUseCheckDAO().GetResourceData(tabName, resourceFieldName, resourceCode, begindateFieldName, begindateValue, enddateFieldName, enddateValue);
    }
}
