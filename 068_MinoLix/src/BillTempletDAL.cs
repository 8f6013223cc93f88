/*
 * Reads and writes bill templates and the form, grid and module configuration they are built from.
 * Each method builds its SQL with SqlUtil and runs it through DaoService with named parameters.
 * Every method clears ParamList before adding its own parameters, so a query carries only what
 * that method supplies. The queries decide visibility: a template is returned when its 公开标志 is
 * true or its 录入人 equals the writer passed in. Save and edit read the template fields from
 * XmlDocument nodes and store the template XML, plus optional detail-table XML, as strings in
 * EMBillTemplate.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.DA;
using System.Data;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.EMData;
public class BillTempletDAL : DAOBase
{
    public BillTempletDAL()
	{ 
	
    }
    public DataSet GetBillTempletData(string TableName)
    {
        string strsql = "";
        // Selects every column and row of the named table. The name goes into the SQL text, not
        // into ParamList, which is left empty.
        strsql = SqlUtil.GetSelSql("*", TableName);
        ParamList.Clear();
        return DaoService.GetDBDataSet(strsql, ParamList);
    }
    public DataSet GetControlType(string TableName)
    {
        string strsql = "";
        // Filters FormInputUIControlView on its EMGNID column, and the TableName argument is the
        // value compared with that column.
        strsql = SqlUtil.GetSelSql("*", "FormInputUIControlView", "EMGNID=@EMTableName");
        ParamList.Clear();
        ParamList.Add("@EMTableName", TableName);
        return DaoService.GetDBDataSet(strsql, ParamList);

    }
    public DataSet EMComboItem(string EMGNID)
    {
        string strsql = "";
        strsql = SqlUtil.GetSelSql("*", "EMComboItem", "EMGNID=@EMGNID");
        ParamList.Clear();
        ParamList.Add("@EMGNID", EMGNID);
        return DaoService.GetDBDataSet(strsql, ParamList);
    }
    /// <summary>
    /// 从表控件类型
    /// </summary>
    /// <param name="TableName"></param>
    /// <returns></returns>
    public DataSet GetDetailControlType(string TableName)
    {
        string strsql = "";
        // Filters only on EMTableName, so rows for this table under every EMGNID come back. The
        // overload below narrows the match by EMGNID as well.
        strsql = SqlUtil.GetSelSql("*", "FormDetailGridUIControlView", "EMTableName=@EMTableName");
        ParamList.Clear();
        ParamList.Add("@EMTableName", TableName);
        return DaoService.GetDBDataSet(strsql, ParamList);
    }

    /// <summary>
    /// 添加模板时，从表控件类型 应该使用该方法
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="tableName"></param>
    /// <returns></returns>
    public DataSet GetDetailControlType(int gnid, string tableName)
    {
        string strsql = "";
        // Both conditions must hold. For example, gnid 5 with table X returns only X's detail-grid
        // controls configured under 5.
        strsql = SqlUtil.GetSelSql("*", "FormDetailGridUIControlView", "EMGNID=@EMGNID AND EMTableName=@TableName");
        ParamList.Clear();
        ParamList.Add("@EMGNID", gnid);
        ParamList.Add("@TableName", tableName);
        return DaoService.GetDBDataSet(strsql, ParamList);
    }

    public DataTable GetBillTempletInfo(string Writer)
    {
        // A row matches when either condition holds: every public template, plus the writer's own
        // templates whether public or not.
        string sql = SqlUtil.GetSelSql("*", "EMBillTemplateView", "公开标志=@公开标志 or 录入人=@录入人");
        ParamList.Clear();
        ParamList.Add("@录入人", Writer);
        ParamList.Add("@公开标志", true);
        return DaoService.GetDBDataSet(sql, ParamList).Tables[0];
    }

    public DataTable GetBillTempletInfoByFnum(string Writer, string FunNum)
    {
        // An empty function number or the 所有模板 option is replaced by 合同表, so FunNum "" returns the
        // same rows as FunNum "合同表".
        if (FunNum == "所有模板" || FunNum == "")
        {
            FunNum = "合同表";
        }
        // The parentheses keep the visibility OR inside the function-number AND. Without them, a
        // public template of any function would match.
        string sql = SqlUtil.GetSelSql("*", "EMBillTemplateView", "(公开标志=@公开标志 or 录入人=@录入人) and 功能编号=@功能编号");
        ParamList.Clear();
        ParamList.Add("@录入人", Writer);
        ParamList.Add("@公开标志", true);
        ParamList.Add("@功能编号", FunNum);
        return DaoService.GetDBDataSet(sql, ParamList).Tables[0];
    }

    public DataSet GetBillByID(string GUID)
    {
        // Reads the EMBillTemplate table rather than the view, keyed by 模版编号.
        string sql = SqlUtil.GetSelSql("*", "EMBillTemplate", "模版编号=@模版编号");
        ParamList.Clear();
        ParamList.Add("@模版编号", GUID);
        return DaoService.GetDBDataSet(sql, ParamList);

    }


    public DataTable GetChildBillByID(string GUID, string Writer)
    {
        // Returns the visible templates whose 上级模板编号 is the given id, using the same public-or-own
        // rule as GetBillTempletInfo.
        string sql = SqlUtil.GetSelSql("*", "EMBillTemplateView", "(公开标志=@公开标志 or 录入人=@录入人) and 上级模板编号=@上级模板编号");
        ParamList.Clear();
        ParamList.Add("@录入人", Writer);
        ParamList.Add("@公开标志", true);
        ParamList.Add("@上级模板编号", GUID);
        return DaoService.GetDBDataSet(sql, ParamList).Tables[0];

    }
    public string SaveBillTemplet(XmlDocument TDoc, XmlDocument ChildTDoc)
    {
        string Result = "保存成功！";
        try
        {
            string strsql = SqlUtil.GetInsertsql("EMBillTemplate", "模版编号,模板名称,模板使用标题,功能编号,模板描述,录入人,公开标志,上级模板编号,从表描述",
                                                              "@模版编号,@模板名称,@模板使用标题,@功能编号,@模板描述,@录入人,@公开标志,@上级模板编号,@从表描述");
            ParamList.Clear();
            bool blPublic = false;

            //添加从表信息 如果存在，就取到该XML，若不存在就空白
            string childTextContent = string.Empty;
            if (ChildTDoc != null)
            {
                // When a detail document is given, its NewDataSet element is stored as XML in
                // 从表描述. Otherwise that column receives an empty string.
                childTextContent = XmlOperator.GetOuterXml(ChildTDoc, "NewDataSet");
            }
            // Only the exact text "true" sets the public flag; "True" or "1" leave it false.
            if (XmlOperator.GetInnerText(TDoc, "单据公开标志") == "true")
            {
                blPublic = true;
            }

            // A new GUID is generated on each save, so any 模版编号 node in TDoc is not used and every
            // call inserts a new row.
            ParamList.Add("@模版编号", Guid.NewGuid().ToString());
            ParamList.Add("@模板名称", XmlOperator.GetInnerText(TDoc, "模板名称"));
            ParamList.Add("@模板使用标题", XmlOperator.GetInnerText(TDoc, "模板使用标题"));
            ParamList.Add("@功能编号", XmlOperator.GetInnerText(TDoc, "单据功能编号"));
            // The whole BillTemplet element, including its own tag, is stored as the template
            // description.
            ParamList.Add("@模板描述", XmlOperator.GetOuterXml(TDoc, "BillTemplet"));
            ParamList.Add("@从表描述", childTextContent);

            ParamList.Add("@录入人", XmlOperator.GetInnerText(TDoc, "单据录入人"));
            ParamList.Add("@公开标志", blPublic);
            ParamList.Add("@上级模板编号", XmlOperator.GetInnerText(TDoc, "上级模板编号"));
            // The success text is returned only when this call completes. Any exception raised in
            // the try block reaches the caller.
            DaoService.ExecuteNonQuery(CommandType.Text, strsql, ParamList);
        }
        catch (Exception exp)
        {
            Result = "保存失败！";
            throw exp;
        }
        return Result;
    }
    public bool EditBillTemplet(XmlDocument TDoc, XmlDocument ChildTDoc)
    {
        bool Result = true;
        try
        {

            string strsql = SqlUtil.GetUpdatesql("EMBillTemplate", "模板名称=@模板名称,模板使用标题=@模板使用标题,模板描述=@模板描述,功能编号=@功能编号,录入人=@录入人,公开标志=@公开标志,上级模板编号=@上级模板编号,从表描述=@从表描述", "模版编号=@模版编号");
            ParamList.Clear();
            bool blPublic = false;

            //添加从表信息 如果存在，就取到该XML，若不存在就空白
            string childTextContent = string.Empty;
            if (ChildTDoc != null)
            {
                childTextContent = XmlOperator.GetOuterXml(ChildTDoc, "NewDataSet");
            }


            if (XmlOperator.GetInnerText(TDoc, "单据公开标志") == "true")
            {
                blPublic = true;
            }

            // Unlike save, the key comes from the document's 模版编号 node, and the update touches
            // only that row. A key that matches no row updates nothing.
            ParamList.Add("@模版编号", XmlOperator.GetInnerText(TDoc, "模版编号"));
            ParamList.Add("@模板名称", XmlOperator.GetInnerText(TDoc, "模板名称"));
            ParamList.Add("@模板使用标题", XmlOperator.GetInnerText(TDoc, "模板使用标题"));
            ParamList.Add("@功能编号", XmlOperator.GetInnerText(TDoc, "单据功能编号"));
            // Here the description is rebuilt from the inner content of BillTemplet. Children A
            // and B of BillTemplet are stored inside a Table element under NewDataSet, whereas
            // save stores the BillTemplet element itself.
            ParamList.Add("@模板描述", "<NewDataSet><Table>" + XmlOperator.GetInnerXml(TDoc, "BillTemplet") + "</Table>"
                    + "</NewDataSet>");
            ParamList.Add("@录入人", XmlOperator.GetInnerText(TDoc, "单据录入人"));
            ParamList.Add("@公开标志", blPublic);
            ParamList.Add("@上级模板编号", XmlOperator.GetInnerText(TDoc, "上级模板编号"));
            ParamList.Add("@从表描述", childTextContent);
            DaoService.ExecuteNonQuery(CommandType.Text, strsql, ParamList);
        }
        catch (Exception exp)
        {
            Result = false;
            throw exp;
        }
        // true is returned only after the update call completes; failures surface as exceptions,
        // not as false.
        return Result;
    }

    public bool DelBillTemplet(string TGuid)
    {
        bool Result = true;
        try
        {
            // Deletes by 模版编号 only. Templates that point to this one through 上级模板编号 are not
            // touched by this statement.
            string strsql = SqlUtil.GetDelsql("EMBillTemplate", "模版编号=@模版编号");
            ParamList.Clear();
            ParamList.Add("@模版编号", TGuid);
            DaoService.ExecuteNonQuery(CommandType.Text, strsql, ParamList);
        }
        catch (Exception exp)
        {
            Result = false;
            throw exp;
        }
        return Result;
    }

    public DataSet GetSysModuleListInfo()
    {
        // Lists only modules whose 执行模式 is 录入数据, returning the five named columns.
        string strsql = SqlUtil.GetSelSql("功能编号,功能名称,数据表名称,功能类别,菜单名称", "SysModuleList", "执行模式=@执行模式", "功能编号,菜单名称,菜单项位置");
        ParamList.Clear();
        ParamList.Add("@执行模式", "录入数据");
        return DaoService.GetDBDataSet(strsql, ParamList);
    }

    /// <summary>
    /// 根据表名判断该表是否有从表数据
    /// 存在—返回true
    /// 不存在—返回false
    /// </summary>
    /// <param name="FunName">表名</param>
    /// <returns></returns>
    public bool GetIfHasDetailTable(string FunName)
    {
        bool returnValue = false;
        string strsql = SqlUtil.GetSelSql("录入模式", "SysModuleList", "数据表名称=@数据表名称");
        ParamList.Clear();
        ParamList.Add("@数据表名称", FunName);
        DataSet ds = DaoService.GetDBDataSet(strsql, ParamList);
        // Only the first matching row is checked. The result is true when that row exists and its
        // 录入模式 equals 主从模式, and false when there are no rows or the mode is anything else.
        if (!DataSetUtil.IsNullOrEmpty(ds)
            && !DataSetUtil.IsEmptyRows(ds)
            && ds.Tables[0].Rows[0]["录入模式"].ToString() == "主从模式")
        {
            returnValue = true;
        }
        return returnValue;
    }


    /// <summary>
    /// 根据ID查询表名
    /// </summary>
    /// <param name="EMDictID"></param>
    /// <returns></returns>
    public DataSet GteSelectTableName(int EMDictID)
    {
        // Returns the SysBaseDataDict rows whose ID equals EMDictID.
        string strsql = SqlUtil.GetSelSql("*", "SysBaseDataDict", "ID=@ID");
        ParamList.Clear();
        ParamList.Add("@ID", EMDictID);
        DataSet ds = new DataSet();
        ds = DaoService.GetDBDataSet(strsql, ParamList);
        return ds;
    }

    public DataSet GetTableKeyWord(string TableName)
    {
        // Matches detail-table configuration by DetailTableName, while GetChlidTableControl reads
        // the same table by MasterTableGNID.
        string strsql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "DetailTableName=@DetailTableName");
        ParamList.Clear();
        ParamList.Add("@DetailTableName", TableName);
        DataSet ds = new DataSet();
        ds = DaoService.GetDBDataSet(strsql, ParamList);
        return ds;
    }

    /// <summary>
    /// 获得从表配置详细信息 根据父表gnid
    /// </summary>
    /// <param name="GNID">父表GNID</param>
    /// <returns></returns>
    public DataSet GetChlidTableControl(int GNID)
    {
        string strsql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@MasterTableGNID");
        ParamList.Clear();
        ParamList.Add("@MasterTableGNID", GNID);
        return DaoService.GetDBDataSet(strsql, ParamList);
    }

    /// <summary>
    /// 根据GNID 查找主表数据表名称
    /// </summary>
    /// <param name="GNID"></param>
    /// <returns></returns>
    public string GetDataTableNameByGNID(int GNID)
    {
        string strsql = SqlUtil.GetSelSql("数据表名称", "SysModuleList", "功能编号=@功能编号");

        ParamList.Clear();
        ParamList.Add("@功能编号", GNID);

        // Takes the 数据表名称 of the first matching row. When no module has this 功能编号, Rows[0] throws
        // instead of returning an empty name.
        return DaoService.GetDBDataSet(strsql, ParamList).Tables[0].Rows[0]["数据表名称"].ToString();
    }
}
