/*
 * Checks a module record being saved against the calculation rules configured for its function
 * number (GNID). Validate loads the rules through the DAO. For each rule it builds where clauses
 * from the rule's field map and the first input row, fetches sponsor and target data (optionally
 * the module's detail rows), filters each side, evaluates an expression on each and compares the
 * two numbers with the configured operator. A failed rule of control type 强制 stops validation with
 * its message; any other failed rule appends its message and sets IsNotify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml.Linq;
using MinoLix.Util;
using ContractMgrService.ModSavingValidation;

namespace ContractMgrService.ROService.Logic.ModSavingValidation
{
    public class ModSavingCalcValidator
    {
        private int GNID;
        DataSet InputMaster;
        DataSet InputDetail;
        /// <summary>
        /// ConfigDS is filled by IsConfiged, which Validate calls first; the rule loop reads it, so
        /// the loop must not run before that call.
        /// </summary>
        DataSet ConfigDS;
        string EditType;
        ModSavingValidationDAO dao;

        //构造函数
        public ModSavingCalcValidator(int gnid, DataSet inputMaster, string editType)
        {
            GNID = gnid;
            InputMaster = inputMaster;
            EditType = editType;
            dao = new ModSavingValidationDAO();
        }

        public ModSavingCalcValidator(int gnid, DataSet inputMaster, DataSet inputDetail, string editType)
        {
            GNID = gnid;
            InputMaster = inputMaster;
            InputDetail = inputDetail;
            EditType = editType;
            dao = new ModSavingValidationDAO();
        }

        //是否存在配置
        private bool IsConfiged()
        {
            // The rules are reloaded on every Validate call, replacing any earlier ConfigDS.
            ConfigDS = dao.GetCalcConfig(GNID);
            return !ConfigDS.IsEmptyRows();
        }

        //输入数据
        private void CheckInput()
        {
            if (InputMaster.IsEmptyRows())
                throw new Exception("输入数据不能为空！");
        }

        /// <summary>
        /// Validate never resets ErrorMessage or IsNotify, so a second call on the same object
        /// keeps appending advisory messages to the earlier text.
        /// </summary>
        public string ErrorMessage{get;set;}
        public bool IsNotify{get;set;}


        //验证
        public bool Validate()
        {
            // When no rules exist for this GNID, the save is accepted without looking at the
            // input.
            if (!IsConfiged()) return true;

            // The input check runs only after rules are found, so empty input passes when there
            // are no rules and throws when at least one rule exists.
            CheckInput();

            foreach (DataRow configDr in ConfigDS.Tables[0].Rows)
            {
                string mapXml = configDr.EMGet<string>("MapXml");
                string ctrType = configDr.EMGet<string>("ControlType");

                // Index 0 holds the sponsor where clause and index 1 the target where clause.
                string[] whereStr = ParseMainWhereStr(mapXml);

                DataSet sponsor = GetSponsorData(configDr, whereStr[0]);
                DataSet target = GetTargetData(configDr, whereStr[1]);

                // A rule is skipped when either side has no rows, or when either computed value is
                // NaN, so only rules with data on both sides can fail.
                if (!sponsor.IsEmptyRows() && !target.IsEmptyRows())
                {
                    double spResult = GetSponsorResult(sponsor, configDr);
                    double taResult = GetTargetResult(target, configDr);

                    // The rule fails when the configured comparison is false. For example,
                    // Operator <= with a sponsor result of 120 and a target result of 100 gives
                    // false, so this rule's message is used.
                    if (!double.IsNaN(spResult) && !double.IsNaN(taResult) && !CompareResult(spResult, taResult, configDr.EMGet<string>("Operator")))
                    {
                        if (ctrType == "强制")
                        {
                            ErrorMessage = configDr.EMGet<string>("ErrorMessage");
                            // Validation returns at the first failing 强制 rule, so later rules are
                            // not checked, and any advisory text already in ErrorMessage is
                            // replaced.
                            return false;
                        }
                        else
                        {
                            // Any ControlType other than 强制 is advisory: its message is appended
                            // directly after earlier ones, and checking goes on to the next rule.
                            ErrorMessage += configDr.EMGet<string>("ErrorMessage");
                            IsNotify = true;
                        }
                    }
                }
            }

            return true;
        }

        private bool CompareResult(double sponsor, double target, string op)
        {
            // The operator text must match one of these six values exactly; any other value,
            // including null or text with spaces, throws. "=" compares the two doubles exactly.
            switch (op)
            {
                case ">":
                    return sponsor > target;
                case "<":
                    return sponsor < target;
                case "=":
                    return sponsor == target;
                case "!=":
                    return sponsor != target;
                case ">=":
                    return sponsor >= target;
                case "<=":
                    return sponsor <= target;
                default:
                    throw new Exception("操作符配置错误！");
            }
        }

        private double GetSponsorResult(DataSet data, DataRow configDr)
        {
            // The Sp_Filter condition XML is turned into a where condition with values and applied
            // to the sponsor table in place, before the expression is computed.
            string filterCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(configDr.EMGet<string>("Sp_Filter")).WhereConditionWithValues;
            DataTable dt = data.Tables[0];
            dt.RemoveRecordsNotInFilter(filterCondition);
            // Compute evaluates Sp_Expression over the rows that remain, with no further filter.
            string tmpResult = dt.Compute(configDr.EMGet<string>("Sp_Expression"), null).EMToString();
            // Parsed with the current culture; an aggregate over no remaining rows yields an empty
            // string, which gives NaN so the rule is skipped.
            return string.IsNullOrEmpty(tmpResult) ? double.NaN : double.Parse(tmpResult);
        }

        /// <summary>
        /// Works like GetSponsorResult, but uses the Ta_Filter and Ta_Expression columns on the
        /// target data.
        /// </summary>
        private double GetTargetResult(DataSet data, DataRow configDr)
        {
            string filterCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(configDr.EMGet<string>("Ta_Filter")).WhereConditionWithValues;
            DataTable dt = data.Tables[0];
            dt.RemoveRecordsNotInFilter(filterCondition);
            string tmpResult = dt.Compute(configDr.EMGet<string>("Ta_Expression"), null).EMToString();
            return string.IsNullOrEmpty(tmpResult) ? double.NaN : double.Parse(tmpResult);
        }

        private DataSet GetSponsorData(DataRow configDr, string whereStr)
        {
            // Sp_Mode 0 reads the sponsor from the master view with the unsaved input folded in;
            // any other value switches to detail rows of the stored master rows.
            int mode = configDr.EMGet<int>("Sp_Mode");
            string sp_KeyField = configDr.EMGet<string>("Sp_KeyFieldName");
            DataSet tmpDS = dao.GetModuleData(configDr.EMGet<string>("Sp_ViewName"), whereStr);
            if (mode == 0)
            {
                // EditType is compared case-insensitively. "add" merges the input rows into the
                // stored rows; "edit" first drops the stored row with the same key, so the record
                // is counted once, with its new values. Any other EditType leaves the stored data
                // unchanged.
                if (EditType.ToLower() == "add")
                {
                    tmpDS.Merge(InputMaster);
                }
                else if (EditType.ToLower() == "edit")
                {
                    // The key is taken only from the first input row, so at most one stored record
                    // is replaced.
                    string keyval = InputMaster.Tables[0].Rows[0].EMGet<string>(sp_KeyField);
                    var oldRow = tmpDS.Tables[0].AsEnumerable().Where(r => r.EMGet<string>(sp_KeyField) == keyval).FirstOrDefault();
                    // If no stored row matches the key, nothing is removed.
                    if (oldRow != null)
                        tmpDS.Tables[0].Rows.Remove(oldRow);
                    tmpDS.Merge(InputMaster);
                }

                return tmpDS;
            }
            else
            {
                // In detail mode the sponsor uses stored master rows only; the input is not
                // merged.
                return GetDetailDS(tmpDS, configDr.EMGet<string>("Sp_D_ViewName"), configDr.EMGet<int>("SponsorGNID"), configDr.EMGet<int>("Sp_DetailGNID"));
            }
        }

        private DataSet GetTargetData(DataRow configDr, string whereStr)
        {
            int mode = configDr.EMGet<int>("Ta_Mode");
            DataSet tmpDS = dao.GetModuleData(configDr.EMGet<string>("Ta_ViewName"), whereStr);
            // Unlike the sponsor, the target selects detail rows when its mode is 1, and the input
            // is never merged into target data.
            if (mode == 1)
            {
                return GetDetailDS(tmpDS, configDr.EMGet<string>("Ta_D_ViewName"), configDr.EMGet<int>("TargetGNID"), configDr.EMGet<int>("Ta_DetailGNID"));
            }
            return tmpDS;
        }

        private DataSet GetDetailDS(DataSet masterDS, string detailTableName, int masterGNID, int slaveGNID)
        {
            // The map row names the key column on each side of the master-detail link.
            DataRow mapDr = dao.GetMasterDetailMap(masterGNID, slaveGNID);
            if (mapDr == null)
                throw new Exception("主从功能编号配置错误！");
            string m_keyFieldName = mapDr.EMGet<string>("MasterTableKeyFieldName");
            string d_keyFieldName = mapDr.EMGet<string>("DetailTableKeyFieldName");

            DataSet tmpDS = new DataSet();
            // Builds a quoted IN list from distinct master keys, with single quotes doubled and
            // null taken as empty. For example, keys A and O'B give 'A','O''B'. An empty master
            // is returned as is, so the rule is skipped.
            if (masterDS.IsEmptyRows())
                return masterDS;
            string keyVals = masterDS.Tables[0].AsEnumerable().Select(r => r.EMGet<string>(m_keyFieldName)).Distinct().Select(s => "'" + (s ?? "").Replace("'", "''") + "'").EMJoin(",");
            tmpDS = dao.GetModuleData(detailTableName, d_keyFieldName + " in (" + keyVals + ")");
            return tmpDS;
        }

        /// <summary>
        /// Pairs the i-th SponsorField with the i-th TargetField, and both clauses compare against
        /// the first input row's value of the sponsor field, with quotes doubled and null taken as
        /// empty. For example, SponsorField ContractNo and TargetField No with input ContractNo X
        /// give ContractNo='X' and No='X'. The map needs at least as many TargetField elements as
        /// SponsorField elements; with no fields, both clauses are empty strings.
        /// </summary>
        public string[] ParseMainWhereStr(string mapXml)
        {
            string[] result = new string[2];
            StringBuilder sp_where = new StringBuilder();
            StringBuilder ta_where = new StringBuilder();
            var r = InputMaster.Tables[0].Rows[0];
            var doc = XDocument.Parse(mapXml);
            var spMapFields = doc.Descendants(XName.Get("SponsorField")).ToArray();
            var taMapFields = doc.Descendants(XName.Get("TargetField")).ToArray();
            for (int i = 0; i < spMapFields.Length; i++)
            {
                ta_where.Append(taMapFields[i].Value + "='" + (r.EMGet<string>(spMapFields[i].Value) ?? "").Replace("'", "''") + "'");
                sp_where.Append(spMapFields[i].Value + "='" + (r.EMGet<string>(spMapFields[i].Value) ?? "").Replace("'", "''") + "'");
                if (i != spMapFields.Length - 1)
                {
                    ta_where.Append(" and ");
                    sp_where.Append(" and ");
                }
            }
            result[0] = sp_where.ToString();
            result[1] = ta_where.ToString();
            return result;
        }
    }
}
