/*
 * Evaluates a configured formula for the current main record and writes the result into one field
 * of another module's table. RunCalculate fills a Hashtable from the child elements of
 * CalcuateFieldXmlDom. Each entry is either a literal constant or a sum, count, avg, max, min or
 * plain column value queried from another module's view and filtered by the main record's relation
 * value, and it can be turned into a TimeSpan of days, hours or minutes. RpnParser then evaluates
 * Expression against that table through GetValue, and SetDestVal reduces a TimeSpan result to
 * whole units and runs an update on the destination table. The Hashtable is instance state that is
 * emptied after every run, and the properties the run reads must be set before RunCalculate is
 * called.
 */
using System;
using System.Xml;
using MinoLix.EMData;
using System.Collections;
using Valrevel.Expressions;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System.Data;
using MinoLix.DataCache;
using MinoLix.BL.CalculateField;
using ContractMgrService.ROService.Common;
namespace ContractMgrService.ROService.Logic.CalculateField
{
    public class EMCalculateField
    {
        /// <summary>
        /// Module metadata cache. SysModuleList lookups by FunctionID turn a GNID into the view
        /// name read by the aggregates and the table name written by SetDestVal.
        /// </summary>
        DataCacheFactory dataCache = null;


        /// <summary>
        /// Only the first row of its first table is read, both for the aggregate filters and for
        /// the update's match value. An empty first table makes RunCalculate fail with the indexing
        /// exception's message.
        /// </summary>
        private DataSet _mainDs = null;
        /// <summary>
        /// 主表结果集
        /// </summary>
        public DataSet MainDs
        {
            get { return _mainDs; }
            set { _mainDs = value; }
        }

        private int _mainGNID = 0;
        /// <summary>
        /// 当前表格ID
        /// </summary>
        public int MainGNID
        {
            get { return _mainGNID; }
            set { _mainGNID = value; }
        }

        private int _destGNID = 0;
        /// <summary>
        /// 待更新的表的ID
        /// </summary>
        public int DestGNID
        {
            get { return _destGNID; }
            set { _destGNID = value; }
        }
        private string _destFieldName = null;

        /// <summary>
        /// 待更新的表的字段
        /// </summary>
        public string DestFieldName
        {
            get { return _destFieldName; }
            set { _destFieldName = value; }
        }

        private string _destRelationField = null;
        /// <summary>
        /// 目标关联字段
        /// </summary>
        public string DestRelationField
        {
            get { return _destRelationField; }
            set { _destRelationField = value; }
        }

        private string _mainRelationField = null;
        /// <summary>
        /// 表（MainDs）关联字段
        /// </summary>
        public string MainRelationField
        {
            get { return _mainRelationField; }
            set { _mainRelationField = value; }
        }
        private XmlDocument _destXmlConfigDom;
        /// <summary>
        /// 待更新的表的XML配置文件的XML文档内容
        /// </summary>
        public XmlDocument DestXmlConfigDom
        {
            get { return _destXmlConfigDom; }
            set { _destXmlConfigDom = value; }
        }

        /// <summary>
        /// Variable table handed to the parser. Keys are the Key attributes of the configuration
        /// elements, and values are strings, numbers, dates or TimeSpans. InitHashTable fills it
        /// and RunCalculate clears it when it ends, so it is empty between runs.
        /// </summary>
        private Hashtable _hashTable;


        XmlDocument _xmlDom;
        /// <summary>
        /// 计算字段配置XML节点
        /// </summary>
        public XmlDocument CalcuateFieldXmlDom
        {
            get { return _xmlDom; }
            set { _xmlDom = value; }
        }
        string _destFieldValueType;
        /// <summary>
        /// 更新目的值的类型
        /// </summary>
        public string DestFieldValueType
        {
            get { return _destFieldValueType; }
            set { _destFieldValueType = value; }
        }
        string _expression;
        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }
        /// <summary>
        /// 各项计算字段需要使用的BLL类
        /// </summary>
        EMCalculateFieldBll bll;
        /// <summary>
        /// All three helpers are created here, so a new instance can run as soon as its properties
        /// are set.
        /// </summary>
        public EMCalculateField()
        {
            dataCache = new DataCacheFactory();
            _hashTable = new Hashtable();
            bll = new EMCalculateFieldBll();
        }
        /// <summary>
        /// 更新目的表
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool RunCalculate(out string errMsg)
        {
            errMsg = "";
            // Every exception from building variables, evaluating, querying or updating lands in
            // the catch below, so the method reports only through its return value and errMsg.
            try
            {
                // Variables must exist before Evaluate. GetValue only reads the table, and the
                // Hashtable indexer yields null for a name that was never added.
                InitHashTable();
                RpnParser parser = new RpnParser();//创建解析器对象
                // GetValue treats its sender as a Hashtable and looks the variable name up in it,
                // so name resolution depends on this table coming back as that sender.
                object objCal = parser.Evaluate(this.Expression, _hashTable, GetValue);

                // The evaluated value can be a number, date, string or TimeSpan; SetDestVal
                // converts only a TimeSpan before writing.
                int result = SetDestVal(objCal);
                // The update's return decides success. Zero or less means no destination row
                // matched DestRelationField, which is reported as failure with a message.
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    errMsg = "没有找到要更新的数据";
                    return false;
                }
            }
            catch (Exception e)
            {
                // Only the message text is returned; the exception object and its stack trace are
                // not kept.
                errMsg = e.Message;
                return false;
            }
            finally
            {
                // Emptying the table lets the same instance run again. Without it, the next
                // InitHashTable would throw on Hashtable.Add for keys already present.
                _hashTable.Clear();
            }
        }


        /// <summary>
        /// 初始化HASHTABLE
        /// </summary>
        private void InitHashTable()
        {
            // Reads the children of the document's first child node, so the root element must come
            // first with no XML declaration or comment before it, or the loop sees no variables.
            // Every child must be an element carrying attributes.
            XmlNodeList xnList = this._xmlDom.ChildNodes[0].ChildNodes;//节点
            foreach (XmlNode xn in xnList)
            {
                // All five attributes are read for every element, even ones its branch does not
                // use. A missing attribute leaves Attributes[...] null, and the Value access then
                // throws. A Key repeated across elements makes Hashtable.Add throw on the second
                // one.
                string keyName = xn.Attributes["Key"].Value;
                string valueType = xn.Attributes["ValueType"].Value;
                string sourceConfigValue = xn.Attributes["Value"].Value;
                string dataType = xn.Attributes["DataType"].Value;
                string calDateType = xn.Attributes["CalDateType"].Value;
                // "isvalue" marks a literal taken from the Value attribute. Any other ValueType
                // means the value comes from a database query described by CalculateType, GNID and
                // the two relation fields.
                if (valueType == "isvalue")
                {
                    switch (dataType)
                    {
                        case "int":
                            // The text is passed on unparsed. It becomes an integer only when
                            // CalDateType is day, hour or minute and Convert.ToInt32 parses it;
                            // otherwise the string itself is stored.
                            HashTableAdd(calDateType, sourceConfigValue, keyName);
                            break;
                        case "double":
                            double vd = 0;
                            // A failed parse leaves 0, so an unreadable number becomes 0 rather
                            // than an error; the decimal case below behaves the same way.
                            double.TryParse(sourceConfigValue, out vd);
                            HashTableAdd(calDateType, vd, keyName);
                            break;
                        case "decimal":
                            decimal ved = 0;
                            decimal.TryParse(sourceConfigValue, out ved);
                            HashTableAdd(calDateType, ved, keyName);
                            break;
                        case "datetime":
                            DateTime vdt = DateTime.Now;
                            // On a failed parse TryParse sets the value to DateTime.MinValue, so
                            // Now is assigned again in that case.
                            if (!DateTime.TryParse(sourceConfigValue, out vdt))
                            {
                                vdt = DateTime.Now;
                            }
                            // Dates skip HashTableAdd, so CalDateType has no effect on date
                            // literals.
                            _hashTable.Add(keyName, vdt);
                            break;
                        default:
                            // Unknown data types are stored as the raw attribute text.
                            _hashTable.Add(keyName, sourceConfigValue);
                            break;

                    }
                    
                }
                else
                {
                    // The filter compares the source view's RelDestField column with the main
                    // row's RelMainField value.
                    string calType = xn.Attributes["CalculateType"].Value;
                    string RelDestField = xn.Attributes["RelDestField"].Value;
                    string RelMainField = xn.Attributes["RelMainField"].Value;
                    // int.Parse throws on a non-numeric GNID, which ends the whole run with that
                    // message.
                    int  vGNID = int.Parse(xn.Attributes["GNID"].Value);
                    switch (calType)
                    {
                        case "sum":
                            double vSum = CalculateSum(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vSum, keyName);
                            break;
                        case "count":
                            int vCount = CalculateCount(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vCount, keyName);
                            break;
                        case "avg":
                            double vAvg = CalculateAvg(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vAvg, keyName);
                            break;
                        case "max":
                            object vMax = CalculateMax(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vMax, keyName);
                            break;
                        case "min":
                            object vMin = CalculateMin(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vMin, keyName);
                            break;
                        default:
                            // Any other CalculateType selects the column value itself, stored in
                            // whatever type the query returns.
                            object vValue = CalculateDefault(vGNID, sourceConfigValue, RelDestField, RelMainField);
                            HashTableAdd(calDateType, vValue, keyName);
                            break;
                    }
                }


            }
        }
        /// <summary>
        /// 添加到hashtable
        /// </summary>
        /// <param name="calDateType"></param>
        /// <param name="value"></param>
        /// <param name="keyName"></param>
        void HashTableAdd(string calDateType, object value, string keyName)
        {
            // CalDateType turns a number into a duration so the expression can add it to or
            // subtract it from dates. Any other value stores the number unchanged.
            switch (calDateType)
            {
                case "day":
                    // Convert.ToInt32 rounds a double half to even, so an average of 2.5 with
                    // "day" becomes 2 days and 3.5 becomes 4. A DBNull value throws
                    // InvalidCastException.
                    int vday=Convert.ToInt32(value);
                    TimeSpan val_day = new TimeSpan(vday, 0, 0, 0);
                    _hashTable.Add(keyName, val_day);
                    break;
                case "hour":
                    int vhour = Convert.ToInt32(value);
                    TimeSpan val_hour = new TimeSpan(vhour, 0, 0);
                    _hashTable.Add(keyName, val_hour);
                    break;
                case "minute":
                    int vmin = Convert.ToInt32(value);
                    // The four-argument constructor takes days, hours, minutes and seconds, so 90
                    // gives a span of 1 hour 30 minutes.
                    TimeSpan val_min = new TimeSpan(0, 0, vmin, 0);
                    _hashTable.Add(keyName, val_min);
                    break;
                default:
                    _hashTable.Add(keyName, value);
                    break;
            }
        }
        

        /// <summary>
        /// 获得hashtable的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public object GetValue(object sender, string name)
        {
            // Looks the name up in the table passed as sender. A name with no entry returns null
            // rather than throwing.
            Hashtable tbl = (Hashtable)sender;
            return tbl[name];
        }
        /// <summary>
        /// 求和
        /// </summary>
        /// <returns></returns>
        private double CalculateSum(int GNID,string calFieldName,string relationFieldName,string mainRelField)
        {
            // Each query method follows the same steps. It finds the source module by GNID and
            // builds a query over its view, wrapping the aggregate around calFieldName and
            // filtering on relationFieldName=@FieldVal. It then binds @FieldVal to the main row's
            // mainRelField value and runs the query through the BLL. Only that value is a
            // parameter; field and view names go into the SQL text as configured.
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名(因为还要加入权限控制，所以查询视图方式)
            string strSqlSum = SqlUtil.GetSelSql("sum(" + calFieldName + ")", sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            // Numeric results of any type are converted to double; NULL when no rows match gives 0.
            return Util.ToDouble(bll.GetCalculateResult(strSqlSum, paraName1, paraValues1));
        }
        // Max and min over a date column keep the date, as the expression adds spans to dates.
        private static object ToMaxMinResult(object value)
        {
            return value is DateTime ? value : Util.ToDouble(value);
        }
        private int CalculateCount(int GNID, string calFieldName, string relationFieldName, string mainRelField)
        {
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名
            string strSqlSum =SqlUtil.GetSelSql("Count(" + calFieldName + ")" , sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            // The unboxing cast needs GetCalculateResult to return a boxed Int32; any other
            // numeric type or DBNull throws InvalidCastException.
            return (int)bll.GetCalculateResult(strSqlSum, paraName1, paraValues1);
        }
        private double CalculateAvg(int GNID, string calFieldName, string relationFieldName, string mainRelField)
        {
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名
            string strSqlSum = SqlUtil.GetSelSql("Avg(" + calFieldName + ")", sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            // Averages go through the same double conversion as sums.
            return Util.ToDouble(bll.GetCalculateResult(strSqlSum, paraName1, paraValues1));
        }
        private object CalculateMax(int GNID, string calFieldName, string relationFieldName, string mainRelField)
        {
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名
            string strSqlSum = SqlUtil.GetSelSql("Max(" + calFieldName + ")", sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            // Through ToMaxMinResult, a DateTime maximum stays a date and every other result
            // becomes a double; CalculateMin below does the same.
            return ToMaxMinResult(bll.GetCalculateResult(strSqlSum, paraName1, paraValues1));
        }
        private object CalculateMin(int GNID, string calFieldName, string relationFieldName, string mainRelField)
        {
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名
            string strSqlSum = SqlUtil.GetSelSql("Min(" + calFieldName + ")", sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            return ToMaxMinResult(bll.GetCalculateResult(strSqlSum, paraName1, paraValues1));
        }
        private object CalculateDefault(int GNID, string calFieldName, string relationFieldName, string mainRelField)
        {
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);
            string sourceName = module.DataViewName;//取待计算表视图名
            // No aggregate here: the query selects calFieldName as given.
            string strSqlSum=SqlUtil.GetSelSql(calFieldName, sourceName, relationFieldName + "=@FieldVal");
            string[] paraName1 = new string[] { "@FieldVal" };
            object objFieldVal = this.MainDs.Tables[0].Rows[0][mainRelField];//关联yfhtGuid
            object[] paraValues1 = new object[] { objFieldVal };
            // The result is returned unconverted, so its type is whatever GetCalculateResult
            // yields for that column.
            return bll.GetCalculateResult(strSqlSum, paraName1, paraValues1);
        }

        /// <summary>
        /// 设置目的表的要设定的值
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        private int SetDestVal(object objValue)
        {
            object val = objValue;
            // A TimeSpan result is reduced to whole units of the destination type, counted in
            // total, so 1 day 3 hours with "hour" gives 27. Unknown types use
            // Days.
            if (objValue is TimeSpan)
            {
                TimeSpan ts = (TimeSpan)objValue;
                switch (this.DestFieldValueType)
                {
                    case "day":
                        // ts.Days is only the whole-day component, truncated toward zero, so 1 day
                        // 23 hours stores 1 and -36 hours stores -1.
                        val = ts.Days;
                        break;
                    case "hour":
                        // The int cast truncates toward zero, so 90 minutes under "hour" gives 1.
                        val = (int)ts.TotalHours;
                        break;
                    case "minute":
                        val = (int)ts.TotalMinutes;
                        break;
                    default:
                        val = ts.Days;
                        break;
                }
            }
            // Results that are not a TimeSpan, such as numbers, dates or strings, reach the update
            // unchanged. Writes go to the module's DataTableName, while the aggregates read
            // DataViewName.
            SysModuleList module = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", DestGNID);
            string destTableName = module.DataTableName;
            string strSql = SqlUtil.GetUpdatesql(destTableName, DestFieldName + "=@FieldVal", DestRelationField + "=@MainFieldVal");
            string[] pName = new string[] { "@FieldVal", "@MainFieldVal" };
            // The match value comes from the same first main row that the aggregates filtered on,
            // read from MainRelationField.
            object mainFieldVal = this.MainDs.Tables[0].Rows[0][MainRelationField];

            object[] pValue = new object[] { val, mainFieldVal };
            // Parameter names and values pair by position: @FieldVal gets the computed value and
            // @MainFieldVal gets the main row's relation value. The returned number is what
            // RunCalculate tests for success.
            return bll.UpdateDestVal(strSql, pName, pValue);
        }

    }
}
