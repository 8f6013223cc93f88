/*
 * Data access queries for budget control. The class reads control configuration rows, looks up
 * module view names in SysModuleList, and sums an amount column in a module's view. The sums can
 * be filtered by a direct link value, a list of group values, a subquery through an entity view,
 * or a single group field. Every query clears and refills the ParamList inherited from DAOBase, so
 * calls on one instance must not be interleaved. AppendCondition and AppendParams add an optional
 * extra filter and its parameters to the entity query and to each sum. Field, view and column
 * names are concatenated into the SQL text; only values become parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace MinoLix.DA.BudgetController
{
    public class BudgetControlDAO : DAOBase
    {
        #region 属性
        /// <summary>
        /// 设置追加的SQL语句维护的条件，如ProjType='外包项目'，不需要前面带where
        /// </summary>
        public string AppendCondition { get { return appendCondition; } set { appendCondition = value; } }
        /// <summary>
        /// When non-empty, this text is wrapped in parentheses and ANDed onto the entity query and
        /// every sum query. It is inserted verbatim, and its placeholders are expected to match
        /// names produced from AppendParams.
        /// </summary>
        private string appendCondition;

        /// <summary>
        /// 设置批量追加的SQL语句维护的参数
        /// </summary>
        public ArrayList AppendParams{ get { return appendParams; } set { appendParams = value; } }
        /// <summary>
        /// Each element becomes a parameter through AddParams. Null means no extra parameters are
        /// added.
        /// </summary>
        private ArrayList appendParams;

        #endregion

        #region 获取控制明细配置数据
        /// <summary>
        /// 获取控制明细配置数据
        /// </summary>
        /// <param name="funId">主动控制被动的功能ID</param>
        /// <returns></returns>
        public DataSet GetDetailControlledConfig(int funId)
        {
            // This matches configuration detail rows on the controlled input module id. All
            // columns of every matching row are returned.
            string sqlStr = SqlUtil.GetSelSql("*", "EMBudgetdominateConfigDetail", "BecontrolledInputGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取控制主数据配置数据
        /// <summary>
        /// 获取功能模块设置存储值
        /// </summary>
        /// <param name="guid">控制子表中EMGUID，全局唯一标识</param>
        /// <returns></returns>
        public DataSet GetMasterControlledConfig(string guid)
        {
            // Looks up the master configuration row by its EMGUID.
            string sqlStr = SqlUtil.GetSelSql("*", "EMBudgetdominateConfigMaster", "EMGUID=@guid");
            ParamList.Clear();
            ParamList.Add("@guid", guid);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取控制子表中控制类型数据
        /// <summary>
        /// 获取功能模块设置存储值
        /// </summary>
        /// <param name="guid">控制子表中EMGUID，全局唯一标识</param>
        /// <returns></returns>
        public DataSet GetCurrentControlledConfig(string guid)
        {
            // Reads detail configuration rows by EMGUID, whereas GetDetailControlledConfig reads
            // them by the controlled module id.
            string sqlStr = SqlUtil.GetSelSql("*", "EMBudgetdominateConfigDetail", "EMGUID=@guid");
            ParamList.Clear();
            ParamList.Add("@guid", guid);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取主控实体成本字段记录集
        /// <summary>
        /// 获取主控实体成本字段记录集
        /// </summary>
        /// <param name="funId">当前模块编号</param>
        /// <param name="keyField">主键字段名称</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <returns>当前记录集</returns>
        public DataSet GetEntityThroughFieldData(int funId, string keyField, string keyFieldVal)
        {
            // The view name comes from the first SysModuleList row for funId. If the id has no
            // row, Rows[0] throws IndexOutOfRangeException. The key field name becomes part of the
            // SQL text.
            string viewName = GetSysModule(funId).Tables[0].Rows[0]["数据视图名称"].ToString();
            string sqlStr = SqlUtil.GetSelSql("*", viewName, keyField + "=@keyFieldVal");
            if (!string.IsNullOrEmpty(appendCondition))
            {
                // The extra condition is appended to the end of the generated select, so it ends
                // up as "... keyField=@keyFieldVal and (condition)".
                sqlStr = sqlStr + " and (" + appendCondition + ")";
            }
            // ParamList is cleared only after the view lookup, because GetSysModule itself clears
            // ParamList and fills it with @funId. Adding parameters before that call would lose
            // them. Every method here follows this order.
            ParamList.Clear();
            ParamList.Add("@keyFieldVal", keyFieldVal);
            // The append parameters go in after the key value, so one ParamList carries both the
            // fixed and the appended placeholders.
            this.AddParams(ParamList);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取主控数据
        /// <summary>
        /// 获取主控数据
        /// </summary>
        /// <param name="funId">主控菜单ID</param>
        /// <param name="keyVal">主键值</param>
        /// <returns></returns>
        public DataSet GetTableData(int funId, string keyVal)
        {
            // This overload takes both the view and the key field name from the module's
            // SysModuleList row.
            DataRow drSysMudule = GetSysModule(funId).Tables[0].Rows[0];
            string viewName = drSysMudule["数据视图名称"].ToString();
            string keyFieldName = drSysMudule["关键字段名称"].ToString();
            string sqlStr = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyVal");
            ParamList.Clear();
            ParamList.Add("@keyVal", keyVal);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取主控数据
        /// <summary>
        /// 获取主控数据
        /// </summary>
        /// <param name="funId">主控菜单ID</param>
        /// <param name="fieldName">关键字段名称</param>
        /// <param name="keyVal">主键值</param>
        /// <returns></returns>
        public DataSet GetTableData(int funId, string fieldName, string keyVal)
        {
            DataRow drSysMudule = GetSysModule(funId).Tables[0].Rows[0];
            string viewName = drSysMudule["数据视图名称"].ToString();
            // This overload uses the caller's field name instead of the module's configured key
            // field. It still uses the module's view.
            string keyFieldName = fieldName;
            string sqlStr = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyVal");
            ParamList.Clear();
            ParamList.Add("@keyVal", keyVal);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取主控实体成本字段记录集
        /// <summary>
        /// 获取主控实体成本字段记录集
        /// </summary>
        /// <param name="funId">当前模块编号</param>
        /// <param name="throughGroupFieldName">通过主控分组字段</param>
        /// <param name="throughGroupFieldVal">通过主控分组字段</param>
        /// <returns>当前记录集</returns>
        public DataSet GetChargeThroughGroupData(int funId, string throughGroupFieldName, string throughGroupFieldVal)
        {
            string viewName = GetSysModule(funId).Tables[0].Rows[0]["数据视图名称"].ToString();
            // Unlike the entity query, this one does not add AppendCondition or AppendParams.
            string sqlStr = SqlUtil.GetSelSql("*", viewName, throughGroupFieldName + "=@throughGroupFieldVal");
            ParamList.Clear();
            ParamList.Add("@throughGroupFieldVal", throughGroupFieldVal);
            return DaoService.GetDBDataSet(sqlStr, ParamList);
        }
        #endregion

        #region 获取系统模块设置
        /// <summary>
        /// 获得系统模块设置
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetSysModule(int funId)
        {
            // Every view lookup in this class goes through this query, which overwrites ParamList
            // with @funId.
            string strSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }
        #endregion

        #region 按楼层设置获取从控数据
        /// <summary>
        /// 获取受控数据 ，根据主控分组数据定位数据
        /// </summary>
        /// <param name="controlledField">受控制字段名称</param>
        /// <param name="controlledFunId">受控模块ID</param>
        /// <param name="controlledGroupField">受控分组字段名称</param>
        /// <param name="chargeDs">主控分组数据</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledGroupFieldVal(string controlledField, int controlledFunId, string controlledGroupField, DataSet chargeDs)
        {
            // The view is resolved first because GetSysModule resets ParamList. After that, this
            // method builds its own where clause.
            string strSysModule = GetSysModule(controlledFunId).Tables[0].Rows[0]["数据视图名称"].ToString();
            StringBuilder whereStr = new StringBuilder();
            List<object> groupVals = new List<object>();
            // The IN list gets one numbered placeholder per row of chargeDs, reading each row's
            // value from the column named by controlledGroupField. For example, two rows give
            // "field in(@groupVal0,@groupVal1)". An empty or missing chargeDs skips the IN filter
            // entirely.
            if (!DataSetUtil.IsEmptyRows(chargeDs))
            {
                whereStr.Append(controlledGroupField + " in(");
                foreach (DataRow row in chargeDs.Tables[0].Rows)
                {
                    whereStr.Append("@groupVal" + groupVals.Count.ToString());
                    groupVals.Add(row[controlledGroupField].ToString());
                    whereStr.Append(",");
                }
                // This drops the comma left after the last placeholder before the list is closed.
                whereStr.Remove(whereStr.Length - 1, 1);
                whereStr.Append(")");
            }
            if (!string.IsNullOrEmpty(appendCondition))
            {
                // The " and " joiner is added only when an IN clause was written first. Otherwise
                // the parenthesized condition stands alone as the whole filter.
                whereStr.Append((whereStr.Length > 0 ? " and (" : "(") + appendCondition + ")");
            }

            // The sum is aliased as "money", and the result is read back under that name below.
            string strSql = SqlUtil.GetSelSql("sum(" + controlledField + ") as " + "money", strSysModule, whereStr.ToString());
            ParamList.Clear();
            // Parameters are named with the same index used for the placeholders, so @groupValN
            // receives the Nth row's value.
            for (int i = 0; i < groupVals.Count; i++)
            {
                ParamList.Add("@groupVal" + i.ToString(), groupVals[i]);
            }
            AddParams(ParamList);
            DataSet queryDs = DaoService.GetDBDataSet(strSql, ParamList);
            double result = 0; //累计申请数
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                // An empty result or a null sum, such as when no rows match, gives 0. Otherwise
                // the text is parsed with double.Parse, which uses the current culture's number
                // format.
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0]["money"].ToString()) ? 0 : double.Parse(queryDs.Tables[0].Rows[0]["money"].ToString());
            }
            return result;
        }
        #endregion

        #region 获取累计金额按车间设置获取全局数据
        /// <summary>
        /// 获取受控数据 ，根据主控编码定位数据
        /// </summary>
        /// <param name="controlledField">受控制字段名称</param>
        /// <param name="controlledFunId">受控模块ID</param>
        /// <param name="throughLinkField">关联字段名称</param>
        /// <param name="mainCtrlFieldVal">主控字段值</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledFieldVal(string controlledField, int controlledFunId, string throughLinkField, string mainCtrlFieldVal)
        {
            // This overload sums rows whose link field equals the master value, with no group
            // filter.
            string strSysModule = GetSysModule(controlledFunId).Tables[0].Rows[0]["数据视图名称"].ToString();

            StringBuilder whereStr = new StringBuilder(throughLinkField + "=@mainCtrlFieldVal");
            
            if (!string.IsNullOrEmpty(appendCondition))
            {
                whereStr.Append(" and (" + appendCondition + ")");
            }

            // The alias equals the summed column's name, so the value is read back under
            // controlledField.
            string strSql = SqlUtil.GetSelSql("sum(" + controlledField + ") as " + controlledField, strSysModule,whereStr.ToString());
            ParamList.Clear();
            ParamList.Add("@mainCtrlFieldVal", mainCtrlFieldVal);
      
            this.AddParams(ParamList);

            DataSet queryDs= DaoService.GetDBDataSet(strSql, ParamList);
          
            double result = 0; //累计申请数
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0][controlledField].ToString())? 0: double.Parse(queryDs.Tables[0].Rows[0][controlledField].ToString());
            }
            return result;
        }
        #endregion

        #region 获取累计金额按车间设置获取全局数据
        /// <summary>
        /// 获取受控数据 ，根据主控编码定位数据
        /// </summary>
        /// <param name="controlledField">受控制字段名称</param>
        /// <param name="controlledFunId">受控模块ID</param>
        /// <param name="throughLinkField">关联字段名称</param>
        /// <param name="mainCtrlFieldVal">主控字段值</param>
        /// <param name="BecontrolledGroupField">受控分组字段名称</param>
        /// <param name="BecontrolledGroupFieldVal">受控分组字段值</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledFieldVal(string controlledField, int controlledFunId, string throughLinkField, string mainCtrlFieldVal, string BecontrolledGroupField, string BecontrolledGroupFieldVal)
        {
            string strSysModule = GetSysModule(controlledFunId).Tables[0].Rows[0]["数据视图名称"].ToString();

            StringBuilder whereStr = new StringBuilder(throughLinkField + "=@mainCtrlFieldVal");
            if (!string.IsNullOrEmpty(appendCondition))
            {
                whereStr.Append(" and (" + appendCondition + ")");
            }
            // The group filter is ANDed after any appended condition. Its placeholder is named
            // @BecontrolledGroupField but carries the group field's value.
            whereStr.Append(" and (" + BecontrolledGroupField + "=@BecontrolledGroupField)");
            string strSql = SqlUtil.GetSelSql("sum(" + controlledField + ") as " + controlledField, strSysModule,whereStr.ToString());
            ParamList.Clear();
            ParamList.Add("@mainCtrlFieldVal", mainCtrlFieldVal);
            ParamList.Add("@BecontrolledGroupField", BecontrolledGroupFieldVal);
            this.AddParams(ParamList);

            DataSet queryDs = DaoService.GetDBDataSet(strSql, ParamList);
            double result = 0; //累计申请数
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0][controlledField].ToString())? 0: double.Parse(queryDs.Tables[0].Rows[0][controlledField].ToString());
            }
            return result;
        }
        #endregion

        #region 获取累计金额按车间设置获取全局数据
        /// <summary>
        /// 获取受控数据 ，根据主控编码定位数据
        /// </summary>
        /// <param name="ctrlFieldName">受控制字段名称</param>
        /// <param name="detailFunId">受控模块ID</param>
        /// <param name="EntitylinkField">实体关联字段名称</param>
        /// <param name="masterKeyVal">主控字段值</param>
        /// <param name="entityThroughFieldName">实体主控字段名称</param>
        /// <param name="entityThroughFunId">实体模块ID</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledFieldVal(string ctrlFieldName,int detailFunId, string EntitylinkField,string masterKeyVal, string  entityThroughFieldName, int entityThroughFunId)
        {
            // Two views are resolved: the detail view that is summed and the entity view used in
            // the subquery. Both lookups finish before ParamList is cleared below.
            string strSysModule = GetSysModule(detailFunId).Tables[0].Rows[0]["数据视图名称"].ToString();
            string strEntityModule = GetSysModule(entityThroughFunId).Tables[0].Rows[0]["数据视图名称"].ToString();

            // Detail rows are chosen through the entity view. For example, link field X, entity
            // view V and through field T give "X in (select X from V where T=@mainCtrlFieldVal)".
            // The same column name must exist in both views.
            StringBuilder whereStr = new StringBuilder(EntitylinkField + " in (select " + EntitylinkField + " from " + strEntityModule +" where " + entityThroughFieldName+ "=@mainCtrlFieldVal)");
            if (!string.IsNullOrEmpty(appendCondition))
            {
                whereStr.Append(" and (" + appendCondition + ")");
            }
            string strSql = SqlUtil.GetSelSql("sum(" + ctrlFieldName + ") as " + ctrlFieldName, strSysModule, whereStr.ToString());
            ParamList.Clear();
            ParamList.Add("@mainCtrlFieldVal", masterKeyVal);
            this.AddParams(ParamList);

            DataSet queryDs = DaoService.GetDBDataSet(strSql, ParamList);
            double result = 0; //累计申请数
            // As in the other sums, an empty result or a null sum yields 0 instead of throwing.
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString())? 0:double.Parse(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString());
            }
            return result;
        }
        #endregion

        #region 获取累计金额按车间设置获取全局数据
        /// <summary>
        /// 获取受控数据 ，根据主控编码定位数据
        /// </summary>
        /// <param name="ctrlFieldName">受控制字段名称</param>
        /// <param name="detailFunId">受控模块ID</param>
        /// <param name="EntitylinkField">实体关联字段名称</param>
        /// <param name="masterKeyVal">主控字段值</param>
        /// <param name="entityThroughFieldName">实体主控字段名称</param>
        /// <param name="entityThroughFunId">实体模块ID</param>
        /// <param name="BecontrolledGroupField">受控分组字段名称</param>
        /// <param name="BecontrolledGroupFieldVal">受控分组字段值</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledFieldVal(string ctrlFieldName, int detailFunId, string EntitylinkField, string masterKeyVal, string entityThroughFieldName, int entityThroughFunId
                    , string BecontrolledGroupField, string BecontrolledGroupFieldVal)
        {
            string strSysModule = GetSysModule(detailFunId).Tables[0].Rows[0]["数据视图名称"].ToString();
            string strEntityModule = GetSysModule(entityThroughFunId).Tables[0].Rows[0]["数据视图名称"].ToString();

            // This builds the same entity subquery as the six-argument overload, then narrows it
            // by one group value.
            StringBuilder whereStr = new StringBuilder(EntitylinkField + " in (select " + EntitylinkField + " from " + strEntityModule + " where " + entityThroughFieldName + "=@mainCtrlFieldVal)");
            if (!string.IsNullOrEmpty(appendCondition))
            {
                whereStr.Append(" and (" + appendCondition + ")");
            }
            // The group condition comes after AppendCondition, so both must hold. Its parameter is
            // added after @mainCtrlFieldVal.
            whereStr.Append(" and (" + BecontrolledGroupField + "=@BecontrolledGroupField)");
            string strSql = SqlUtil.GetSelSql("sum(" + ctrlFieldName + ") as " + ctrlFieldName, strSysModule, whereStr.ToString());
            ParamList.Clear();
            ParamList.Add("@mainCtrlFieldVal", masterKeyVal);
            ParamList.Add("@BecontrolledGroupField", BecontrolledGroupFieldVal);
            this.AddParams(ParamList);

            DataSet queryDs = DaoService.GetDBDataSet(strSql, ParamList);
            double result = 0; //累计申请数
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString()) ? 0 : double.Parse(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString());
            }
            return result;
        }
        #endregion

        #region 获取累计金额按车间设置获取全局数据
        /// <summary>
        /// 获取受控数据 ，根据主控编码定位数据
        /// </summary>
        /// <param name="ctrlFieldName">受控制字段名称</param>
        /// <param name="detailFunId">受控模块ID</param>
        /// <param name="EntitylinkField">实体关联字段名称</param>
        /// <param name="masterKeyVal">主控字段值</param>
        /// <param name="entityThroughFieldName">实体主控字段名称</param>
        /// <param name="entityThroughFunId">实体模块ID</param>
        /// <param name="masterGroupThroughField">主控分组字段名称</param>
        /// <param name="controlledGroupField">受控分组字段名称</param>
        /// <param name="chargeDs">主控分组数据</param>
        /// <returns>反回累计金额</returns>
        public double GetSumControlledGroupFieldVal(string ctrlFieldName, int detailFunId, string EntitylinkField, string masterKeyVal, string entityThroughFieldName, int entityThroughFunId
                                    , string masterGroupThroughField, string controlledGroupField, DataSet chargeDs)
        {
            string strSysModule = GetSysModule(detailFunId).Tables[0].Rows[0]["数据视图名称"].ToString();
            string strEntityModule = GetSysModule(entityThroughFunId).Tables[0].Rows[0]["数据视图名称"].ToString();

            StringBuilder whereStr = new StringBuilder(EntitylinkField + " in (select " + EntitylinkField + " from " + strEntityModule + " where " + entityThroughFieldName + "=@mainCtrlFieldVal)");
            List<object> groupVals = new List<object>();
            // When chargeDs has rows, an IN list over the controlled group field is ANDed after
            // the entity subquery, with one placeholder per row.
            if (!DataSetUtil.IsEmptyRows(chargeDs))
            {
                whereStr.Append(" and (");
                whereStr.Append(controlledGroupField + " in(");
                foreach (DataRow row in chargeDs.Tables[0].Rows)
                {
                    whereStr.Append("@groupVal" + groupVals.Count.ToString());
                    groupVals.Add(row[controlledGroupField].ToString());
                    whereStr.Append(",");
                }
                whereStr.Remove(whereStr.Length - 1, 1);
                // The first parenthesis closes the IN list and the second closes the " and ("
                // group opened above.
                whereStr.Append("))");
            }
            if (!string.IsNullOrEmpty(appendCondition))
            {
                whereStr.Append(" and (" + appendCondition + ")");
            }
            string strSql = SqlUtil.GetSelSql("sum(" +ctrlFieldName + ") as " +ctrlFieldName, strSysModule, whereStr.ToString());
            ParamList.Clear();
            ParamList.Add("@mainCtrlFieldVal", masterKeyVal);
            // Group placeholders are numbered from 0 in row order, matching the names written into
            // the where clause.
            for (int i = 0; i < groupVals.Count; i++)
            {
                ParamList.Add("@groupVal" + i.ToString(), groupVals[i]);
            }
            this.AddParams(ParamList);

            DataSet queryDs = DaoService.GetDBDataSet(strSql, ParamList);
            double result = 0; //累计申请数
            if (!DataSetUtil.IsEmptyRows(queryDs))
            {
                result = string.IsNullOrEmpty(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString()) ? 0 : double.Parse(queryDs.Tables[0].Rows[0][ctrlFieldName].ToString());
            }
            return result;
        }
        #endregion ,


        /// <summary>
        /// 添加追加的参数
        /// </summary>
        private void AddParams(EMParameterList paraList)
        {
            if (appendParams != null)
            {
                for (int i = 0; i < appendParams.Count; i++)
                {
                    paraList.Add("@" + appendParams[i].ToString(), appendParams[i]);
                }
            }
        }
        #region 经费分类
        /// <summary>
        /// 获取下一阶段的经费分类
        /// </summary>
        /// <param name="masterGroupThroughField"></param>
        /// <param name="currentLevel"></param>
        /// <returns></returns>
        public DataSet GetSubordinateField(string masterGroupThroughField, string currentLevel)
        {
            // The branches are checked in order from first to third level, using Contains. A name
            // matching none of the three returns null, so callers must handle a null result.
            DataSet ds = null;
            if (masterGroupThroughField.Contains("一级分类名称"))
            {
                // A first-level name returns the second- and third-level names under currentLevel.
                ds = GetSecondLevelData(currentLevel);
            }
            else if(masterGroupThroughField.Contains("二级分类名称"))
            {
                ds=GetThirdLevelData(currentLevel);
            }
            else if (masterGroupThroughField.Contains("三级分类名称"))
            {
                // The third level has nothing below it, so this builds a one-row table holding
                // currentLevel under the 三级分类名称 column. That matches the column GetThirdLevelData
                // returns, so callers see the same shape.
                ds = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("三级分类名称", typeof(string));
                DataRow dr = dt.NewRow();
                dr["三级分类名称"] = currentLevel;
                dt.Rows.Add(dr);
                ds.Tables.Add(dt);
            }
            return ds;
        }
        /// <summary>
        /// 获取二级经费分类和三级经费分类
        /// </summary>
        /// <param name="firstLevel"></param>
        /// <returns></returns>
        private DataSet GetSecondLevelData(string firstLevel)
        {
            // Rows with an empty third-level name are kept here, unlike in GetThirdLevelData.
            string strSql = SqlUtil.GetSelSql("二级分类名称,三级分类名称", "经费分类表", "一级分类名称=@firstLevel");
            ParamList.Clear();
            ParamList.Add("@firstLevel", firstLevel);
            return DaoService.GetDBDataSet(strSql,ParamList);
        }
        /// <summary>
        ///获取第一个有三级分类数据
        /// </summary>
        /// <param name="secondLevel"></param>
        /// <returns></returns>
        private DataSet GetThirdLevelData(string secondLevel)
        {
            // Rows whose third-level name is null are excluded, so only subcategories that
            // actually have a third level are returned.
            string strSql = SqlUtil.GetSelSql("三级分类名称","经费分类表", "二级分类名称=@secondLevel and 三级分类名称 is not null");
            ParamList.Clear();
            ParamList.Add("@secondLevel", secondLevel);
            return DaoService.GetDBDataSet(strSql,ParamList);
        }

        /// <summary>
        /// 获取经费组数据
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public DataSet GetOutlayGroupData(string groupId)
        {
            // Reads the expense category rows for one group id, with all columns.
            string strSql = SqlUtil.GetSelSql("*", "经费分类表", "经费分类编号=@groupId");
            ParamList.Clear();
            ParamList.Add("@groupId", groupId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }
        #endregion

    }
}
