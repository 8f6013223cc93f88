/*
 * Checks a budget entry against its master budget and fails when any controlled function's total
 * would exceed the master amount. The caller fills CurrentData, MainCtrlData, MasterConfig,
 * DetailConfig, OperState and FunId, then calls Compare; only the first row of CurrentData and
 * MasterConfig is ever read. Compare first finds the master limit, then GetMasterThroughGroupData
 * stores the resolved category in groupFieldVal and, for link type 0, the per-level category rows
 * in MasterGroupThrougthDs, both of which the detail loop reads afterwards. For each DetailConfig
 * row it gets a stored total from BudgetControlDAO, replaces the record's old amount with the
 * entered one, and stops at the first total above the limit.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.DA.BudgetController;
using MinoLix.Util.DS;
// ReSharper disable once CheckNamespace

namespace MinoLix.BL.BudgetController
{
    class GroupBudgetControl : IBudgetController     
    {
        private BudgetControlDAO budgetControlDao;
        /// <summary>
        /// Only row 0 is read, with columns named by the config rows; a configured column missing
        /// here makes the lookup throw, except the detail key field, which is checked with
        /// Columns.Contains first.
        /// </summary>
        private DataSet currentData;
        private DataSet mainCtrlData;
        private DataSet masterConfig;
        private DataSet detailConfig;
        private OperState operState;
        private int funId;
        /// <summary>
        /// 对应分类控制级别的详细数据
        /// </summary>
        private DataSet MasterGroupThrougthDs;
        /// <summary>
        /// 主控分类值
        /// </summary>
        private string groupFieldVal;

        /// <summary>
        /// Each instance owns one DAO; its AppendCondition and AppendParams are overwritten for
        /// every detail row in the comparison loop.
        /// </summary>
        public GroupBudgetControl()
        {
            budgetControlDao = new BudgetControlDAO();
        }

        /// <summary>
        /// 当前录入的数据
        /// </summary>
        public DataSet CurrentData
        {
            get { return currentData; }
            set { currentData = value; }
        }

        /// <summary>
        /// 经费主控数据
        /// </summary>
        public DataSet MainCtrlData
        {
            get { return mainCtrlData; }
            set { mainCtrlData = value; }
        }

        /// <summary>
        /// 预算控制的主控配置
        /// </summary>
        public DataSet MasterConfig
        {
            get { return masterConfig; }
            set { masterConfig = value; }
        }

        /// <summary>
        /// 预算控制的受控配置
        /// </summary>
        public DataSet DetailConfig
        {
            get { return detailConfig; }
            set { detailConfig = value; }
        }

        /// <summary>
        /// 动作状态 (新增/更新)
        /// </summary>
        public OperState OperState
        {
            get { return operState; }
            set { operState = value; }
        }

        /// <summary>
        /// 保存页面的功能ID
        /// </summary>
        public int FunId
        {
            get { return funId; }
            set { funId = value; }
        }

        /// <summary>
        /// 比较汇总受控分类的和与主控相应的值
        /// </summary>
        /// <returns></returns>
        public bool Compare()
        {
            // True means the entry fits within the master amount. Bad configuration or data is
            // reported by exceptions, not by false. A MainCtrlData without rows passes with true.
            return GetSumControlFieldValData();
        }

        /// <summary>
        /// 校验受控分类必须要有分类字段的值（编号）
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool CheckDetailGroup(DataRow dr)
        {
            // Reports failure only by throwing and otherwise returns true, so the caller does not
            // use the result.
            if (string.IsNullOrEmpty(dr["BecontrolledGroupField"].ToString()))
            {
                throw new Exception("配置出错,受控功能没有配置分类字段!");
            }

            // The config names the column, but the value comes from the entry's first row, so an
            // entry with an empty category number is rejected before any sum is fetched.
            string controlledGroupField = currentData.Tables[0].Rows[0][dr["BecontrolledGroupField"].ToString()].ToString();
            if (string.IsNullOrEmpty(controlledGroupField))
            {
                throw new Exception(dr["BecontrolledGroupField"] + "字段值不能为空!");
            }

            return true;
        }

        /// <summary>
        /// 获取主控分类穿透配置的数据
        /// </summary>
        /// <returns></returns>
        private int GetMasterThroughGroupData()
        {
            int controlType;
            DataRow masterRow = masterConfig.Tables[0].Rows[0];
            string masterGroupField = masterRow["MasterEntityGroupField"].ToString();
            // The master group field must also be a column of the master budget data, else the
            // configuration is rejected.
            if (mainCtrlData.Tables[0].Columns.Contains(masterGroupField))
            {
                // An empty category on the entry takes the category from the first master row;
                // otherwise the master row whose 经费分类编号 matches the entry is used. The [0] below
                // cannot miss, because GetSumControlFieldValData has already thrown when the same
                // Select finds no row.
                if (string.IsNullOrEmpty(currentData.Tables[0].Rows[0][masterRow["MasterEntityGroupField"].ToString()].ToString()))//经费分类未改变，取经费源数据里的分类字段值
                {
                    groupFieldVal = mainCtrlData.Tables[0].Rows[0][masterGroupField].ToString();
                }
                else
                {
                    // Single quotes are doubled so the value stays one string literal in the
                    // DataTable.Select filter, e.g. A'B becomes 'A''B'.
                    groupFieldVal =
                        mainCtrlData.Tables[0].Select("经费分类编号='" +
                                                      currentData.Tables[0].Rows[0][
                                                          masterRow["MasterEntityGroupField"].ToString()].ToString().Replace("'", "''") +
                                                      "'")[0][masterGroupField].ToString();
                }

                // Link type 0 loads per-level category rows; any other value only sets
                // groupFieldVal and makes the detail loop compare category values directly.
                // int.Parse throws when the type is blank or not a number.
                controlType = int.Parse(masterRow["BecontrolledGroupLinkType"].ToString());
                switch (controlType)
                {
                    case 0:
                        string groupThroughField = masterRow["MasterGroupThroughField"].ToString();
                        // Type 0 needs both the through field and the GNID of the category table.
                        if (!string.IsNullOrEmpty(groupThroughField) && !string.IsNullOrEmpty(masterRow["GroupThroughGNID"].ToString()))
                        {
                            int masterGroupGNID = int.Parse(masterRow["GroupThroughGNID"].ToString());
                            // Loads the category record for the resolved category; its through
                            // field gives the value used to fetch all category rows at the
                            // controlled level.
                            DataSet groupDs = budgetControlDao.GetTableData(masterGroupGNID,groupFieldVal);
                            if (DataSetUtil.IsEmptyRows(groupDs))
                            {
                                throw new Exception("没有找到要控制的分组数据");
                            }
                            string masterGroupThroughVal = groupDs.Tables[0].Rows[0][groupThroughField].ToString();
                            // A blank level loads the level data just as a limited level does;
                            // Infinity skips the load, so this call does not set
                            // MasterGroupThrougthDs.
                            if (!string.IsNullOrEmpty(masterRow["GroupControlLevel"].ToString()))
                            {
                                var ctrlLevel = (GroupCtrlLevel)Enum.Parse(typeof(GroupCtrlLevel), masterRow["GroupControlLevel"].ToString());
                                if (ctrlLevel != GroupCtrlLevel.Infinity)//无限 不需控制
                                {
                                    //获取级别控制的详细数据
                                    MasterGroupThrougthDs = budgetControlDao.GetChargeThroughGroupData(masterGroupGNID, groupThroughField, masterGroupThroughVal);
                                }
                            }
                            else
                            {
                                MasterGroupThrougthDs = budgetControlDao.GetChargeThroughGroupData(masterGroupGNID, groupThroughField, masterGroupThroughVal);
                            }
                        }
                        else
                        {
                            throw new Exception("主控的分组穿透配置错误");
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                throw new Exception("配置主控的分组字段在源表中不存在!");
            }

            // Returned so the detail loop takes the same branch as this method.
            return controlType;
        }

        /// <summary>
        /// 比较汇总受控分类的和与主控相应的值
        /// </summary>
        /// <returns></returns>
        private bool GetSumControlFieldValData()
        {
            // Starts true, so a master budget with no rows, or a DetailConfig with no rows,
            // passes.
            bool checkRuselt = true;
            DataRow masterRow = masterConfig.Tables[0].Rows[0];
            if (DataSetUtil.IsEmptyRows(mainCtrlData))
            {
                return checkRuselt;
            }
            // Value of the master row's mapped control field; it is the join key passed to every
            // detail sum below.
            string masterCtrlFiledVal = mainCtrlData.Tables[0].Rows[0][masterRow["BecontrolFieldMapping"].ToString()].ToString();
            double masterKeyFieldVal = 0;
            // The limit comes from the MasterEntityKeyField column of the chosen master row and
            // must parse as a double, else double.Parse throws.
            if (string.IsNullOrEmpty(currentData.Tables[0].Rows[0][masterRow["MasterEntityGroupField"].ToString()].ToString()))//经费分类未改变，取经费源数据里的值
            {
                masterKeyFieldVal = double.Parse(mainCtrlData.Tables[0].Rows[0][masterRow["MasterEntityKeyField"].ToString()].ToString());
            }
            else
            {
                DataRow[] dr =
                    mainCtrlData.Tables[0].Select("经费分类编号='" +
                                                  currentData.Tables[0].Rows[0][
                                                      masterRow["MasterEntityGroupField"].ToString()].ToString().Replace("'", "''") +
                                                  "'");
                if (dr.Length > 0)
                {
                    masterKeyFieldVal =double.Parse(dr[0][masterRow["MasterEntityKeyField"].ToString()].ToString());
                }
                else
                {
                    throw new Exception("此经费分类没有在当前预算中,请选择要控制的经费!");    
                }
            }


            // Must run after the limit lookup: it repeats the same Select by category, whose match
            // has just been ensured here, and fills groupFieldVal and MasterGroupThrougthDs for
            // the loop.
            int controlType = GetMasterThroughGroupData();
            string masterGroupThroughField = masterConfig.Tables[0].Rows[0]["MasterGroupThroughField"].ToString();
            var append = new BudgetAppendCondition();
            // One pass per controlled function. detailSum restarts at 0 for each, so every row is
            // checked on its own against the same master limit; totals are not pooled across rows.
            foreach (DataRow dr in detailConfig.Tables[0].Rows)
            {
                double detailSum = 0;

                // Throws when this detail row has no group field or the entry leaves that field
                // empty.
                CheckDetailGroup(dr);

                string detailKeyField = dr["BecontrolledKeyField"].ToString(); ;
                string detailJoinFieldVal;//受控的关联键值
                detailJoinFieldVal = masterCtrlFiledVal;

                string detailCtrlFiledsName = dr["BecontrolFieldMapping"].ToString();//受控字段 
                // Must hold a number, else int.Parse throws.
                int detailFunIdVal = int.Parse(dr["BecontrolledViewGNID"].ToString() );//受控穿透的源表ID,此字段由视图的GNID改为受控的实体表的GNID
                // A blank EntityThroughGNID becomes 0 instead of failing to parse.
                int detailEntityGNIDVal = string.IsNullOrEmpty(dr["EntityThroughGNID"].ToString()) ? 0 : int.Parse(dr["EntityThroughGNID"].ToString());//受控的穿透源表
                string detailJoinThroughField = dr["BecontrolledEntityThroughLinkField"].ToString();
                string detailGroupField = dr["BecontrolledGroupField"].ToString();
                int entityLinkType = int.Parse(dr["BecontrolledEntityLinkType"].ToString());
                string appendConditionXml=dr["AppendConditionXml"].ToString();
                // The extra filter and its parameters come from this row's XML and live on the
                // DAO, so they are set anew before each row's sum calls.
                budgetControlDao.AppendCondition = append.GetCondition(appendConditionXml);
                budgetControlDao.AppendParams = append.ParaList;
                switch (controlType)
                {
                    case 0:
                        // For every category row at the controlled level, the entry's category,
                        // looked up through GetOutlayGroupData, must equal that row's value or lie
                        // beneath it; one mismatch aborts with an exception. A null data set skips
                        // the loop.
                        if (MasterGroupThrougthDs != null)
                        foreach (DataRow tempDr in MasterGroupThrougthDs.Tables[0].Rows)//因为分类有级别如一级，二级，三级，所以这里循环每条分类数据进行控制
                        {
                            DataSet outlayGroupDs = budgetControlDao.GetOutlayGroupData(currentData.Tables[0].Rows[0][detailGroupField].ToString());
                            bool isRight = CompareGroupField(tempDr[masterRow["MasterGroupThroughField"].ToString()].ToString(),
                                            outlayGroupDs.Tables[0].Rows[0][dr["BecontrolledGroupThroughLinkField"].ToString()].ToString(),
                                            masterRow["MasterGroupThroughField"].ToString(), dr);
                            if (!isRight)
                            {
                                throw new Exception("主控分类与受控分类控制级别不一致!");
                            }
                        }
                        // Link type 0 sums through a linked entity table and join field; any other
                        // value sums the controlled table by group field and level data only.
                        if (entityLinkType == 0)
                        {
                            detailSum += budgetControlDao.GetSumControlledGroupFieldVal(detailKeyField, detailFunIdVal, detailCtrlFiledsName,
                                detailJoinFieldVal, detailJoinThroughField, detailEntityGNIDVal, masterGroupThroughField, detailGroupField, MasterGroupThrougthDs);
                        }
                        else
                        {
                            detailSum += budgetControlDao.GetSumControlledGroupFieldVal(detailKeyField, detailFunIdVal,
                                detailGroupField, MasterGroupThrougthDs);
                        }
                        break;
                    default:
                        // Without per-level data, the entry's detail category must equal the
                        // master category exactly.
                        if (groupFieldVal!=currentData.Tables[0].Rows[0][detailGroupField].ToString())
                        {
                            throw new Exception("主控分类与受控分类控制级别不一致!");
                        }
                            
                        if (entityLinkType == 0)//受控有穿透值 如：合同管理经费预算中的自筹合同总额控制 合同管理的经费预算(关联自筹合同) 与自筹合同实体通过关联字段关联
                        {
                            if (string.IsNullOrEmpty(detailGroupField))
                            {
                            detailSum += budgetControlDao.GetSumControlledFieldVal(detailKeyField, detailFunIdVal, detailCtrlFiledsName,
                                detailJoinFieldVal, detailJoinThroughField, detailEntityGNIDVal);
                            }
                            else
                            {
                                detailSum += budgetControlDao.GetSumControlledFieldVal(detailKeyField, detailFunIdVal, detailCtrlFiledsName,
                                detailJoinFieldVal, detailJoinThroughField, detailEntityGNIDVal,detailGroupField,groupFieldVal);
                            }
                        }
                        else//受控没有穿透值 如：合同管理经费预算中的自筹合同总额控制 合同管理的经费预算 与自筹合同实体直接关联
                        {
                            if (string.IsNullOrEmpty(detailGroupField))
                            {
                                detailSum += budgetControlDao.GetSumControlledFieldVal(detailKeyField, detailFunIdVal, detailCtrlFiledsName,
                                detailJoinFieldVal);
                            }
                            else
                            {
                                detailSum += budgetControlDao.GetSumControlledFieldVal(detailKeyField, detailFunIdVal, detailCtrlFiledsName,
                                detailJoinFieldVal,detailGroupField,groupFieldVal);
                            }
                        }
                        break;
                }
                // On a Modify from the same function the stored amount of this record is removed,
                // so when the DAO total includes that record it is not counted twice; e.g. total
                // 1000 including this record at 300, new entry 500, gives 1000 - 300 + 500 = 1200.
                detailSum -= GetOldControlledFieldVal(detailFunIdVal, detailKeyField);

                //加上当前录入的受控的某列值
                if (currentData.Tables[0].Columns.Contains(detailKeyField))
                {
                    // The entered amount is added only when the entry has that column; an empty or
                    // non-numeric value makes double.Parse throw.
                    detailSum += double.Parse(currentData.Tables[0].Rows[0][detailKeyField].ToString());
                }

                //和大于主控综合,推出遍历
                if (detailSum > masterKeyFieldVal)
                {
                    // Only a strictly greater total fails: with a limit of 1200, a total of 1200
                    // passes and 1200.01 fails. The loop stops at the first failing detail row.
                    checkRuselt = false;
                    break;
                }
            }

            return checkRuselt;
        }

        /// <summary>
        /// 比较主控分类与受控分类的级别关系
        /// </summary>
        /// <param name="masterGroupField"></param>
        /// <param name="detailGroupField"></param>
        /// <param name="masterGroupThroughField"></param>
        /// <param name="detailDr"></param>
        /// <returns></returns>
        private bool CompareGroupField(string masterGroupField, string detailGroupField,string masterGroupThroughField,DataRow detailDr)
        {
            bool checkRuselt = false;
            //1. 判断值是否相等
            //2. 查控制级别如果控制级别不为空且不为无限,查出分类表中masterGroupField的详细数据,找能否找到detailGroupField
            if (string.IsNullOrEmpty(masterGroupField))
            {
                throw new Exception("主控中不存在主控分组字段配置"); 
            }
            if (string.IsNullOrEmpty(detailGroupField))
            {
                throw new Exception("受控中不存在受控分组字段配置"); 
            }
            // A blank level is compared like a limited level. Infinity returns true, as it needs
            // no control.
            if (!string.IsNullOrEmpty(detailDr["GroupControlLevel"].ToString()))
            {
                // Enum.Parse accepts a member name or its number and throws on any other text.
                var ctrlLevel = (GroupCtrlLevel) Enum.Parse(typeof (GroupCtrlLevel), detailDr["GroupControlLevel"].ToString());
                if (ctrlLevel != GroupCtrlLevel.Infinity)//无限 不需控制
                {
                    checkRuselt = IsLessEqualLevel(masterGroupField, detailGroupField,masterGroupThroughField);
                }
                else
                {
                    checkRuselt = true;
                }
            }
            else
            {
                checkRuselt = IsLessEqualLevel(masterGroupField, detailGroupField, masterGroupThroughField);
            }
            return checkRuselt;
        }

        /// <summary>
        /// 当更新时加上自己原有值 只能是本功能才可以
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="controlledField"></param>
        /// <returns></returns>
        private double GetOldControlledFieldVal(int funId, string controlledField)
        {
            double result = 0;
            // Only an update made from the same function as the controlled one has an old amount
            // to remove; new records and other functions give 0.
            if (funId == this.funId && operState == OperState.Modify)//只能是本功能才可以
            {
                DataSet sysModuleDs = budgetControlDao.GetSysModule(funId);
                // The module's 关键字段名称 column names the entry's key column, whose value locates the
                // stored record.
                string keyFiledName = sysModuleDs.Tables[0].Rows[0]["关键字段名称"].ToString();
                string keyFiledVal = currentData.Tables[0].Rows[0][keyFiledName].ToString();
                DataSet ds = budgetControlDao.GetTableData(funId, keyFiledVal);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    // No stored row gives 0; a stored row must hold a parseable number in the
                    // controlled field.
                    result = double.Parse(ds.Tables[0].Rows[0][controlledField].ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// 判断
        /// </summary>
        /// <param name="masterGroupField"></param>
        /// <param name="detailGroupField"></param>
        /// <param name="masterGroupThroughField"></param>
        /// <returns></returns>
        private bool IsLessEqualLevel(string masterGroupField, string detailGroupField, string masterGroupThroughField)
        {
            bool checkRuselt = false;
            // Equal values pass without a query.
            if (masterGroupField == detailGroupField)
            {
                checkRuselt = true;
            }
            else
            {
                // Loads the categories below masterGroupField for the level named by
                // masterGroupThroughField; an empty result returns false.
                DataSet ds = budgetControlDao.GetSubordinateField(masterGroupThroughField, masterGroupField);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    string escapedDetailGroupField = detailGroupField.Replace("'", "''");
                    // A first-level master accepts a detail value found as a second- or
                    // third-level name, e.g. master A with B listed as its second-level child
                    // passes; a second- or third-level master checks only the third-level column.
                    // A through field naming none of these levels returns false.
                    if (masterGroupThroughField.Contains("一级分类名称"))
                    {
                        if (ds.Tables[0].Select("二级分类名称='" + escapedDetailGroupField + "'").Length > 0) checkRuselt = true;
                        else
                        {
                            checkRuselt = ds.Tables[0].Select("三级分类名称='" + escapedDetailGroupField + "'").Length > 0;
                        }
                    }
                    else if (masterGroupThroughField.Contains("二级分类名称"))
                    {
                        checkRuselt = ds.Tables[0].Select("三级分类名称='" + escapedDetailGroupField + "'").Length > 0;
                    }
                    else if(masterGroupThroughField.Contains("三级分类名称"))
                    {
                        checkRuselt = ds.Tables[0].Select("三级分类名称='" + escapedDetailGroupField + "'").Length > 0;
                    }
                }
            }
            return checkRuselt;
        }


    }
}
