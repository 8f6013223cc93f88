using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ModSavingValidation
{
    /// <summary>
    /// 验证规则的模式（Mode 列）：主表数据或每一行明细数据
    /// </summary>
    public enum ModelType
    {
        MasterModel,
        DetailModel
    }

    public partial class ModSavingValidator
    {
        /// <summary>
        /// The records of a table that a row points to through a field map. The map's format is
        /// named by no line of the code: it is taken from the calculation rules' MapXml
        /// (ModSavingCalcValidator), each SponsorField of the row paired by position with a
        /// TargetField of the table.
        /// </summary>
        private DataSet FindDataByMap(DataRow sponsorRow, string mapXml, string tableName)
        {
            XDocument doc = XDocument.Parse(mapXml);
            string[] sponsorFields = doc.Descendants("SponsorField").Select(e => e.Value).ToArray();
            string[] targetFields = doc.Descendants("TargetField").Select(e => e.Value).ToArray();

            string where = "";
            EMParameterList paramList = new EMParameterList();
            for (int i = 0; i < sponsorFields.Length; i++)
            {
                // Without the value the rule cannot be checked: Execute stops the save.
                if (!sponsorRow.Table.Columns.Contains(sponsorFields[i]))
                {
                    throw new CustomValueNotFoundException("数据中没有字段" + sponsorFields[i] + "，无法验证" + tableName);
                }
                where += (i > 0 ? " and " : "") + targetFields[i] + "=@p" + i;
                paramList.Add("@p" + i, sponsorRow[sponsorFields[i]]);
            }
            return dao.GetModuleData(tableName, where, paramList);
        }
    }
}
