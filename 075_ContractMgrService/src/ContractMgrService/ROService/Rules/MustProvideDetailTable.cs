/*
 * Business rule that checks a new record's detail data sets against every detail table
 * configuration flagged as requiring detail data. For each such configuration it finds the data
 * set by table name. It rejects a missing set, a first table with no rows, or a row count outside
 * the configured minimum and maximum; a limit of zero or less turns that bound off. The first
 * failed check throws, so later configurations are not examined.
 */
using System.Data;
using ContractMgrService.Logic;
using System.Runtime.CompilerServices;

namespace ContractMgrService.ROService.Rules
{
    /*
     * 文件描述：明细数据校验规则
     */
    public class MustProvideDetailTable : BusinessRule
    {
        /// <summary>
        /// 检查从表配置对应的子表是否存在
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute()
        {
            //遍历所有的从表设置
            for (int i = 0; i <= this.NewData.DetailTableConfigs.Length - 1; i++)
            {
                // Configurations that do not require detail data are skipped entirely, including
                // their row limits.
                if (this.NewData.DetailTableConfigs[i].MustFillDetailData)
                {
                    DataSet curDs = this.NewData.DetailDataSets.FindByName(this.NewData.DetailTableConfigs[i].DetailTableName);
                    if (curDs == null)
                    {
                        throw new EMBusinessRuleException(GetLocalizedString(LocalizedStringID.Rule_MustProvideDetailTable));
                    }

                    // Only rows of the data set's first table count toward the limits.
                    int rowsCount = curDs.Tables[0].Rows.Count;
                    if (rowsCount == 0)
                    {
                        throw new EMBusinessRuleException(GetLocalizedString(LocalizedStringID.Rule_MustProvideDetailTable));
                    }

                    // Example: with MinDetailDataRows 3, two rows throw the formatted message;
                    // with a minimum of 0 the check is skipped.
                    if ((rowsCount < this.NewData.DetailTableConfigs[i].MinDetailDataRows) && (this.NewData.DetailTableConfigs[i].MinDetailDataRows > 0))
                    {
                        string message = "系统提示：【" + this.NewData.DetailTableConfigs[i].DetailTableName + "】明细数据行不能小于【" + this.NewData.DetailTableConfigs[i].MinDetailDataRows + "】行！";
                        throw new EMBusinessRuleException(message);
                    }

                    // Example: with MaxDetailDataRows 5, six rows throw; a maximum of 0 means no
                    // upper limit.
                    if ((rowsCount > this.NewData.DetailTableConfigs[i].MaxDetailDataRows) && (this.NewData.DetailTableConfigs[i].MaxDetailDataRows > 0))
                    {
                        string message = "系统提示：【" + this.NewData.DetailTableConfigs[i].DetailTableName + "】明细数据行不能大于【" + this.NewData.DetailTableConfigs[i].MaxDetailDataRows + "】行！";
                        throw new EMBusinessRuleException(message);
                    }

                }
            }

        }
    }
}
