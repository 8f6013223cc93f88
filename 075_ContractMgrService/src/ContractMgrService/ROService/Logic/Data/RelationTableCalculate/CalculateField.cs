/*
 * Runs one configured field calculation. It reads the calculation config for a GUID and loads the
 * main record by key from the data view of module GNID. It then fills an EMCalculateField with the
 * relation fields, target module, expression and XML config, and returns the result of
 * RunCalculate. Only the first config row is used, and when no config row exists it returns false
 * with an error message instead of calculating.
 */
using System.Data;
using ContractMgrService.ROService.Logic.CalculateField;
using MinoLix.EMData;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.BL.CalculateField;

namespace ContractMgrService.ROService.Logic.Data.RelationTableCalculate
{
    /// <summary>
    /// 字段计算
    /// </summary>
    public class CalculateField
    {
        MinoLix.DataCache.DataCacheFactory dataCache;
        EMCalculateFieldBll bfb;
        /// <summary>
        /// 1:acc_receive_Plan 应收计划明细表 ; Main：confirmHand ; Dest:CustomerBalance 客户通用账； T:Detail
        /// </summary>
        /// <param name="GUID"></param>
        /// <param name="GNID"></param>
        /// <param name="KeyFieldName"></param>
        /// <param name="KeyFieldVal"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool Calculate(string GUID,int GNID, string KeyFieldName, string KeyFieldVal, out string ErrMsg)
        {
            // Config rows are fetched before any check; a result with no tables or no rows goes to
            // the else branch.
            DataSet ds = bfb.GetCalculateConfigData(GUID);
           
            ErrMsg = "";
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ContractMgrService.ROService.Logic.CalculateField.EMCalculateField calculateField = new ContractMgrService.ROService.Logic.CalculateField.EMCalculateField();
                // Module metadata comes from the cache, found by FunctionID equal to GNID; its
                // DataViewName is the view the main record is read from.
                SysModuleList sml = dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID", GNID);

                string mainViewName = sml.DataViewName;
                // The main record is selected where KeyFieldName equals KeyFieldVal.
                calculateField.MainDs = ContractMgrService.Logic.DataSetPrimitives.SelectDataSet(mainViewName, KeyFieldName, KeyFieldVal);
                calculateField.MainGNID = GNID;
                DataRow row = ds.Tables[0].Rows[0];
                calculateField.MainRelationField = row["MainRelationFieldName"].ToString();
                calculateField.DestFieldName = row["DestCalculateResultFieldName"].ToString();
                calculateField.DestRelationField = row["DestRelationFieldName"].ToString();
                // DestGNID must hold an integer text; int.Parse throws otherwise.
                calculateField.DestGNID = int.Parse(row["DestGNID"].ToString());
                // DestXmlConfigDom and CalcuateFieldXmlDom are both loaded from the
                // CalculateFieldXml column.
                calculateField.DestXmlConfigDom = XmlOperator.Load(row["CalculateFieldXml"].ToString());
                calculateField.Expression = row["Expression"].ToString();
                calculateField.DestFieldValueType = row["DestFieldValueType"].ToString();
                calculateField.CalcuateFieldXmlDom = XmlOperator.Load(row["CalculateFieldXml"].ToString());
                return calculateField.RunCalculate(out ErrMsg);
            }
            else
            {
                ErrMsg = "未找到配置行";
                return false;
            }
        }
        public CalculateField()
        {
            dataCache = new MinoLix.DataCache.DataCacheFactory();
            bfb = new EMCalculateFieldBll();
        }
    }
}
