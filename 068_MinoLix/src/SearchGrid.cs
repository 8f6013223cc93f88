/*
 * Abstract grid base for advanced-search conditions that keeps rows in a DataSet and saves them
 * through the temp store. The constructor fixes the store type and container, so the store is
 * built once ApplicationKey is set. After that, each add, modify or delete saves the data set it
 * works on through the After hooks.
 */
using System;
using System.Data;
using MinoLix.BeldeVex;

public abstract class SearchGrid : VelriLio
{
    public string KeyFieldName;
    private string userid;
    private int _FuncCode;
    private string viewname;
    private Object containerobject;
    public SearchGrid()
    {
        // Default key column name, kept in a public field that callers can reassign.
        KeyFieldName = "编号";
        this.OpStroreContainer = DataStoreTypeManager.AdvancedSearchContainer;
        this.DataStoreType = DataStoreTypeManager.AdvancedSearchStoreType;
    }

    public abstract void InitilizeGrid();
    public abstract void AddRow(string RowXml);
    public abstract void EditRow(int RowIndex, string EditRowXml);
    public abstract void DeleteRow(int RowIndex);
    public abstract void DeleteRow(string GUID);
    public abstract string GetConditionXml();
    public abstract string GetSearchConditionXml();//用于保存搜索条件

    public string UserId
    {
        get { return userid; }
        set { userid = value; }
    }

    //方法编号
    public int FuncCode
    {
        get
        {
            return _FuncCode;
        }
        set
        {
            _FuncCode = value;
        }
    }

    //视图名字
    public string ViewName
    {
        get
        {
            return viewname;
        }
        set
        {
            viewname = value;
        }
    }

    //临时数据控制用的Key值
    public object ContainerObject
    {
        get
        {
            return containerobject;
        }
        set
        {
            containerobject = value;
        }
    }

    public void SaveTempDs()
    {
        string Mes;
        bool Result = TempDataStoreOp.Save(this.GetOperatorDS(), out Mes);
        if (!Result)
        {
            throw new Exception(Mes);
        }
    }

    public DataSet LoadTempDs()
    {
        DataSet PropertyDs = null;
        string Mes;
        PropertyDs = TempDataStoreOp.Load(out Mes);
        // Unlike SaveTempDs, failure here is judged by a non-empty message rather than a result
        // flag; a null data set with no message is returned as is.
        if (!string.IsNullOrEmpty(Mes))
        {
            throw new Exception(Mes);
        }
        return PropertyDs;
    }

    protected void DeleteRowForRowIndex(int RowIndex)
    {
        DataSet PropertyDs = LoadTempDs();
        // The loaded set becomes the data set being edited before Delete runs, so RowIndex refers
        // to the stored rows.
        this.InitalOperDS(PropertyDs);
        Delete(RowIndex);
        string Mes;
        // Delete has already saved once through AfterDelete, which ignores failure; this second
        // save throws if it fails.
        bool Result = TempDataStoreOp.Save(this.GetOperatorDS(), out Mes);
        if (!Result)
        {
            throw new Exception(Mes);
        }
    }

    /// <summary>
    /// 默认保存数据
    /// </summary>
    public override void AfterAdd()
    {
        string Mes;
        // The save result and message are thrown away, so a failed save does not stop Add; an
        // error surfaces only through SaveTempDs.
        TempDataStoreOp.Save(this.GetOperatorDS(), out Mes);
    }

    /// <summary>
    /// 默认保存数据
    /// </summary>
    public override void AfterModify()
    {
        string Mes;
        TempDataStoreOp.Save(this.GetOperatorDS(), out Mes);
    }

    /// <summary>
    /// 默认保存数据
    /// </summary>
    public override void AfterDelete()
    {
        string Mes;
        TempDataStoreOp.Save(this.GetOperatorDS(), out Mes);
    }
}
