/*
 * Decides whether a record stays within a master budget limit, without grouping. The caller fills
 * CurrentData, MainCtrlData, MasterConfig, DetailConfig, OperState and FunId, then calls Compare.
 * For each controlled-function setting row, it queries related records through BudgetControlDAO
 * and sums their budget field, leaving out the stored copy of a record that is being edited. It
 * then adds the current record's value and compares the total with the master record's
 * controllable value.
 */
using MinoLix.DA.BudgetController;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.BL.BudgetController
{
    /// <summary>
    /// One DAO is created per instance and reused, with its condition properties overwritten for
    /// each setting row.
    /// </summary>
    class BudgetControlNoGroup : IBudgetController
    {
        //预算控制数据访问对象
        MinoLix.DA.BudgetController.BudgetControlDAO budgetControlDao;
        
        //当前记录集
        DataSet currentData;

        //主控记录集
        DataSet mainCtrlData;

        //主控功能设置数据集
        DataSet masterConfig;

        //被控功能设置数据集
        DataSet detailConfig;
        
        //主控操作状态
        OperState operState;

        //主控功能ID
        int funId;

        public BudgetControlNoGroup()
        {
            budgetControlDao = new MinoLix.DA.BudgetController.BudgetControlDAO();
        }

        #region IBudgetController 成员

        /// <summary>
        /// Only the first row of the first table is read as the record being saved; it must hold
        /// the budget field and, when editing, the controlled function's key field.
        /// </summary>
        public System.Data.DataSet CurrentData
        {
            get
            {
                return currentData;
            }
            set
            {
                currentData = value;
            }
        }

        public System.Data.DataSet MainCtrlData
        {
            get
            {
                return mainCtrlData;
            }
            set
            {
                mainCtrlData = value;
            }
        }

        public System.Data.DataSet MasterConfig
        {
            get
            {
                return masterConfig;
            }
            set
            {
                masterConfig = value;
            }
        }

        public System.Data.DataSet DetailConfig
        {
            get
            {
                return detailConfig;
            }
            set
            {
                detailConfig = value;
            }
        }

        public OperState OperState
        {
            get
            {
                return operState;
            }
            set
            {
                operState = value;
            }
        }

        public int FunId
        {
            get
            {
                return funId;
            }
            set
            {
                funId = value;
            }
        }

        /// <summary>
        /// Returns false only when the total is strictly greater than the controllable value, so an
        /// equal total passes. The current record's value is read from the field named by the last
        /// setting row's BecontrolledKeyField, because ctrlFieldName is overwritten on each pass.
        /// </summary>
        public bool Compare()
        {
            return CompareControlledFieldVal();
        }

        #endregion

        /// <summary>
        /// 根据关联表字段比较预算值
        /// </summary>
        private bool CompareControlledFieldVal()
        {
            //被控预算合计
            double totalFieldVal = 0;

            //获得主控记录集
            DataRow mainCtrlDataRow = mainCtrlData.Tables[0].Rows[0];

            //被控预算字段名称
            string ctrlFieldName = "";

            //追加条件
            BudgetAppendCondition condition = new BudgetAppendCondition();

            //遍历被控功能设置
            foreach (DataRow row in detailConfig.Tables[0].Rows)
            {
                //关联对象字段或中转功能对象字段名称
                string jobFieldName = string.Empty;

                //被控功能ID
                int funID = int.Parse(row["BecontrolledInputGNID"].ToString());

                //被控对象关联类型，1-中转功能，0——关联对象
                int becontrolledEntityLinkType = int.Parse(row["BecontrolledEntityLinkType"].ToString());

                // Link type 0 takes the join field from BecontrolledEntityThroughLinkField; any
                // other value, not just 1, falls to the default branch and uses
                // BecontrolFieldMapping.
                switch (becontrolledEntityLinkType)
                {
                    //关联对象
                    case 0:
                        jobFieldName = row["BecontrolledEntityThroughLinkField"].ToString();
                        break;

                    //中转功能
                    default:
                        jobFieldName = row["BecontrolFieldMapping"].ToString();
                        break;
                }

                //被控追加条件
                string appendConditionXml = row["AppendConditionXml"].ToString();

                //应用追加条件
                budgetControlDao.AppendCondition = condition.GetCondition(appendConditionXml);

                //合并追加条件的参数数组
                budgetControlDao.AppendParams = condition.ParaList;

                //从数据库获得被控功能记录集N
                DataSet setN = budgetControlDao.GetEntityThroughFieldData(funID, jobFieldName, mainCtrlDataRow[jobFieldName].ToString());
                
                //被控预算字段名称
                ctrlFieldName = row["BecontrolledKeyField"].ToString();
                
                // The key field name is looked up, and the per-row loop run, only when related
                // records exist; a setting row with no related records adds nothing to the total.
                if (!DataSetUtil.IsEmptyRows(setN))
                {
                    //被控关键字段名称
                    string keyFieldName = budgetControlDao.GetSysModule(funID).Tables[0].Rows[0]["关键字段名称"].ToString();
                
                    // Example: controllable value 1000, related values 300 and 200, current value
                    // 400. Adding gives 300+200+400=900, which passes; editing the record whose
                    // key matches the 300 row skips that row and gives 200+400=600.
                    foreach (DataRow row1 in setN.Tables[0].Rows)
                    {
                        //计算出主控本次预算值N
                        if (operState == OperState.Add)
                        {
                            //新增操作,累计所有被控预算之和
                            totalFieldVal += double.Parse(row1[ctrlFieldName].ToString());
                        }
                        else
                        {
                            //修改操作，当前编辑操作对应的被控功能不加，其它关联的功能加
                            if (currentData.Tables[0].Rows[0][keyFieldName].ToString() != row1[keyFieldName].ToString())
                            {
                                // double.Parse throws on empty or non-numeric text, so a null
                                // budget value ends the check with an exception instead of
                                // counting as zero.
                                totalFieldVal += double.Parse(row1[ctrlFieldName].ToString());
                            }
                        }
                    }
                }
            }

            //加上本次预算累计值，单行预算
            totalFieldVal += double.Parse(currentData.Tables[0].Rows[0][ctrlFieldName].ToString());

            //主控对象可控预算值N
            string controlledVal = mainCtrlDataRow[masterConfig.Tables[0].Rows[0]["MasterEntityKeyField"].ToString()].ToString();

            //判断本次预算是否大于可控预算
            if (totalFieldVal > double.Parse(controlledVal))
            {
                //大于可控预算值，返回false
                return false;
            }
            // Reached when the total is at most the controllable value, equality included.
            return true;
        }
    }
}
