/*
 * Builds a paged report DataSet. It loads one page of master rows for a search GUID and loads the
 * related detail data for each configured relation. From the detail rows that match each master
 * row, it writes an aggregate, numbered columns or a multi-line text summary into extra master
 * columns. Transform calls PrepareData first, which fills Master, MappingField and Relatives and
 * then adds the result columns. Relations, SchemaID and AuthorityControl must be set before
 * Transform runs, and GetRelativeData reads the Relatives that PrepareData loaded.
 */
using MinoLix.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml.Linq;
using MinoLix.Util;
using MinoLix.Util.Xml;
using System.Xml.XPath;
using ContractMgrService.BrasaVel;
using System.Data.Odbc;
public class EMDSTransformation
{
    /// <summary>
    /// One page of master rows loaded by PrepareData; Transform adds result columns and values to
    /// its first table and returns this same DataSet.
    /// </summary>
    private DataSet Master = null;
    /// <summary>
    /// Detail DataSets keyed by related function ID, loaded once per ID even when several relations
    /// share that ID.
    /// </summary>
    private Dictionary<int, DataSet> Relatives = null;
    /// <summary>
    /// Per related function ID, a "masterField-detailField" string that is split on '-' to join
    /// master rows to detail rows.
    /// </summary>
    private Dictionary<int, string> MappingField = null;
    private DSTransformationDAO dao = null;
    private string MasterKeyField = "";
    /// <summary>
    /// Master column names taken before addColumns runs, so result columns added later are never in
    /// the removal list.
    /// </summary>
    private List<string> totalFields = null;
    private List<string> toRemoveFields = null;
    private int CurrentPage = 0;

    /// <summary>
    /// 功能ID
    /// </summary>
    public int GNID { get; private set; }

    /// <summary>
    /// guid
    /// </summary>
    public string GUID { get; private set; }

    /// <summary>
    /// 关联关系列表
    /// </summary>
    public List<EMDSTransformRelation> Relations { get; set; }

    /// <summary>
    /// 方案ID
    /// </summary>
    public int SchemaID { get; set; }

    /// <summary>
    /// 是否启用了权限控制
    /// </summary>
    public bool AuthorityControl { get; set; }

    /// <summary>
    /// 总页码
    /// </summary>
    public int PageCount { get; set; }

    /// <summary>
    /// Only stores the identifiers and creates empty collections; no data is loaded until
    /// Transform.
    /// </summary>
    public EMDSTransformation(int funId,string searchGuid,int currentPage,int schemaID)
    {
        this.GNID = funId;
        this.GUID = searchGuid;
        this.SchemaID = schemaID;
        this.CurrentPage = currentPage;
        dao = new DSTransformationDAO();
        Relations = new List<EMDSTransformRelation>();
        Relatives = new Dictionary<int, DataSet>();
        MappingField = new Dictionary<int, string>();
    }
    public DataSet Transform()
    {
        PrepareData();
        foreach (DataRow masterRow in Master.Tables[0].Rows)
        {
            foreach (EMDSTransformRelation relation in Relations)
            {
                // The indexer throws if PrepareData loaded no data set for this ID; this lookup
                // runs before the mapping check below.
                DataSet relativeDS = Relatives[relation.RelativeGNID];
                if (!MappingField.ContainsKey(relation.RelativeGNID))
                {
                    EmLogger.Error(new Exception(string.Format("模块{0}没有配置{1}的关联功能",GNID,relation.RelativeGNID)));
                    continue;
                }
                string[] fields = MappingField[relation.RelativeGNID].Split('-');
                string masterField = fields[0];
                string detailField = fields[1];
                string key = masterRow[masterField].ToString();
                // The detail column is matched to the master value as a quoted string literal with
                // single quotes doubled, e.g. O'Neil becomes 'O''Neil'.
                DataRow[] drs = relativeDS.Tables[0].Select(detailField + "='" + key.Replace("'", "''") + "'");
                if (drs.Count() == 0)
                    continue;
                var newDs = new DataSet();
                // Clone copies only the schema, so after the imports newDs holds just the detail
                // rows for this master row.
                newDs = relativeDS.Clone();
                foreach (DataRow aRow in drs)
                {
                    newDs.Tables[0].ImportRow(aRow);
                }
                // Status 1 computes an aggregate and Status 4 builds a text list; any other
                // status, including 2, spreads values into numbered columns.
                switch (relation.Status)
                {
                    case 1:
                        // Evaluates the aggregate expression in Operation over the rows that pass
                        // the RelativeSelector filter, e.g. Sum(Amount).
                        object result = newDs.Tables[0].Compute(relation.Operation, relation.RelativeSelector);
                        masterRow[relation.ResultColName] = result;
                        break;
                    default:
                        var dt1 = newDs.Tables[0];
                        int count = 0;
                        // Takes the smaller of the matched row count and relation.Count; e.g. 5
                        // matches with Count 3 fills columns 1-3, while 2 matches fills only
                        // columns 1 and 2.
                        if (dt1.Rows.Count < relation.Count)
                        {
                            count = dt1.Rows.Count;
                        }
                        else
                        {
                            count = relation.Count;
                        }
                        for (int i = 1; i <= count; i++)
                        {
                            // A prefix with {0} gets the 1-based index substituted, e.g.
                            // Item{0}Name becomes Item2Name; otherwise the index is appended, e.g.
                            // Item becomes Item2. These names have to match the columns created in
                            // addColumns.
                            if(relation.ColPrefix.Contains("{0}"))
                            {
                                masterRow[string.Format(relation.ColPrefix, i.ToString())] = dt1.Rows[i - 1][relation.AssColName];
                            }
                            else
                            {
                                masterRow[relation.ColPrefix + i.ToString()] = dt1.Rows[i - 1][relation.AssColName];
                            }
                        }
                        break;
                    case 4:
                        var dt2 = newDs.Tables[0];
                        int count2 = 0;
                        if (dt2.Rows.Count < relation.Count)
                        {
                            count2 = dt2.Rows.Count;
                        }
                        else
                        {
                            count2 = relation.Count;
                        }
                        // Produces lines of the form prefix, index, colon, value joined by
                        // newlines with no trailing newline; e.g. prefix Step and values a, b give
                        // "Step1:a\nStep2:b". A Count of 0 writes an empty string.
                        StringBuilder strBuilder = new StringBuilder();
                        for(int i=0;i<count2;i++)
                        {
                            if (relation.InnerTitlePrefix.Contains("{0}"))
                            {
                                strBuilder.Append(string.Format(relation.InnerTitlePrefix + ":", i + 1));
                            }
                            else
                            {
                                strBuilder.Append(relation.InnerTitlePrefix + (i + 1).ToString() + ":");
                            }

                            strBuilder.Append(dt2.Rows[i][relation.AssColName].ToString());
                            if (i != count2 - 1)
                            {
                                strBuilder.Append("\n");
                            }
                        }
                        masterRow[relation.ResultColName] = strBuilder.ToString();
                        break;
                }
            }
        }

        // Columns are removed only after the loop, so join fields that are not displayed can still
        // be read while matching.
        ProcessColumn(Master, toRemoveFields);
        return Master;
    }

    /// <summary>
    /// Acts on the first table only and skips names that are not present.
    /// </summary>
    private void ProcessColumn(DataSet ds, List<string> toRemoveFields)
    {
        if (ds.Tables.Count > 0)
        {
            foreach (string field in toRemoveFields)
            {
                if (ds.Tables[0].Columns.Contains(field))
                    ds.Tables[0].Columns.Remove(field);
            }

        }
    }

    /// <summary>
    /// Removes nothing when the table has no rows, so an empty detail table keeps all its columns.
    /// </summary>
    private void ProcessColumn(DataTable dt, List<string> toRemoveFields)
    {
        if (dt.Rows.Count > 0)
        {
            foreach (string field in toRemoveFields)
            {
                if (dt.Columns.Contains(field))
                    dt.Columns.Remove(field);
            }

        }
    }

    /// <summary>
    /// A null or empty display list removes nothing. Otherwise the result is the set difference:
    /// all columns [A,B,C] with display "A,C" gives [B]. Names are compared exactly as split on
    /// commas.
    /// </summary>
    private List<string> GetRemoveFields(List<string> totalFields)
    {
        string displayFields = dao.GetDisplayFields(this.SchemaID); //字符串只有字段名字的形式
        if (string.IsNullOrEmpty(displayFields))
        {
            return new List<string>();
        }

        var displayFieldsList = displayFields.Split(',').ToList(); //转成列表对象
        var displayTotalDataFieldList = totalFields.Except(displayFieldsList).ToList();

        /*所有的字段排除列表字段和所有字段(包括了明细表、主表的字段)之中公共的部分*/

        return displayTotalDataFieldList;
    }
    private List<string> GetTableColNames(DataSet ds)
    {
        var columnNames = new List<string>();
        if (ds.Tables.Count > 0)
        {
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                columnNames.Add(dc.ColumnName);
            }
        }
        return columnNames;
    }

    /// <summary>
    /// Returns an empty list for a table with no rows, unlike the DataSet overload, which lists
    /// columns regardless of rows.
    /// </summary>
    private List<string> GetTableColNames(DataTable dt)
    {
        var columnNames = new List<string>();
        if (dt.Rows.Count > 0)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                columnNames.Add(dc.ColumnName);
            }
        }
        return columnNames;
    }

    /// <summary>
    /// Reads Relatives, so it returns nothing until Transform has run. Each table is copied before
    /// trimming, so the stored detail data keeps all its columns.
    /// </summary>
    public DataSet GetRelativeData()
    {
        DataSet dsResult = new DataSet();
        var dsData = Relatives.Values.ToList();
        foreach (DataSet ds2 in dsData)
        {
            if (ds2.Tables.Count > 0)
            {
                DataTable copy = ds2.Tables[0].Copy();
                ProcessDetailColumn(copy);
                dsResult.Tables.Add(copy);
            }
        }


        return dsResult;
    }

    private void ProcessDetailColumn(DataTable dt)
    {
        List<string> numNames = GetTableColNames(dt);
        // The table name must begin with an integer function ID before '-', as in the "ID-name"
        // names set in PrepareData; otherwise int.Parse throws.
        int gnid = int.Parse(dt.TableName.Split('-').First());
        List<string> toRemoveFields = GetDetailRemoveFields(gnid, numNames);
        ProcessColumn(dt, toRemoveFields);
    }

    /// <summary>
    /// Same set difference as GetRemoveFields, but uses the field list configured for this schema
    /// and detail function.
    /// </summary>
    private List<string> GetDetailRemoveFields(int gnid, List<string> totalFields)
    {
        string detailFields = dao.GetDetailFieldsConfig(SchemaID, gnid);
        if (string.IsNullOrEmpty(detailFields))
        {
            return new List<string>();
        }
        var detailFieldsList = detailFields.Split(',').ToList();
        var displayTotalDataFieldList = totalFields.Except(detailFieldsList).ToList();
        return displayTotalDataFieldList;
    }


    /// <summary>
    /// Steps run in a fixed order: load the master page, compute removable columns, build join
    /// mappings, load detail data per relation, then add result columns. Transform depends on all
    /// of this state.
    /// </summary>
    private void PrepareData()
    {
        // First throws if no value comes back for the requested field.
        this.MasterKeyField = dao.GetSysModFields(GNID, new List<string> { "关键字段名称" }).First();
        int count = 0;
        string assXml = "";
        var tepErrorInfo = "";
        if (!dao.GetGridData(GUID, CurrentPage, out Master, out count, out tepErrorInfo))
        {
            throw new Exception("GUID获取数据出错！");
        }
        this.PageCount = count;

        // Runs before addColumns, so only columns that came with the master data can be removed.
        totalFields = GetTableColNames(Master);
        toRemoveFields = GetRemoveFields(totalFields);

        string relations = "";
        if (!dao.GetSysAssConfig(GNID, out relations, out assXml))
        {
            throw new Exception("获取关联功能数据出错！");
        }

        // Expected format is id~mapping segments separated by '|', e.g.
        // 12~ContractNo-ContractNo|15~ID-ContractID. Each segment must start with an integer and
        // contain '~', or parsing throws; for a repeated ID the first segment wins.
        var pairs = relations.Split('|');

        foreach (string str in pairs)
        {
            string[] parts = str.Split('~');
            int aid = int.Parse(parts[0]);
            string content = parts[1];
            if (!MappingField.ContainsKey(aid))
            {
                MappingField.Add(aid, content);
            }
        }
        var mapping = dao.GetMasterDetailMap(GNID);
        foreach (var item in mapping)
        {
            // An ID already in MappingField from the configured pairs keeps its first mapping.
            if (!MappingField.ContainsKey(item.Key))
            {
                MappingField.Add(item.Key, item.Value);
            }
        }


        StringBuilder strb = new StringBuilder();
        foreach (DataRow masRow in Master.Tables[0].Rows)
        {
            strb.Append("'" + masRow[MasterKeyField].ToString().Replace("'", "''") + "',");
        }
        // A quoted, comma-separated list of master key values, e.g. 'A','B''C'. It is empty when
        // the page has no rows.
        var keys = strb.ToString().TrimEnd(',');
        foreach(EMDSTransformRelation r in Relations)
        {
            //该关联功能中，主表数据的关键字段
            if(r.Status==2)
            {//匹配多行的情况
                // For multi-row relations, Count becomes the largest matched-row count from the
                // DAO, so addColumns creates enough numbered columns. This runs even when the
                // detail data for this ID is already loaded.
                r.Count = dao.GetAssMaxCount(r.RelativeGNID, keys, MappingField[r.RelativeGNID]);
            }
            if (Relatives.ContainsKey(r.RelativeGNID)) continue;
            string xml = "";
            // Throws if the ID has no mapping, whereas Transform logs and skips that case.
            var relatedFunIDkeyStr = MappingField[r.RelativeGNID];
            var aFields = relatedFunIDkeyStr.Split('-');
            string masterField = aFields[0];
            string detailField = aFields[1];

            // Derives a new search from the current GUID, pointed at the related function, with
            // the XFieldName node text changed from the master field to the detail field. Only
            // page 1 of that result is loaded.
            if (AuthorityControl)
            {
                //根据主表的数据，进行详情表的重新过滤和排序
                var dtp = new CreateNewByOldGUID(this.GUID);
                dtp.GNID = r.RelativeGNID;
                dtp.OrderField = r.OrderField;
                dtp.ResetToAll = true;
                dtp.ReplaceDict = new List<NodeReplacement>()
                {
                    new NodeReplacement()
                    {
                        NodeName = "XFieldName",
                        OldText=masterField,
                        NewText = detailField
                    }
                };
                DataSet ds = new DataSet();
                //不管是新功能报表还是旧有功能报表，此方法均可使用，如果是新功能报表，则是使用创建记录集指示XML的SQL，如果是旧有功能报表，则为使用固化的SQL
                if (dao.GetGridData(dtp.GetNewGUID(), 1, out ds, out count, out tepErrorInfo))
                {
                    //此处模拟成为一个桌布函数查出来的GUID对应的数据集
                    var fieldsList = dao.GetSysModFields(r.RelativeGNID, new List<string>() { "功能名称", "关键字段名称" });
                    var newFunName = fieldsList.FirstOrDefault();
                    var keyField = fieldsList.LastOrDefault();
                    // The "ID-name" table name is what ProcessDetailColumn later parses back into
                    // the function ID.
                    ds.Tables[0].TableName = r.RelativeGNID.ToString() + "-" + newFunName;//功能ID和功能名称组合存储
                    ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns[keyField] };
                    Relatives.Add(r.RelativeGNID, ds);
                }
            }
            else
            {
                // Builds an IN filter from the master join values, with nulls as empty strings and
                // quotes doubled, e.g. ContractNo in ('A','B').
                string condition = detailField + " in (" + Master.Tables[0].AsEnumerable().Select(a => "'" + (a.EMGet<string>(masterField) ?? "").Replace("'", "''") + "'").EMJoin(",") + ")";

                // If the DAO call fails in either branch, no entry is added and the relation has
                // no detail data.
                if (dao.GetFunctionData(r.RelativeGNID, r.OrderField, condition, out xml, out tepErrorInfo))
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(xml);
                    Relatives.Add(r.RelativeGNID, ds);
                }
            }
        }
        addColumns();
    }

    /// <summary>
    /// Status 1 and 4 add one ResultColName column when it is non-empty and not already present.
    /// Any other status adds Count numbered columns named the same way Transform writes them.
    /// </summary>
    private void addColumns()
    {
        foreach (EMDSTransformRelation etr in Relations)
        {
            if (etr.Status == 1)
            {
                if (string.IsNullOrEmpty(etr.ResultColName) || Master.Tables[0].Columns.Contains(etr.ResultColName)) continue;
                Master.Tables[0].Columns.Add(etr.ResultColName, GetTypeString(etr.ResultColType));
            }
            else if (etr.Status == 4)
            {
                if (string.IsNullOrEmpty(etr.ResultColName) || Master.Tables[0].Columns.Contains(etr.ResultColName)) continue;
                Master.Tables[0].Columns.Add(etr.ResultColName, GetTypeString(etr.ResultColType));
            }
            else
            {
                for (int i = 1; i <= etr.Count; i++)
                {
                    if(etr.ColPrefix.Contains("{0}"))
                    {
                        Master.Tables[0].Columns.Add(etr.ColPrefix.Replace("{0}",i.ToString()), GetTypeString(etr.ResultColType));
                    }
                    else
                    {
                        Master.Tables[0].Columns.Add(etr.ColPrefix + i.ToString(), GetTypeString(etr.ResultColType));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matching ignores case and any unknown name maps to String; a null name throws at ToLower.
    /// </summary>
    private Type GetTypeString(string type)
    {
        switch (type.ToLower())
        {
            case "string":
                return Type.GetType("System.String");
            case "int":
                return Type.GetType("System.Int32");
            case "decimal":
                return Type.GetType("System.Decimal");
            case "datetime":
                return Type.GetType("System.DateTime");
            case "double":
                return Type.GetType("System.Double");
            default:
                return Type.GetType("System.String");
        }
    }
}
