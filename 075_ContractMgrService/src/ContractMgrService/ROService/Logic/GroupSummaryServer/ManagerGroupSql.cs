/*
 * Turns an XML list of report field settings into the select list, GROUP BY list and ORDER BY list
 * of a grouped SQL Server query. The constructor walks each child of the XML root, finds a display
 * caption for the field, brackets its column name and passes it to AppendFieldList,
 * AppendGroupList and AppendOrderList. Each of these adds comma-ended fragments to its own
 * StringBuilder. Select entries are aliased as caption plus a title taken from the StrLanguage
 * fields, which InitUILanguage can overwrite. Group and order entries repeat the same expressions
 * without aliases. Mode and type values match only as exact strings, and an unmatched value adds
 * nothing.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;

namespace ContractMgrService.ROService.Logic.GroupSummaryServer
{
    /// <summary>
    /// 用于管理组成统计报表的Sql
    /// </summary>
    public class ManagerGroupSql
    {
        //全局变量
        string StrLanguageInAllTitle = "总计值";
        /// <summary>
        /// These titles are appended to the caption in select-list aliases; for example, caption 金额
        /// with the maximum title gives the alias '金额最大值'. Each default stays in force unless
        /// InitUILanguage finds a replacement row.
        /// </summary>
        string StrLanguageMaxValueTitle = "最大值";
        string StrLanguageMinValueTitle = "最小值";
        string StrLanguageAvarageValueTitle = "平均值";
        string StrLanguageCountTitle = "数目";
        string StrLanguageAccordYearTitle = "按年";
        string StrLanguageAccordSeasonTitle = "按季节";
        string StrLanguageAccordMonthTitle = "按月";
        string StrLanguageAccordWeekTitle = "按周";
        string StrLanguageAccordDayTitle = "按日";

        //属性
        /// <summary>
        /// 分组的结果
        /// </summary>
        public string CommandFieldList = "";
        /// <summary>
        /// 分组的字符串
        /// </summary>
        public string GruopByString = "";
        /// <summary>
        /// 排序的字符串
        /// </summary>
        public string OrderByString = "";

        ///<summary>
        /// 构造函数
        /// </summary>
        /// <param name="SysBaseViewConfig">系统视图语言数据集</param>
        /// <param name="tableOrViewName">表名或者视图名字</param>
        /// <param name="CommonGroupXML">用户实际选择的参数</param>
        /// <param name="language">语种</param>
        public ManagerGroupSql(DataSet SysBaseViewConfig, string tableOrViewName, string CommonGroupXML, string language)
        {
            //获得Xml转换成对象
            XmlDocument xmlSource = MinoLix.Util.Xml.XmlOperator.Load(CommonGroupXML);
            // There are three separate builders because one field can contribute to the select
            // list, GROUP BY and ORDER BY at once, and each list is trimmed and stored on its own.
            StringBuilder strGroupBy = new StringBuilder();
            StringBuilder strOrderBy = new StringBuilder();
            StringBuilder strFieldList = new StringBuilder();

            //遍历每个字段选择的分组设置
            foreach (XmlNode nodeField in xmlSource.DocumentElement.ChildNodes)
            {
                //字段名称
                string fieldName = nodeField.SelectSingleNode("ParticipateFieldName").InnerText;
                //参与模式
                string fieldType = nodeField.SelectSingleNode("ParticipateMode").InnerText;
                //运算类型
                string opType = nodeField.SelectSingleNode("OperationType").InnerText;
                //日期类型
                string dateType = nodeField.SelectSingleNode("DateOperationType").InnerText;
                //排序类型
                string sortType = nodeField.SelectSingleNode("SortType").InnerText;
                //获得对应语言字段名称
                string LanguageFieldName = fieldName;
                // The lookup uses the raw field name, before bracketing, and if no caption row
                // matches, LanguageFieldName stays equal to fieldName. Each setting node read
                // above must contain all five child elements: a missing one makes SelectSingleNode
                // return null, and the InnerText access then throws.
                GetLanguageField(SysBaseViewConfig, tableOrViewName, fieldName, language, out LanguageFieldName);
                //SQL中使用的列名
                string columnName = QuoteColumnName(fieldName);
                //字段列表
                AppendFieldList(strFieldList, columnName, LanguageFieldName, fieldType, opType, dateType);
                //分组
                AppendGroupList(strGroupBy, columnName, columnName, fieldType, dateType);
                //排序
                AppendOrderList(strOrderBy, columnName, columnName, fieldType, opType, dateType, sortType);
            }
            // Every appended fragment ends with a comma, so trimming trailing commas finishes the
            // list; for example "[A] AS 'a' ,[B] AS 'b' ," becomes "[A] AS 'a' ,[B] AS 'b' ". With
            // no matching fields the result is an empty string.
            CommandFieldList = strFieldList.ToString().TrimEnd(new char[] { ',' });
            // Only 分组 and 日期分组 fields add to this list, so a report made only of 运算 fields leaves
            // GruopByString empty.
            GruopByString = strGroupBy.ToString().TrimEnd(new char[] { ',' });
            // Entries keep their sort suffix, so after trimming the ORDER BY text can still end
            // with " DESC " or a space.
            OrderByString = strOrderBy.ToString().TrimEnd(new char[] { ',' });
        }

        #region 私有函数

        /// <summary>
        /// 将字段名称转换为带方括号的SQL列名
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            // Brackets the name as a SQL Server identifier and doubles any closing bracket inside
            // it: a]b becomes [a]]b], and null becomes [].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 初始化界面语言
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        private void InitUILanguage(string language)
        {
            //SQL语言
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql(language, EMEnum.SysBaseViewTable.EMUILanguage.ToString(), "ID in(292,293,294,295,296,297,298,299,300,301)");
            //数据库操作
            using (DataSet ds = DataAccessCreator.Create().GetDBDataSetWithSchema(strSql, null, SchemaType.Mapped))
            {
                //过滤记录
                DataRow[] selRows ;

                // The query asks for IDs 292 to 301. Each block takes the first row with one ID
                // and copies the value in the column named by language into one title field: 297
                // total, 298 max, 299 min, 300 average, 301 count, 292 year, 293 season, 294
                // month, 295 week, 296 day. language must name a column of the result, otherwise
                // the indexer throws.
                selRows = ds.Tables[0].Select("ID=297");
                // If this ID is missing from the result, the title keeps its built-in default.
                if (selRows.Length > 0)
                {
                    StrLanguageInAllTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=298");
                if (selRows.Length > 0)
                {
                    StrLanguageMaxValueTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=299");
                if (selRows.Length > 0)
                {
                    StrLanguageMinValueTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=300");
                if (selRows.Length > 0)
                {
                    StrLanguageAvarageValueTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=301");
                if (selRows.Length > 0)
                {
                    StrLanguageCountTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=292");
                if (selRows.Length > 0)
                {
                    StrLanguageAccordYearTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=293");
                if (selRows.Length > 0)
                {
                    StrLanguageAccordSeasonTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=294");
                if (selRows.Length > 0)
                {
                    StrLanguageAccordMonthTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=295");
                if (selRows.Length > 0)
                {
                    StrLanguageAccordWeekTitle = selRows[0][language].ToString();
                }

                selRows = ds.Tables[0].Select("ID=296");
                if (selRows.Length > 0)
                {
                    StrLanguageAccordDayTitle = selRows[0][language].ToString();
                }
            }
        }


        /// <summary>
        /// 获得语言字段的对应字段
        /// </summary>
        /// <param name="tableOrViewName"></param>
        /// <param name="StrFieldName"></param>
        /// <returns></returns>
        private void GetLanguageField(DataSet languageDs, string tableOrViewName, string StrFieldName, string language, out string LanguageFieldName)
        {
            // Starts from the raw field name, so a field with no caption row still gets a usable
            // alias.
            LanguageFieldName = StrFieldName;
            // Builds a DataTable.Select filter on the 字段名称 and 视图名称 columns. Single quotes are
            // doubled because the values sit inside quoted literals, so a'b is matched as 'a''b'.
            // A null name or view becomes an empty literal.
            string filterString = "字段名称='" + (StrFieldName ?? "").Replace("'", "''") + "' AND 视图名称='" + (tableOrViewName ?? "").Replace("'", "''") + "'";
            // Only the first table of the language DataSet is searched.
            DataRow[] selRows = languageDs.Tables[0].Select(filterString);
            if (selRows.Length > 0)
            {
                // The first matching row wins, and its column named by language supplies the
                // caption, so language must be a column of that table.
                LanguageFieldName = selRows[0][language].ToString();
            }

        }

        /// <summary>
        /// 按照年进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordYearFieldName(string fieldName, string accordYearString)
        {
            // In the two-argument alias form, the alias is fieldName and the suffix joined without
            // quotes; for example d and Y give " (DATEPART(yyyy ,d)) AS dY ".
            return " (DATEPART(yyyy ," + fieldName + ")) AS " + fieldName + accordYearString + " ";             
        }


        /// <summary>
        /// 按照月进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordMonthFieldName(string fieldName, string accordMonth)
        {

            // Packs year and month into one integer: year 2021, month 7 gives 2021*100+7 = 202107.
            // Since a month never exceeds 12, integer order matches calendar order.
            return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(mm ," + fieldName + ")) AS  " + fieldName + accordMonth + " ";                        
        }


        /// <summary>
        /// 按照日进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordDayFieldName(string fieldName, string accordDay)
        {
          // The day key is year*10000+month*100+day: year 2021, month 7, day 5 gives 20210705.
          // Month and day both stay below 100, so integer order is date order.
          return " (DATEPART(yyyy ," + fieldName + ")*10000+DATEPART(mm ," + fieldName + ")*100+ DATEPART(dd ," + fieldName + ")) AS " + fieldName + accordDay + " ";            
        }


        /// <summary>
        /// 按照周进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordWeekFieldName(string fieldName, string accordWeek)
        {
           // The week key is year*100+week, so week 3 of 2021 gives 202103. DATEPART(ww) follows
           // the server's DATEFIRST setting and restarts at 1 each January, so a calendar week
           // that crosses the year boundary gets two keys.
           return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(ww ," + fieldName + ")) AS " + fieldName + accordWeek + " "; 
        }

        /// <summary>
        /// 按照季节 进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordSeasonFieldName(string fieldName, string accordSeason)
        {
            // Quarter runs from 1 to 4, so a multiplier of 10 is enough: quarter 3 of 2021 gives
            // 20213.
            return " (DATEPART(yyyy ," + fieldName + ")*10+DATEPART(q," + fieldName + ")) AS " + fieldName + accordSeason + " ";            
        }

        /// <summary>
        /// 数值分组求和
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingBySUMFieldName(string fieldName, string bySum)
        {
            // SUM, like the other SQL aggregates here, skips rows where the field is null.
            return " SUM(" + fieldName + ") AS  " + fieldName + bySum + "  ";                        
        }

        /// <summary>
        /// 数值分组求最大值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMAXFieldName(string fieldName, string byMAX)
        {
           return " MAX(" + fieldName + ") AS  " + fieldName + byMAX + " ";
        }

        /// <summary>
        /// 数值分组求最小值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMINFieldName(string fieldName, string byMIN)
        {
            return " MIN(" + fieldName + ") AS  " + fieldName + byMIN + " ";
        }

        /// <summary>
        /// 数值分组求平均数
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByAVGFieldName(string fieldName, string byAVG)
        {
            return " AVG(" + fieldName + ") AS  " + fieldName + byAVG + " ";
        }

        /// <summary>
        /// 数值分组求数目
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByCountFieldName(string fieldName, string byCount)
        {
            // Count(field) counts only the non-null values of the field, not all rows in the
            // group.
            return " Count(" + fieldName + ") AS  " + fieldName + byCount + " ";
        }

        /// <summary>
        /// 按照年进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordYear(string fieldName)
        {
            // These unaliased forms feed GROUP BY and ORDER BY. They must compute the same
            // expression as the aliased forms in the select list, because SQL Server requires each
            // non-aggregated select expression to appear in GROUP BY.
            return " (DATEPART(yyyy ," + fieldName + "))  ";
        }


        /// <summary>
        /// 按照月进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordMonth(string fieldName)
        {

            return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(mm ," + fieldName + "))  ";
        }


        /// <summary>
        /// 按照日进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordDay(string fieldName)
        {
            return " (DATEPART(yyyy ," + fieldName + ")*10000+DATEPART(mm ," + fieldName + ")*100+ DATEPART(dd ," + fieldName + "))  ";
        }


        /// <summary>
        /// 按照周进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordWeek(string fieldName)
        {
            return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(ww ," + fieldName + "))  ";
        }

        /// <summary>
        /// 按照季节 进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordSeason(string fieldName)
        {
            // This uses the same year*10+quarter arithmetic as the select-list form, so the
            // grouping and the displayed key agree.
            return " (DATEPART(yyyy ," + fieldName + ")*10+DATEPART(q," + fieldName + ")) ";
        }

        /// <summary>
        /// 数值分组求和
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingBySUM(string fieldName)
        {
            // ORDER BY repeats this aggregate expression instead of referring to the select alias.
            return " SUM(" + fieldName + ")   ";
        }

        /// <summary>
        /// 数值分组求最大值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMAX(string fieldName)
        {
            return " MAX(" + fieldName + ")  ";
        }

        /// <summary>
        /// 数值分组求最小值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMIN(string fieldName)
        {
            return " MIN(" + fieldName + ")  ";
        }

        /// <summary>
        /// 数值分组求平均数
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByAVG(string fieldName)
        {
            return " AVG(" + fieldName + ")  ";
        }

        /// <summary>
        /// 数值分组求数目
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByCount(string fieldName)
        {
            return " Count(" + fieldName + ")  ";
        }

        /// <summary>
        /// 按照年进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordYearFieldName(string fieldName, string languageFIeldName, string accordYearString)
        {
            // AppendFieldList uses the three-argument form. The expression is computed on the
            // bracketed column, and the alias is caption plus title in single quotes; for example
            // [D], 日期 and 按年 give " (DATEPART(yyyy ,[D])) AS '日期按年' ". The caller has already
            // doubled any quotes in the caption.
            return " (DATEPART(yyyy ," + fieldName + ")) AS '" + languageFIeldName + accordYearString + "' ";
        }


        /// <summary>
        /// 按照月进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordMonthFieldName(string fieldName, string languageFIeldName, string accordMonth)
        {

            return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(mm ," + fieldName + ")) AS  '" + languageFIeldName + accordMonth + "' ";
        }


        /// <summary>
        /// 按照日进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordDayFieldName(string fieldName, string languageFIeldName, string accordDay)
        {
            return " (DATEPART(yyyy ," + fieldName + ")*10000+DATEPART(mm ," + fieldName + ")*100+ DATEPART(dd ," + fieldName + ")) AS '" + languageFIeldName + accordDay + "' ";
        }


        /// <summary>
        /// 按照周进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordWeekFieldName(string fieldName, string languageFIeldName, string accordWeek)
        {
            return " (DATEPART(yyyy ," + fieldName + ")*100+DATEPART(ww ," + fieldName + ")) AS '" + languageFIeldName + accordWeek + "' ";
        }


        /// <summary>
        /// 按照季节 进行分组 汇总
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string DateGroupingAccordSeasonFieldName(string fieldName, string languageFIeldName, string accordSeason)
        {
            return " (DATEPART(yyyy ," + fieldName + ")*10+DATEPART(q," + fieldName + ")) AS '" + languageFIeldName + accordSeason + "' ";
        }


        /// <summary>
        /// 数值分组求和
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingBySUMFieldName(string fieldName, string languageFIeldName, string bySum)
        {
            // For example, [Amt], 金额 and 总计值 give " SUM([Amt]) AS  '金额总计值'  ".
            return " SUM(" + fieldName + ") AS  '" + languageFIeldName + bySum + "'  ";
        }


        /// <summary>
        /// 数值分组求最大值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMAXFieldName(string fieldName, string languageFIeldName, string byMAX)
        {
            return " MAX(" + fieldName + ") AS  '" + languageFIeldName + byMAX + "' ";
        }


        /// <summary>
        /// 数值分组求最小值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByMINFieldName(string fieldName, string languageFIeldName, string byMIN)
        {
            return " MIN(" + fieldName + ") AS  '" + languageFIeldName + byMIN + "' ";
        }


        /// <summary>
        /// 数值分组求平均数
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByAVGFieldName(string fieldName, string languageFIeldName, string byAVG)
        {
            // AVG returns the column's own type, so on an integer column SQL Server returns a
            // truncated integer average.
            return " AVG(" + fieldName + ") AS  '" + languageFIeldName + byAVG + "' ";
        }


        /// <summary>
        /// 数值分组求数目
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string NumericGroupingByCountFieldName(string fieldName, string languageFIeldName, string byCount)
        {
            return " Count(" + fieldName + ") AS  '" + languageFIeldName + byCount + "' ";
        }


        /// <summary>
        /// 添加字段名称
        /// </summary>
        private void AppendFieldList(StringBuilder FieldNameList, string field, string fieldCaption, string mode, string opType, string dateGroupType)
        {
            // Doubles single quotes so the caption stays inside the quoted alias; a null caption
            // becomes empty.
            fieldCaption = (fieldCaption ?? "").Replace("'", "''");
            // mode chooses the expression: 分组 emits the plain column, 运算 an aggregate and 日期分组 a
            // DATEPART key. Any other mode adds nothing to the select list.
            switch (mode)
            {
                case "分组":
                    // For example, column [Dept] with caption 部门 gives "[Dept] AS '部门' ,".
                    FieldNameList.Append(field + " AS '" + fieldCaption + "' ,");
                    break;
                case "运算":
                    // opType must match one of the five Chinese labels exactly; an unknown
                    // operation leaves the field out of the select list.
                    switch (opType)
                    {
                        case "总计":
                            FieldNameList.Append(NumericGroupingBySUMFieldName(field, fieldCaption, this.StrLanguageInAllTitle) + ",");
                            break;
                        case "最大值":
                            FieldNameList.Append(NumericGroupingByMAXFieldName(field, fieldCaption, this.StrLanguageMaxValueTitle) + ",");
                            break;
                        case "最小值":
                            FieldNameList.Append(NumericGroupingByMINFieldName(field, fieldCaption, this.StrLanguageMinValueTitle) + ",");
                            break;
                        case "平均值":
                            FieldNameList.Append(NumericGroupingByAVGFieldName(field, fieldCaption, this.StrLanguageAvarageValueTitle) + ",");
                            break;
                        case "数目":
                            FieldNameList.Append(NumericGroupingByCountFieldName(field, fieldCaption, this.StrLanguageCountTitle) + ",");
                            break;
                    }
                    break;
                case "日期分组":
                    // The case label for quarters is 按季. The 按季节 text in
                    // StrLanguageAccordSeasonTitle only forms the alias suffix.
                    switch (dateGroupType)
                    {
                        case "按年":
                            FieldNameList.Append(DateGroupingAccordYearFieldName(field, fieldCaption, this.StrLanguageAccordYearTitle) + ",");
                            break;
                        case "按季":
                            FieldNameList.Append(DateGroupingAccordSeasonFieldName(field, fieldCaption, this.StrLanguageAccordSeasonTitle) + ",");
                            break;
                        case "按月":
                            FieldNameList.Append(DateGroupingAccordMonthFieldName(field, fieldCaption, this.StrLanguageAccordMonthTitle) + ",");
                            break;
                        case "按周":
                            FieldNameList.Append(DateGroupingAccordWeekFieldName(field, fieldCaption, this.StrLanguageAccordWeekTitle) + ",");
                            break;
                        case "按日":
                            FieldNameList.Append(DateGroupingAccordDayFieldName(field, fieldCaption, this.StrLanguageAccordDayTitle) + ",");
                            break;
                    }
                    break;
            }

        }

 
        /// <summary>
        /// 添加OrderBY子句
        /// </summary>
        /// <param name="FieldNameList"></param>
        /// <param name="field"></param>
        /// <param name="fieldCaption"></param>
        /// <param name="mode"></param>
        /// <param name="opType"></param>
        /// <param name="dateGroupType"></param>
        /// <param name="sortType"></param>
        private void AppendOrderList(StringBuilder FieldNameList, string field, string fieldCaption, string mode, string opType, string dateGroupType, string sortType)
        {
            //如果不用运算的话就返回空
            if (sortType == "") { return; }
            // ASC and any unrecognized value both become a plain space, so SQL Server's default
            // ascending order applies; only DESC adds a keyword. When called from the constructor,
            // sortType comes from InnerText, which is never null, so ToUpper is safe to reach
            // there.
            switch (sortType.ToUpper()) //将排序方式改为大写
            {
                case "ASC":
                    sortType = " ";
                    break;
                case "DESC":
                    sortType = " DESC ";
                    break;
                default:
                    sortType = " ";
                    break;
            }
            // Matching follows the same mode and type rules as AppendFieldList, but without
            // aliases. For example, a 按月 field sorted DESC adds the month key expression followed
            // by " DESC ,".
            switch (mode)
            {
                case "分组":
                    // For example, a descending group field gives "[Dept] DESC ,".
                    FieldNameList.Append(field + sortType + ",");
                    break;
                case "运算":
                    switch (opType)
                    {
                        case "总计":
                            // Sorting by the aggregate expression orders groups by the computed
                            // value.
                            FieldNameList.Append(NumericGroupingBySUM(field) + sortType + ",");
                            break;
                        case "最大值":
                            FieldNameList.Append(NumericGroupingByMAX(field) + sortType + ",");
                            break;
                        case "最小值":
                            FieldNameList.Append(NumericGroupingByMIN(field) + sortType + ",");
                            break;
                        case "平均值":
                            FieldNameList.Append(NumericGroupingByAVG(field) + sortType + ",");
                            break;
                        case "数目":
                            FieldNameList.Append(NumericGroupingByCount(field) + sortType + ",");
                            break;
                    }
                    break;
                case "日期分组":
                    switch (dateGroupType)
                    {
                        case "按年":
                            FieldNameList.Append(DateGroupingAccordYear(field) + sortType + ",");
                            break;
                        case "按季":
                            FieldNameList.Append(DateGroupingAccordSeason(field) + sortType + ",");
                            break;
                        case "按月":
                            FieldNameList.Append(DateGroupingAccordMonth(field) + sortType + ",");
                            break;
                        case "按周":
                            FieldNameList.Append(DateGroupingAccordWeek(field) + sortType + ",");
                            break;
                        case "按日":
                            FieldNameList.Append(DateGroupingAccordDay(field) + sortType + ",");
                            break;
                    }
                    break;
            }

        }

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="FieldNameList"></param>
        /// <param name="field"></param>
        /// <param name="fieldCaption"></param>
        /// <param name="mode"></param>
        /// <param name="dateGroupType"></param>
        private void AppendGroupList(StringBuilder FieldNameList, string field, string fieldCaption, string mode, string dateGroupType)
        {
            // Builds GROUP BY from plain columns for 分组 and DATEPART keys for 日期分组, and adds
            // nothing for 运算.
            switch (mode)
            {
                case "分组":
                    FieldNameList.Append(field + ",");
                    break;
                case "运算":
                    // Aggregated fields are not grouped, and appending an empty string leaves the
                    // list unchanged.
                    FieldNameList.Append("");
                    break;
                case "日期分组":
                    switch (dateGroupType)
                    {
                        case "按年":
                            // Uses the same year key as the select list, so the grouped expression
                            // matches the selected one.
                            FieldNameList.Append(DateGroupingAccordYear(field) + ",");
                            break;
                        case "按季":
                            FieldNameList.Append(DateGroupingAccordSeason(field) + ",");
                            break;
                        case "按月":
                            FieldNameList.Append(DateGroupingAccordMonth(field) + ",");
                            break;
                        case "按周":
                            FieldNameList.Append(DateGroupingAccordWeek(field) + ",");
                            break;
                        case "按日":
                            FieldNameList.Append(DateGroupingAccordDay(field) + ",");
                            break;
                    }
                    break;
            }

        }

        #endregion
    }
}
