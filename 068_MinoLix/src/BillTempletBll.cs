/*
 * Forwards every call unchanged to one BillTempletDAL created in the constructor and returns that
 * result as is. No method here checks arguments, catches errors or reshapes data. The meaning of
 * each return value is set entirely by the data layer: the string from saving, the bools from
 * clearing, editing and the detail-table check, and the DataSets and DataTables.
 */
using System.Web;
using System.Data;
using System.Xml;

public class BillTempletBll
{
    /// <summary>
    /// Created once for each instance and shared by all methods, so one BillTempletBll uses the
    /// same data-access object for every call.
    /// </summary>
    private BillTempletDAL dal;
	public BillTempletBll()
	{
		dal = new BillTempletDAL();
	}

    //获取模板数据列表
    public DataSet GetBillTempletData(string TableName)
    {
        return dal.GetBillTempletData(TableName);
    }

    //获取控件类型
    public DataSet GetControlType(string TableName)
    {
        return dal.GetControlType(TableName);
    }

    //模板数据保存
    public string SaveBillTemplet(XmlDocument TDoc, XmlDocument ChildTDoc)
    {
        return dal.SaveBillTemplet(TDoc, ChildTDoc);
    }

    //清空模板数据
    public bool ClearTemplate(string TGuid)
    {
        // Clearing is done by deleting the template keyed by TGuid through DelBillTemplet.
        return dal.DelBillTemplet(TGuid);
    }

    //模板列表
    public DataTable GetBillTempletInfo(string Writer)
    {
        return dal.GetBillTempletInfo(Writer);
    }

    //根据ID获取要修改的信息
    public DataSet GetBillByID(string GUID)
    {
        return dal.GetBillByID(GUID);
    }

    //修改
    public bool EditBillTemplet(XmlDocument TDoc, XmlDocument ChildTDoc)
    {
        return dal.EditBillTemplet(TDoc, ChildTDoc);
    }

    //加载时根据菜单加载
    public DataTable GetBillTempletInfoByFnum(string Writer, string FunNum)
    {
        return dal.GetBillTempletInfoByFnum(Writer, FunNum);
    }



    //获取系统模块列表
    public DataSet GetSysModuleListInfo()
    {
        return dal.GetSysModuleListInfo();
    }

    //获取系统数据表列表
    public DataSet GteSelectTableName(int EMDictID)
    {
        return dal.GteSelectTableName(EMDictID);
    }

    //获取明细数据表
    public DataTable GetChildBillByID(string GUID, string Writer)
    {
        return dal.GetChildBillByID(GUID, Writer);
    }
    //获取某功能节点下的明细表
    public DataSet GetChlidTableControl(int GNID)
    {
        return dal.GetChlidTableControl(GNID);
    }


    //获取数据表的控件
    public DataSet GetDetailControlType(string TableName)
    {
        return dal.GetDetailControlType(TableName);
    }
    //读取某功能下的明细表
    public DataSet GetDetailControlType(int gnid, string tableName)
    {
        // This overload passes gnid together with the table name to the two-argument data-layer
        // method. The one-argument overload above sends only the table name.
        return dal.GetDetailControlType(gnid,tableName);
    }

    //获取控件ID
    public DataSet GetTableKeyWord(string TableName)
    {
        return dal.GetTableKeyWord(TableName);
    }

    //根据功能号查询表名
    public string GetDataTableNameByGNID(int GNID)
    {
        return dal.GetDataTableNameByGNID(GNID);
    }

    //读取某个功能下是否有存在存在明细表
    public bool GetIfHasDetailTable(string FunName)
    {
        return dal.GetIfHasDetailTable(FunName);
    }

    public DataSet EMComboItem(string EMGNID)
    {
        return dal.EMComboItem(EMGNID);
    }
}
