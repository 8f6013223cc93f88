/*
 * Decides whether saving a record stays within its budget. For Add or Modify, Control loads the
 * function's detail control configuration and reads only the first row of the current record.
 * GetDetailControlConfig keeps the configuration rows whose mapped field has a value and stores
 * them in controlledConfig. GetMasterControlConfig then walks those rows, resolves each one's link
 * value, loads the master configuration and the controlled data, and has a grouped or ungrouped
 * IBudgetController compare them. The helpers must run in that order because they share
 * controlledConfig and controlledOper.
 */
using System;
using System.Data;
using MinoLix.DA.BudgetController;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient ;


namespace MinoLix.BL.BudgetController
{
    public class BudgetControllerManager
    {
        private BudgetControlDAO budgetControlDao;
        private string errInfo;
        /// <summary>
        /// GetDetailControlConfig fills this during Control and GetMasterControlConfig reads it, so
        /// it holds the state of the most recent Control call.
        /// </summary>
        private DataSet controlledConfig;//要受控的配置

        private OperState controlledOper;//当期的操作类型

        public BudgetControllerManager()
        {
            budgetControlDao = new BudgetControlDAO();
        }

        public string ErrInfo
        {
            get { return errInfo; }
            set { errInfo = value; }
        }


        public bool Control(int funId,DataSet currentData,OperState oper)
        {
            this.controlledOper = oper;
            bool returnState = false;

            //如果当前数据为空
            if (DataSetUtil.IsEmptyRows(currentData))
            {
                errInfo = "传入的当前数据为空";
                returnState = false;
            }
            else if (oper == OperState.Add || oper == OperState.Modify)//添加还是修改当当期的操作状态
            {
                //取得明细的受控配置
                DataSet detailConfig = budgetControlDao.GetDetailControlledConfig(funId);

                //若没有受控配置
                if (DataSetUtil.IsEmptyRows(detailConfig))
                {
                    // If funId has no detail configuration, the function is not budget-controlled
                    // and the save passes.
                    returnState = true;
                }
                else
                {
                    GetDetailControlConfig(detailConfig, currentData);

                    if (!GetMasterControlConfig(currentData,funId))
                    {
                        // errInfo is set only here and in the empty-data case. Exceptions from the
                        // helpers are not caught here, so they leave Control.
                        errInfo = "已经超出预算!";
                    }
                    else
                    {
                        returnState = true;
                    }
                }
            }

            // Any operation other than Add or Modify arrives here with false and leaves ErrInfo
            // untouched.
            return returnState;
        }

        /// <summary>
        /// 取得明细的受控配置
        /// </summary>
        private void GetDetailControlConfig(DataSet detailConfig, DataSet curData)
        {
            // Clone copies only the schema, so controlledConfig starts empty and receives just the
            // rows kept below.
            controlledConfig = detailConfig.Clone();

            foreach (DataRow dr in detailConfig.Tables[0].Rows)
            {
                // A configuration row is kept only when the record's column named by
                // BecontrolFieldMapping is non-empty; if that column is missing, the indexer
                // throws.
                if (!string.IsNullOrEmpty(curData.Tables[0].Rows[0][dr["BecontrolFieldMapping"].ToString()].ToString()))
                {
                    DataSetUtil.AddRow(controlledConfig, dr);
                }
            }
        }

        /// <summary>
        /// 检查是否有预算
        /// </summary>
        /// <returns>true:有预算；false：没有预算，受控对象不存在</returns>
        private bool GetMasterControlConfig(DataSet curData,int funId)
        {
            bool returnState = false;
            if (DataSetUtil.IsEmptyRows(controlledConfig))
            {
                returnState = true;
            }
            else
            {
                foreach (DataRow dr in controlledConfig.Tables[0].Rows)
                {
                    // This throws if the key field is missing or not a number, and the exception
                    // leaves Control.
                    double controlKey = double.Parse(curData.Tables[0].Rows[0][dr["BecontrolledKeyField"].ToString()].ToString());

                    string controlledLinkFieldVal = GetControlledLinkFieldVal(curData, dr);
                    if (string.IsNullOrEmpty(controlledLinkFieldVal))
                    {
                        // returnState is reassigned on every row, so the result is that of the
                        // last row processed unless a Compare fails and breaks the loop. For
                        // example, if row A compares true and row B has an empty link value, the
                        // result is true. If row A is true and row B has no master configuration,
                        // the result is false.
                        returnState = true;
                    }
                    else
                    {
                        returnState = false;
                        DataSet masterConfig = budgetControlDao.GetMasterControlledConfig(dr["EMGUID"].ToString());
                        if (!DataSetUtil.IsEmptyRows(masterConfig))
                        {
                            DataRow masterRow = masterConfig.Tables[0].Rows[0];
                            //取得的当前受控数据集
                            DataSet mainCtrlData = budgetControlDao.GetTableData(int.Parse(masterRow["MasterGNID"].ToString()),
                                masterRow["BecontrolFieldMapping"].ToString(), controlledLinkFieldVal);

                            //当前明细的受控配置
                            DataSet detailConfigData = budgetControlDao.GetCurrentControlledConfig(masterRow["EMGUID"].ToString());

                            IBudgetController budgetControlIntface = null;

                            // An empty MasterEntityGroupField selects the ungrouped comparer and
                            // any other value selects the grouped one; both receive the same
                            // inputs below.
                            if (string.IsNullOrEmpty(masterRow["MasterEntityGroupField"].ToString()))
                            {
                                budgetControlIntface = new BudgetControlNoGroup();
                            }
                            else
                            {
                                budgetControlIntface = new GroupBudgetControl();
                            }

                            budgetControlIntface.OperState = this.controlledOper;
                            budgetControlIntface.CurrentData = curData;
                            budgetControlIntface.MainCtrlData = mainCtrlData;
                            budgetControlIntface.DetailConfig = detailConfigData;
                            budgetControlIntface.MasterConfig = masterConfig;
                            budgetControlIntface.FunId = funId;

                            // The first false from Compare stops the loop, so later rows are not
                            // checked.
                            returnState = budgetControlIntface.Compare();

                            if (!returnState)
                            {
                                break;
                            }
                        }
                    }

                }
            }
            return returnState;
        }

        private string GetControlledLinkFieldVal(DataSet curData, DataRow dr)
        {
            string returnVal = string.Empty;
            string fieldMapping = dr["BecontrolFieldMapping"].ToString();
            string thFieldName = dr["BecontrolledEntityThroughLinkField"].ToString();
            int entityType = int.Parse(dr["BecontrolledEntityLinkType"].ToString());

            // Link type 0 resolves the value through an intermediate entity, and every other type
            // reads the mapped field directly. int.Parse throws if the type is empty or
            // non-numeric.
            switch (entityType)
            {
                case 0:
                    returnVal = GetEntityThroughLinkVal(curData, dr, fieldMapping, thFieldName);
                    break;
                default:
                    returnVal = GetEntityLinkVal(curData, fieldMapping);
                    break;
            }

            return returnVal;
        }

        private string GetEntityThroughLinkVal(DataSet curData, DataRow dr, string mapField, string entityThroughField)
        {
            string returnVal = string.Empty;
            // The lookup through the intermediate entity needs both EntityThroughGNID and a
            // through field name. If either is empty, the value is read straight from the current
            // record, as in GetEntityLinkVal.
            if (!string.IsNullOrEmpty(dr["EntityThroughGNID"].ToString())
                && !string.IsNullOrEmpty(entityThroughField))
            {
                if (curData.Tables[0].Columns.Contains(mapField))
                {
                    string mapFieldVal = curData.Tables[0].Rows[0][mapField].ToString();

                    // Looks up the intermediate entity by the record's mapped value and takes
                    // entityThroughField from the first row. It throws if there is no row or the
                    // result has no mapField column.
                    DataSet dsEntityThrough = budgetControlDao.GetEntityThroughFieldData(int.Parse(dr["EntityThroughGNID"].ToString()),
                        mapField, mapFieldVal);


                    if (!DataSetUtil.IsEmptyRows(dsEntityThrough) && dsEntityThrough.Tables[0].Columns.Contains(mapField))
                    {
                        returnVal = dsEntityThrough.Tables[0].Rows[0][entityThroughField].ToString();
                    }
                    else
                    {
                        throw new Exception("穿透数据中没有找到【" + entityThroughField + "】字段");
                    }
                }
                else
                {
                    throw new Exception("配置错误,当前数据没有找到【" + mapField + "】字段");
                }
            }
            else
            {
                if (curData.Tables[0].Columns.Contains(mapField))
                {
                    returnVal = curData.Tables[0].Rows[0][mapField].ToString();
                }
                else
                {
                    throw new Exception("配置错误,当前数据没有找到【" + mapField + "】字段");

                }
            }
            return returnVal;
        }

        /// <summary>
        /// Reads the mapped field from the record's first row; a missing column throws a
        /// configuration error rather than returning an empty value.
        /// </summary>
        private string GetEntityLinkVal(DataSet curData, string mapField)
        {
            string returnVal = string.Empty;
            if (curData.Tables[0].Columns.Contains(mapField))
            {
                returnVal = curData.Tables[0].Rows[0][mapField].ToString();
            }
            else
            {
                throw new Exception("配置错误,当前数据没有找到【" + mapField + "】字段");

            }
            return returnVal;
        }


    }
}
