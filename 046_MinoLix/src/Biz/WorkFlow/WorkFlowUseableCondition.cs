/*
 * Decides whether a workflow template may be used for one business record. The constructor reads
 * the function's table, key field and view names from the module configuration and loads every
 * employee-post row. It then builds the comma-joined list of staffed posts and loads the record
 * from the table, throwing if the record is missing. IsUseable loads the template and its posts
 * into dsWorkflow and dsPost and applies its checks in order, stopping at the first failure: the
 * template has posts; in the one-argument overload only, every post is enabled; every post is
 * staffed; and the record meets the template's constraints. The private checks rely on IsUseable
 * having filled dsWorkflow and dsPost first.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Xml;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using DS = MinoLix.Util.DS;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 类名称：WorkFlowUseableCondition
    /// 类描述：根据不同工作流的配置，对数据的允许的情况切换
    /// </summary>
    public class WorkFlowUseableCondition
    {
        #region 私有属性
        private WorkFlowSign workFlowSign;
        private string tableName;
        private string primaryKey;
        private string viewName;
        private DataSet dsPost;
        private DataSet dsWorkflow;
        private DataSet dsEmpPost;
        private DataSet dsEmpInfo;
        private DataSet dsSysModule;
        /// <summary>
        /// Principal post IDs from the caller, compared exactly against each template post in
        /// IsAllPostHasEmp.
        /// </summary>
        private string[] principlePostIdList;
        /// <summary>
        /// Distinct post IDs held by any employee, comma-joined and computed once in the
        /// constructor.
        /// </summary>
        private string postList;
        /// <summary>
        /// Record row loaded from the data table once at construction and reused by the numeric and
        /// string checks; the complex check queries the view instead.
        /// </summary>
        private DataSet _SPSourceDataSet;
        #endregion

        #region 公开属性
        /// <summary>
        /// 功能右配置系统信息对象集
        /// </summary>
        public DataSet DsSysModule
        {
            get { return dsSysModule; }
            set { dsSysModule = value; }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数初始化基本信息
        /// </summary>
        /// <param name="workFlowSign">工作流相关属性</param>
        /// <param name="prinPostIdList">岗位权限ＩＤ列表</param>
        public WorkFlowUseableCondition(WorkFlowSign workFlowSign, string[] prinPostIdList)
        {
            this.workFlowSign = workFlowSign;
            ModuleListDAO moduleListBL = new ModuleListDAO();
            // Rows[0] of the configuration is read without a guard, so a function with no
            // configuration throws here.
            dsSysModule = moduleListBL.GetSysConfigForWF(workFlowSign.Gnid);
            tableName = dsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            primaryKey = dsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();
            viewName = dsSysModule.Tables[0].Rows[0]["数据视图名称"].ToString();
            dsEmpPost = new EmployeeDAO().LXG_GetPostInfoFromEmp();
            dsEmpInfo = new EmployeeDAO().GetEmpInfoById(workFlowSign.UserId);
            this.principlePostIdList = prinPostIdList;
            // Must follow the load of dsEmpPost, which GetHasEmpPost reads.
            this.postList = GetHasEmpPost();

            // Throws when the record is not found, so construction fails for a missing key value.
            _SPSourceDataSet = SourceDataSet();
        }
        #endregion

        #region 功能使用方法

        #region 工作流启用可用性
        /// <summary>
        /// 判断当前的工作流是否可用
        /// </summary>
        /// <param name="postIdList">审批的岗位列表</param>
        /// <returns></returns>
        public bool IsUseable(string WorkflowTempleteID, string[] postIdList)
        {
            // Both overloads overwrite dsWorkflow and dsPost, so one instance checks one template
            // at a time.
            dsWorkflow = new WorkFlowDAO().GetDataSetFromWorkFlowByID(WorkflowTempleteID);
            dsPost = new PostDAO().GetDSByWFTemplateId(WorkflowTempleteID);
            // A template with no posts configured is unusable.
            if (DS.DataSetUtil.IsNull(dsPost))
            {
                return false;
            }

            //选择审批岗位是否有人存在
            if (!IsAllPostHasEmp())
            {
                return false;
            }

            //数值和字符串约束判断，复杂约束判断
            if (!AdvanceConstraintCheck())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断当前的工作流是否可用
        /// </summary>
        /// <returns></returns>
        public bool IsUseable(string WorkflowTempleteID)
        {
            // Differs from the two-argument overload only by also requiring every post to be
            // enabled.
            dsWorkflow = new WorkFlowDAO().GetDataSetFromWorkFlowByID(WorkflowTempleteID);
            dsPost = new PostDAO().GetDSByWFTemplateId(WorkflowTempleteID);
            if (DS.DataSetUtil.IsNull(dsPost))
            {
                return false;
            }

            //选择的工作流岗位是否都是启用的
            if (!IsAllPostStart())
            {
                return false;
            }

            //选择审批岗位是否有人存在
            if (!IsAllPostHasEmp())
            {
                return false;
            }

            //数值和字符串约束判断，复杂约束判断
            if (!AdvanceConstraintCheck())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断当前选择工作流的所有岗位是否启用
        /// </summary>
        /// <returns></returns>
        private bool IsAllPostStart()
        {
            // Compares the text form, so only a Boolean true or the exact string "True" passes,
            // while false, DBNull (empty text) or lower-case "true" fail. A template with no post
            // rows passes.
            foreach (DataRow dr in dsPost.Tables[0].Rows)
            {
                if (dr["启用标志"].ToString() != "True")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获得有人存在的岗位IDList
        /// </summary>
        /// <returns></returns>
        private string GetHasEmpPost()
        {
            string hasPost = string.Empty;
            if (dsEmpPost.Tables[0].Rows.Count == 0)
            {
                hasPost = string.Empty;
            }
            else
            {
                StringBuilder sbPost = new StringBuilder();
                ArrayList arrTemp = new ArrayList();
                for (int i = 0; i < dsEmpPost.Tables[0].Rows.Count; i++)
                {
                    // Each employee row may hold several comma-separated post IDs. Example: rows
                    // "1,2" and "2,3" give "1,2,3", in first-seen order with duplicates dropped.
                    string[] arr = dsEmpPost.Tables[0].Rows[i]["岗位编号"].ToString().Split(',');
                    foreach (string item in arr)
                    {
                        if (arrTemp.IndexOf(item) == -1)
                        {
                            arrTemp.Add(item);
                            sbPost.Append(item + ",");
                        }
                    }
                }
                // TrimEnd drops the trailing comma; an empty employee table leaves the result
                // empty, which makes every template post fail IsAllPostHasEmp.
                hasPost = sbPost.ToString().TrimEnd(',');
            }
            return hasPost;
        }

        /// <summary>
        /// 带着que_修饰的獲取原始數據源
        /// </summary>
        /// <returns></returns>
        private DataSet SourceDataSet()
        {
            // Reads from the data table, not the view, using the key field name and the workflow
            // sign's key value.
            DataSet ds = new ConstraintInfoDAO().LXG_GetSourceDataSet(
                this.tableName, this.primaryKey, workFlowSign.KeyFieldValue);
            if (DS.DataSetUtil.IsEmptyRows(ds))
            {
                throw new Exception("没有找到审批的数据！");
            }
            return ds;
        }

        private DataSet GetSourceDataSet()
        {
            // Same lookup as SourceDataSet but against the configured view, queried afresh on each
            // complex-constraint check.
            DataSet ds = new ConstraintInfoDAO().LXG_GetSourceDataSet(
                this.viewName, this.primaryKey, workFlowSign.KeyFieldValue);
            if (DS.DataSetUtil.IsEmptyRows(ds))
            {
                throw new Exception("没有找到审批的数据！");
            }
            return ds;
        }

        /// <summary>
        /// 判断当前工作流属性设置中选择的所有岗位是否都存在相应的审批岗位
        /// </summary>
        /// <returns></returns>
        private bool IsAllPostHasEmp()
        {

            //取得工作流的配置信息
            DataSet dsWFExcendConfig =
                new WorkFlowDAO().GetWorkFlowExcendConfig(workFlowSign.Gnid);

            // Stays false when no extended configuration row exists or the value does not parse as
            // a Boolean.
            bool allowFiltrationPrincipal = false;
            if (!DS.DataSetUtil.IsEmptyRows(dsWFExcendConfig))
            {
                DataRow row = dsWFExcendConfig.Tables[0].Rows[0];
                bool.TryParse(row["AllowFiltrationPrincipal"].ToString(),
                    out allowFiltrationPrincipal);
            }

            // Example: postList "1,12" becomes ",1,12,", and a template post "2" searches for
            // ",2," and fails.
            string postItems = "," + postList + ",";
            foreach (DataRow dr in dsPost.Tables[0].Rows)
            {
                // Whole-item test on the comma-joined string, so post "1" does not match "12".
                if (!postItems.Contains("," + dr["岗位编号"].ToString() + ","))
                {
                    return false;
                }

                // Only template posts that are also principal posts go through the single-holder
                // test.
                for (int i = 0; i < principlePostIdList.Length; i++)
                {
                    if (dr["岗位编号"].ToString() == principlePostIdList[i])
                    {
                        // Matches rows whose comma-separated post list holds this exact ID. When filtering
                        // principals is enabled, a principal post held by exactly one matching
                        // employee row makes the template unusable.
                        DataRow[] drArr = dsEmpPost.Tables[0].Select("',' + 岗位编号 + ',' like '%," +
                            principlePostIdList[i] + ",%'");
                        // Example: principal "5" with employee rows "3,5" and "7" matches only the
                        // first row, so Length is 1 and the template is rejected when filtering is
                        // on.
                        if (allowFiltrationPrincipal && drArr.Length == 1)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #region 数值约束
        /// <summary>
        /// 检查数值上下约束
        /// </summary>
        /// <returns></returns>
        private bool LXG_CheckedNumVal()
        {
            // With no template row the numeric constraint fails rather than being skipped; the
            // string check follows the same rule.
            if (DS.DataSetUtil.IsEmptyRows(dsWorkflow))
            {
                return false;
            }
            DataRow dr = dsWorkflow.Tables[0].Rows[0];
            string fieldName = dr["数值型约束字段"].ToString();
            // An empty constraint field name means there is no numeric constraint, and the check
            // passes.
            if (!string.IsNullOrEmpty(fieldName))
            {
                DataSet ds = _SPSourceDataSet;
                // A configured field missing from the source record is treated as a configuration
                // error and thrown, not returned as false.
                if (!ds.Tables[0].Columns.Contains(fieldName))
                {
                    throw new Exception("工作流约束字段有误,请修改！");
                }

                double currentVal = (string.IsNullOrEmpty(
                    ds.Tables[0].Rows[0][fieldName].ToString())) ? 0 : Convert.ToDouble(ds.Tables[0].Rows[0][fieldName].ToString());
                // Both bounds are inclusive and are unboxed as double, so these columns must hold
                // double values, and DBNull there throws InvalidCastException. Example: bounds 100
                // to 500 accept both 100 and 500 but reject an empty value, which counts as 0.
                if (currentVal < (double)dr["下限值"])
                {
                    return false;
                }
                if (currentVal > (double)dr["上限值"])
                {
                    return false;
                }

            }
            return true;
        }
        #endregion

        #region 字符约束
        /// <summary>
        /// 检查字符串约束是否有效
        /// </summary>
        /// <returns></returns>
        private bool LXG_CheckedStringVal()
        {
            if (DS.DataSetUtil.IsEmptyRows(dsWorkflow))
            {
                return false;
            }
            DataRow dr = dsWorkflow.Tables[0].Rows[0];
            string fieldName = dr["字符型约束字段"].ToString();
            if (!string.IsNullOrEmpty(fieldName))
            {
                DataSet ds = _SPSourceDataSet;
                if (!ds.Tables[0].Columns.Contains(fieldName))
                {
                    throw new Exception("工作流约束字段有误,请修改！");
                }

                string currentVal = ds.Tables[0].Rows[0][fieldName].ToString();
                // Ordinal, case-sensitive substring test against the trimmed constraint text; an
                // empty constraint always passes. Example: the value "East Sales" passes the
                // constraint " Sales ".
                if (!currentVal.Contains(dr["约束内容"].ToString().Trim()))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 复杂约束

        /// <summary>
        /// 检查数值，字符，复杂约束判断
        /// </summary>
        /// <returns></returns>
        private bool AdvanceConstraintCheck()
        {
            //复杂约束
            if (Convert.ToBoolean(dsWorkflow.Tables[0].Rows[0]["启用复杂约束"]))
            {
                // When complex constraints are enabled they alone decide the result, and the
                // numeric and string checks below are skipped.
                string dataXml = dsWorkflow.Tables[0].Rows[0]["复杂约束内容"].ToString();
                // Empty condition XML gives an empty filter, and Select with an empty filter
                // returns every row, so the check then passes whenever the view row exists.
                string strWhere = SnalysisXml(dataXml);
                // The record is read again from the view and passes when its row satisfies the
                // built filter expression.
                if (GetSourceDataSet().Tables[0].Select(strWhere).Length > 0)
                {
                    return true;
                }
                return false;
            }

            //数值判断
            if (!LXG_CheckedNumVal())
            {
                return false;
            }

            //字符判断
            if (!LXG_CheckedStringVal())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 分解数据
        /// </summary>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        private string SnalysisXml(string dataXml)
        {
            if (!string.IsNullOrEmpty(dataXml))
            {
                XmlDocument xmlDoc = Util.Xml.XmlOperator.Load(dataXml);
                XmlNodeList xnl = Util.Xml.XmlOperator.GetNodeList(xmlDoc, "XMLCondition");
                StringBuilder sb = new StringBuilder();
                int i = 0;
                // Each condition must contain all thirteen child elements read below, because a
                // missing one makes SelectSingleNode return null and InnerText throw.
                foreach (XmlNode xn in xnl)
                {
                    string leftBracket = xn.SelectSingleNode("XLeftParenthesis").InnerText;
                    string fieldName = xn.SelectSingleNode("XFieldName").InnerText;
                    string datatype = xn.SelectSingleNode("XDataType").InnerText;
                    string _operator = xn.SelectSingleNode("XOperator").InnerText;
                    string conditionValue = xn.SelectSingleNode("XConditionValue").InnerText;
                    string conditionType = xn.SelectSingleNode("XConditionType").InnerText;
                    string rightBracket = xn.SelectSingleNode("XRightParenthesis").InnerText;
                    string linkLogic = xn.SelectSingleNode("XLinkLogic").InnerText;
                    string linkLogicValue = xn.SelectSingleNode("XLinkLogicValue").InnerText;
                    string conditionTypeCaption = xn.SelectSingleNode("XConditionTypeCaption").InnerText;
                    string compareFieldName = xn.SelectSingleNode("XCompareFieldName").InnerText;
                    string compareFieldCaption = xn.SelectSingleNode("XCompareFieldCaption").InnerText;
                    string fieldValue = xn.SelectSingleNode("XFieldValue").InnerText;

                    // Example: the conditions ("(", Amount, greater, 100, double, "", AND) and
                    // ("", Dept, like, Sales, string, ")") give "(Amount>100 AND Dept LIKE
                    // '%Sales%')".
                    sb.Append(leftBracket + fieldName);
                    sb.Append(GetOperatorAndValue(_operator, conditionValue, datatype, conditionType));
                    sb.Append(rightBracket);
                    // The link logic goes only between conditions, never after the last one.
                    if (i != xnl.Count - 1)
                    {
                        sb.Append(" " + linkLogic + " ");
                    }
                    i++;
                }
                return sb.ToString();
            }
            return "";
        }

        private string GetOperatorAndValue(string _operator, string _value, string _type, string _XConditionType)
        {
            StringBuilder sb = new StringBuilder();
            // Operator names match without regard to case; an unknown name appends nothing,
            // leaving the field name with no comparison after it.
            switch (_operator.ToLower())
            {
                case "equal":
                    sb.Append("=");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "notequal":
                    sb.Append("<>");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "like":
                    // LIKE always builds a quoted contains pattern from the escaped value,
                    // whatever the data type or condition type.
                    sb.Append(" LIKE '%");
                    sb.Append(EscapeFilterValue(_value));
                    sb.Append("%'");
                    break;
                case "greater":
                    sb.Append(">");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "greaterequal":
                    sb.Append(">=");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "less":
                    sb.Append("<");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                case "lessequal":
                    sb.Append("<=");
                    sb.Append(GetOperatorValue(_value, _type, _XConditionType));
                    break;
                // Null tests ignore the condition value.
                case "equalnull":
                    sb.Append(" IS Null");
                    break;
                case "notequalnull":
                    sb.Append(" IS Not Null");
                    break;
                default:
                    break;
            }
            return sb.ToString();
        }

        private string GetOperatorValue(string _value, string _type, string _XConditionType)
        {
            string operatorValue = _value;
            switch (_type.ToLower())
            {
                case "string":
                case "nstringchar":
                case "datetime":
                    // Text and date values are quoted and escaped only when the condition type is
                    // isvalue; otherwise they go in unchanged. Example: the string O'Neil with
                    // isvalue becomes 'O''Neil'.
                    if (_XConditionType.ToLower() == "isvalue")
                    {
                        operatorValue = "'" + EscapeFilterValue(_value) + "'";
                    }
                    break;
                case "double":
                case "int32":
                case "int":
                case "decimal":
                case "boolean":
                default:
                    // Numeric, Boolean and unknown types are inserted raw, with null turned into
                    // an empty string.
                    operatorValue = _value == null ? "" : _value;
                    break;
            }
            return operatorValue;
        }

        /// <summary>
        /// 转义筛选表达式中的单引号
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Doubling each single quote is how a DataTable filter expression writes a quote
            // inside a string literal; null is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion


        #endregion

        #endregion
    }
}
