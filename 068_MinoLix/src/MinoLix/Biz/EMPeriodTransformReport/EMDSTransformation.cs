/*
 * Flattens one page of master grid data by pulling matching rows from related modules into each
 * master row, as aggregates, joined text or numbered spread columns, then drops, orders and
 * captions the columns from a saved display schema. Transform drives the work: PrepareData first
 * loads the master page, the field mappings, one related DataSet per related module, and the extra
 * result columns. Only after that are the master rows walked and filled. Master, Relatives,
 * MappingField and dicFields are state shared between these steps, so GetRelativeData returns
 * tables only after Transform has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using MinoLix.EMPopedomQueryBuilderLib;
using MinoLix.frameworkCommon.DAL;
using MinoLix.frameworkCommon;
using System.Data;
using MinoLix.Common;

namespace MinoLix.Biz.EMPeriodTransformReport
{
    /// <summary>
    /// Holds one transformation run; build it with the module id, saved search guid, page and
    /// schema, set Relations, then call Transform once.
    /// </summary>
    public class EMDSTransformation
    {
        /// <summary>
        /// Master表
        /// </summary>
        private DataSet Master;

        /// <summary>
        /// Master表的所有Relative表
        /// </summary>
        private Dictionary<int, DataSet> Relatives;

        /// <summary>
        /// 对应关系
        /// </summary>
        private Dictionary<int, string> MappingField;
        
        /// <summary>
        /// 所有列的名称
        /// </summary>
        private Dictionary<string, string> dicFields;

        /// <summary>
        /// Data access object used for every configuration and data lookup in the run; created in
        /// the constructor.
        /// </summary>
        private DSTransformationDAO dao;

        /// <summary>
        /// Name of the master key column, read in PrepareData and used to collect the page's key
        /// values.
        /// </summary>
        private string MasterKeyField;

        /// <summary>
        /// Master表的所有列名
        /// </summary>
        private List<string> totalFields;

        /// <summary>
        /// 配置中所有不需要显示的列名
        /// </summary>
        private List<string> toRemoveFields;

        /// <summary>
        /// 当前页码
        /// </summary>
        private int CurrentPage;
        /// <summary>
        /// 表格数据ID
        /// </summary>
        public int GNID { get; private set; }
        /// <summary>
        /// 查询数据Guid
        /// </summary>
        public string GUID { get; private set; }
        /// <summary>
        /// 获取或设置多表数据转换设置
        /// </summary>
        public List<EMDSTransformRelation> Relations { get; set; }
        /// <summary>
        /// 自设置方案ID
        /// </summary>
        public int SchemaID { get; set; }
        /// <summary>
        /// 是否启用数据权限
        /// </summary>
        public bool AuthorityControl { get; set; }
        /// <summary>
        /// 获取当前数查询结果总共分了多少页
        /// </summary>
        public int PageCount { get; set; }

        /// <summary>
        /// Only stores the arguments and creates empty collections; no data is read until Transform
        /// calls PrepareData.
        /// </summary>
        public EMDSTransformation(int funId, string searchGuid, int currentPage, int schemaID)
        {
            this.GNID = funId;
            this.GUID = searchGuid;
            this.SchemaID = schemaID;
            this.CurrentPage = currentPage;
            this.dao = new DSTransformationDAO();
            Relations = new List<EMDSTransformRelation>();
            Relatives = new Dictionary<int, DataSet>();
            MappingField = new Dictionary<int, string>();
            dicFields = new Dictionary<string, string>();
        }

        /// <summary>
        /// Relies on PrepareData having added every column it writes to; writing to a missing
        /// column name throws. Relation settings are applied in list order, so a later relation
        /// writing the same column overwrites an earlier one.
        /// </summary>
        public DataSet Transform()
        {
            //准备数据
            PrepareData();
            //遍历Master的表数据
            foreach (DataRow mr in Master.Tables[0].Rows)
            {
                foreach (var item in Relations)
                {
                    //从Relatives中提取数据表
                    DataSet relativeTable = Relatives[item.RelativeGNID];
                    //处理没有配置关系的情况
                    if (!MappingField.ContainsKey(item.RelativeGNID))
                    {
                        // A relation without a mapping is logged and skipped for this row, and the
                        // other relations still run.
                        EmLogger.Error(new Exception(string.Format("模块{0}没有配置{1}的关联功能", GNID, item.RelativeGNID)));
                        continue;
                    }
                    //对应关系
                    string field = MappingField[item.RelativeGNID];
                    // The mapping holds "masterField-relativeField"; a value without a '-' makes
                    // index 1 throw.
                    string[] filedSplit = field.Split('-');
                    string masterField = filedSplit[0];
                    string relativeField = filedSplit[1];

                    string masterValue = mr[masterField].ToString();
                    //筛选
                    DataRow[] filterDataRow = relativeTable.Tables[0].Select(relativeField + "='" + masterValue.Replace("'", "''") + "'");
                    // No related rows means the row's result columns keep whatever they held,
                    // usually null.
                    if (filterDataRow.Count() == 0)
                    {
                        continue;
                    }
                    //筛选出来的明细表
                    DataSet ds = new DataSet();
                    // Clone copies only the schema, so the imported rows below form a table of
                    // just this master row's matches.
                    ds = relativeTable.Clone();
                    //筛选出来的副表
                    foreach (DataRow dr in filterDataRow)
                    {
                        ds.Tables[0].ImportRow(dr);
                    }
                    switch (item.Status)
                    {
                        case 1://统计
                        case 5:
                        case 7:
                        case 8:
                            // Aggregates over the matched rows, with RelativeSelector as an extra
                            // row filter, e.g. Operation "Sum(Amount)" and selector "Kind='A'"
                            // sums Amount over matched rows of kind A.
                            object d = ds.Tables[0].Compute(item.Operation, item.RelativeSelector);
                            mr[item.ResultColName] = d;
                            break;
                        case 4://横拼纯文本
                            DataTable inner = ds.Tables[0];
                            int innerCount = 0;
                            // Caps the entries at Count: 5 matched rows with Count 3 gives 3, and
                            // 2 rows with Count 3 gives 2.
                            if (inner.Rows.Count < item.Count)
                            {
                                innerCount = inner.Rows.Count;
                            }
                            else
                            {
                                innerCount = item.Count;
                            }
                            StringBuilder sb = new StringBuilder();
                            for (int ci = 0; ci < innerCount; ci++)
                            {
                                // A prefix with a placeholder is formatted with the 1-based index,
                                // e.g. "No.{0}" gives "No.1:"; without one the index is appended,
                                // so "Item" with values x and y gives "Item1:x\nItem2:y".
                                if (item.InnerTitlePrefix.Contains("{0}"))
                                {
                                    sb.Append(string.Format(item.InnerTitlePrefix+":", ci + 1));
                                }
                                else
                                {
                                    sb.Append(item.InnerTitlePrefix + (ci + 1).ToString() + ":");
                                }
                                sb.Append(inner.Rows[ci][item.AssColName].ToString());
                                // Newline only between entries, so the text has no trailing line
                                // break.
                                if (ci != innerCount - 1)
                                {
                                    sb.Append("\n");
                                }
                            }
                            mr[item.ResultColName] = sb.ToString();
                            break;
                        default://横排并拼
                            // Starts from an empty copy of the schema, which stays empty when the
                            // selector matches nothing, leaving count at zero.
                            DataTable temp = ds.Tables[0].Clone();
                            //设置符合上级选择器的数据表
                            SetDataTableRelativeSelector(item, ds, ref temp);
                            //横排拼
                            int count = 0;
                            if (temp.Rows.Count < item.Count)
                            {
                                count = temp.Rows.Count;
                            }
                            else
                            {
                                count = item.Count;
                            }
                            // Row m-1 feeds column m. With prefix "Phone", Count 3 and two rows,
                            // Phone1 and Phone2 are set and Phone3 is left as it was.
                            for (int m = 1; m <= count; m++)
                            {
                                if (item.ColPrefix.Contains("{0}"))
                                {
                                    // string.Format with only a {0} placeholder gives the same
                                    // name addColumns built with Replace.
                                    mr[string.Format(item.ColPrefix, m.ToString())] = temp.Rows[m - 1][item.AssColName];
                                }
                                else 
                                {
                                    mr[item.ColPrefix + m.ToString()] = temp.Rows[m - 1][item.AssColName];
                                }
                            }
                            break;
                    }
                }
            }
            //处理列
            ProcessColumn(Master, toRemoveFields);
            //排序
            OrderColumns(Master, dicFields);
            //更改列名
            UpdateFieldsName(Master, dicFields);
            return Master;
        }

        /// <summary>
        /// A blank or null selector copies every matched row. A selector that matches nothing
        /// leaves newDT as passed in, which the caller gives as an empty schema copy.
        /// </summary>
        private void SetDataTableRelativeSelector(EMDSTransformRelation relation, DataSet newDS, ref DataTable newDT)
        {
            if (relation.RelativeSelector != null && !string.IsNullOrEmpty(relation.RelativeSelector.Trim()))
            {
                DataRow[] filteredDataRow = newDS.Tables[0].Select(relation.RelativeSelector);
                if (filteredDataRow.Count() > 0)
                {
                    newDT = filteredDataRow.CopyToDataTable();
                }
            }
            else
            {
                newDT = newDS.Tables[0].Copy();
            }
        }

        /// <summary>
        /// Places the schema's fields first, in their configured order, at positions 0, 1, 2 and so
        /// on. A configured field missing from the table is added as an empty column so the
        /// position still exists. Unlisted columns keep their relative order after them. With no
        /// schema the dictionary is empty and nothing moves.
        /// </summary>
        private void OrderColumns(DataSet ds, Dictionary<string, string> dicFields)
        {
            int index = 0;
            foreach (string key in dicFields.Keys)
            {
                if (!ds.Tables[0].Columns.Contains(key))
                {
                    ds.Tables[0].Columns.Add(key);
                }
                ds.Tables[0].Columns[key].SetOrdinal(index++);
            }
        }

        /// <summary>
        /// Only the Caption changes, so ColumnName lookups by the code and callers still work. An
        /// empty configured title falls back to the column name.
        /// </summary>
        private void UpdateFieldsName(DataSet ds, Dictionary<string, string> dicFields)
        {
            foreach (KeyValuePair<string, string> kv in dicFields)
            {
                if (ds.Tables[0].Columns.Contains(kv.Key))
                {
                    if (!string.IsNullOrEmpty(kv.Value))
                    {
                        ds.Tables[0].Columns[kv.Key].Caption = kv.Value;
                    }
                    else
                    {
                        ds.Tables[0].Columns[kv.Key].Caption = ds.Tables[0].Columns[kv.Key].ColumnName;
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes names that are absent from the table without error, so the list may hold stale
        /// names.
        /// </summary>
        private void ProcessColumn(DataSet ds, List<string> toRemoveFields)
        {
            if (ds.Tables.Count > 0)
            {
                foreach (string item in toRemoveFields)
                {
                    if (ds.Tables[0].Columns.Contains(item))
                    {
                        ds.Tables[0].Columns.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the DataSet overload, does nothing when the table has no rows.
        /// </summary>
        private void ProcessColumn(DataTable dt, List<string> toRemoveFields)
        {
            if (dt.Rows.Count > 0)
            {
                foreach (string item in toRemoveFields)
                {
                    if (dt.Columns.Contains(item))
                    {
                        dt.Columns.Remove(item);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the schema XML, whose Field elements carry a Name attribute and the display title
        /// as text. The method refills dicFields and returns every column not listed, e.g. columns
        /// A, B, C with fields A and C returns [B]. A duplicate Name makes Dictionary.Add throw,
        /// and a Field without Name throws on .Value.
        /// </summary>
        private List<string> GetRemoveFields(List<string> totalFields)
        {
            List<string> dpFields = new List<string>();
            string cfgStr = dao.GetDisplayFields(SchemaID);
            // No schema text means nothing is hidden and dicFields keeps whatever it held before.
            if (string.IsNullOrEmpty(cfgStr))
            {
                return new List<string>();
            }
            // Reset before the element check, so a schema without Field elements leaves dicFields
            // empty and no column is reordered or renamed.
            dicFields = new Dictionary<string, string>();
            XElement xmlElement = XElement.Load(new MemoryStream(Encoding.UTF8.GetBytes(cfgStr.ToCharArray())));
            if (xmlElement.Elements("Field").Count() < 1)
            {
                return new List<string>();
            }
            foreach (XElement fe in xmlElement.Elements("Field"))
            {
                dicFields.Add(fe.Attribute("Name").Value, fe.Value);
                dpFields.Add(fe.Attribute("Name").Value);
            }
            return totalFields.Except(dpFields).ToList();
        }

        /// <summary>
        /// Returns names from the first table only, in column order; an empty DataSet yields an
        /// empty list.
        /// </summary>
        private List<string> GetTableColNames(DataSet ds)
        {
            List<string> colNames = new List<string>();
            if (ds.Tables.Count > 0)
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    colNames.Add(dc.ColumnName);
                }
            }
            return colNames;
        }

        /// <summary>
        /// Returns an empty list when the table has no rows, even if it has columns.
        /// </summary>
        private List<string> GetTableColNames(DataTable dt)
        {
            List<string> colNames = new List<string>();
            if (dt.Rows.Count > 0)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    colNames.Add(dc.ColumnName);
                }
            }
            return colNames;
        }

        /// <summary>
        /// Returns one table per loaded related module, each a copy trimmed to its detail field
        /// configuration. Because Copy detaches the table from its own DataSet, it can be added
        /// here; two tables with the same name would make Tables.Add throw.
        /// </summary>
        public DataSet GetRelativeData()
        {
            DataSet DetailTables = new DataSet();
            foreach (DataSet ds in Relatives.Values.ToList())
            {
                if (ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0].Copy();
                    ProcessDetailColumn(dt);
                    DetailTables.Tables.Add(dt);
                }
            }
            return DetailTables;
        }

        private void ProcessDetailColumn(DataTable dt)
        {
            List<string> colNames = GetTableColNames(dt);
            // The module id is read from the table name before the first '-', so a name that does
            // not start with an integer makes int.Parse throw.
            int gnid = int.Parse(dt.TableName.Split('-').First());
            List<string> toRemove = GetDetailRemoveFields(gnid, colNames);
            ProcessColumn(dt, toRemove);
        }

        /// <summary>
        /// The detail configuration is a comma separated list of shown fields; everything else in
        /// totalFields is returned for removal, and an empty configuration removes nothing.
        /// </summary>
        private List<string> GetDetailRemoveFields(int gnid, List<string> totalFields)
        {
            string cfgStr = dao.GetDetailFieldsConfig(SchemaID, gnid);
            if (string.IsNullOrEmpty(cfgStr))
            {
                return new List<string>();
            }
            List<string> needToDisFields = cfgStr.Split(',').ToList();
            return totalFields.Except(needToDisFields).ToList();
        }
        
        /// <summary>
        /// Order matters here. The master page must load before the key list is built, mappings
        /// must exist before related data is fetched, and Count for status 2 relations must be set
        /// before addColumns creates that many columns.
        /// </summary>
        private void PrepareData()
        {
            MasterKeyField = dao.GetSysModFields(GNID, new List<string>() { "关键字段名称" }).First();
            string errorMsg = "";
            //获取Master
            int rCount;
            // Any failure from the grid read ends the run with an exception; the error text from
            // the data layer is not passed on.
            if (!dao.GetGridData(GUID, this.CurrentPage, out Master, out rCount, out errorMsg))
            {
                throw new Exception("GUID获取数据出错！");
            }
            // Holds the count returned by the grid read, exposed to callers through PageCount.
            this.PageCount = rCount;
            totalFields = GetTableColNames(this.Master);
            toRemoveFields = GetRemoveFields(totalFields);
            string strAsscol = "";
            //获取关联功能
            if (!dao.GetSysAssConfig(GNID, out strAsscol, out errorMsg))
            {
                throw new Exception("获取关联功能数据出错！");
            }
            // Association text is '|' separated entries of the form
            // "moduleId~masterField-relativeField"; a non-numeric id makes int.Parse throw.
            string[] arrayAssCol = strAsscol.Split('|');
            foreach (var item in arrayAssCol)
            {
                string[] keyFieldPair = item.Split('~');
                int remoteGNID = int.Parse(keyFieldPair[0]);
                string field = keyFieldPair[1];
                if (!this.MappingField.ContainsKey(remoteGNID))
                {
                    MappingField.Add(remoteGNID, field);
                }
            }
            Dictionary<int, string> masterDetail = dao.GetMasterDetailMap(GNID);
            foreach (KeyValuePair<int,string> kv in masterDetail)
            {
                // As with the association entries above, a GNID already present keeps its first
                // mapping.
                if (!MappingField.ContainsKey(kv.Key))
                {
                    MappingField.Add(kv.Key,kv.Value);
                }
            }
            //获取所有Master的关键字段拼成的字符串
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in Master.Tables[0].Rows)
            {
                // Builds a quoted, comma separated key list with quotes doubled, e.g. keys O'Neil
                // and 7 give "'O''Neil','7'"; an empty page gives an empty string.
                sb.Append("'" + dr[MasterKeyField].ToString().Replace("'", "''") + "'" + ",");
            }
            string keyStringParam = sb.ToString().TrimEnd(',');
            foreach (var item in Relations)
            {
                if (item.Status == 2)
                {
                    // For status 2 the column count comes from the largest number of related rows
                    // found for these keys, replacing any configured Count.
                    item.Count = dao.GetAssMaxCount(item.RelativeGNID, keyStringParam, MappingField[item.RelativeGNID]);
                }
                // Each related module is queried once even when several relations use it, and they
                // then share the same DataSet.
                if (!Relatives.ContainsKey(item.RelativeGNID))
                {
                    string field = MappingField[item.RelativeGNID];
                    string[] filedSplit = field.Split('-');
                    string masterField = filedSplit[0];
                    string relativeField = filedSplit[1];

                    EMPopedomQueryBuilder emp = GetMainSql(GUID, masterField);
                    //拼一个In子查询条件
                    string inQuerySql = relativeField + " in (" + emp.StrOutSQLNoOrder + ")";
                    DataSet dt = dao.GetFunctionData(item.RelativeGNID, item.OrderField, inQuerySql, emp.StrParamsNameList, emp.ParamsValueList);
                    Relatives.Add(item.RelativeGNID, dt);
                }
            }
            // Columns are added last, after Count values for status 2 are final.
            addColumns();
        }

        private EMPopedomQueryBuilder GetMainSql(string oldguid, string searchFieldItem)
        {
            EMSessionManager sessionManager = new EMSessionManager();
            string orgFunCode = "";
            string strSearchXml = "";
            if (sessionManager.ReadEMSessionXML(oldguid, out orgFunCode, out strSearchXml))
            {
                //构造条件解析类
                XmlSearchCommon xCommon = new XmlSearchCommon();
                //解析Xml资料到DataTable
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(strSearchXml);
                int nFunCoo = int.Parse(xDoc.GetElementsByTagName("FunCode")[0].InnerText);
                XmlNodeList xNodeList = xDoc.GetElementsByTagName("SearchFieldItem");
                if (xNodeList.Count > 0)
                {
                    xNodeList[0].InnerText = searchFieldItem;
                }
                //获取查询生成器对象
                return xCommon.GetSqlBuilder(xDoc, "Admin");
            }
            return null;
        }

        /// <summary>
        /// Only statuses 1, 5, 7, 8 and 4 add a single result column, and only when it is named and
        /// not yet present; statuses 3, 6 add nothing here. Every other status, including 2, adds
        /// Count numbered columns, and Add throws if a name already exists.
        /// </summary>
        private void addColumns()
        {
            foreach (var r in Relations)
            {
                switch (r.Status)
                {
                    case 1://统计
                    case 5:
                    case 7:
                    case 8:
                        // Uses a single typed column; an unnamed or existing column is left as is.
                        if (!string.IsNullOrEmpty(r.ResultColName) && !Master.Tables[0].Columns.Contains(r.ResultColName))
                        {
                            Master.Tables[0].Columns.Add(r.ResultColName, GetTypeString(r.ResultColType));
                        }
                        break;
                    case 4://横拼纯文本
                        if (string.IsNullOrEmpty(r.ResultColName) || Master.Tables[0].Columns.Contains(r.ResultColName))
                        {
                            break;
                        }
                        Master.Tables[0].Columns.Add(r.ResultColName, GetTypeString(r.ResultColType));
                        break;
                    case 3://主表转副表 先不处理
                        break;
                    case 6:
                        break;
                    case 2://富表转置，按横排并拼添加列
                    default://横排并拼
                        // Creates Count columns, none when Count is zero. A name collision with an
                        // existing column makes Columns.Add throw.
                        for (int m = 1; m <= r.Count; m++)
                        {
                            if (r.ColPrefix.Contains("{0}"))
                            {
                                Master.Tables[0].Columns.Add(r.ColPrefix.Replace("{0}", m.ToString()),GetTypeString(r.ResultColType));
                            }
                            else
                            {
                                Master.Tables[0].Columns.Add(r.ColPrefix + m.ToString(), GetTypeString(r.ResultColType));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Matches case-insensitively, e.g. "DateTime" gives System.DateTime; any unlisted name
        /// falls back to System.String.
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
}
