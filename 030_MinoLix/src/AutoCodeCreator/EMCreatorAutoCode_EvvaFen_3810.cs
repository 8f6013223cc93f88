/*
 * Assigns a contract amendment its new number and serial, using the same path as the draft
 * generator but writing to 变更后合同编号. The 3812 class inherits this unchanged, so both amendment
 * kinds share the same reuse and serial logic.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.EvvaFen.ContractCode;

namespace MinoLix.AutoCodeCreator
{
    #region  合同变更编号生成 ...

    /// <summary>
    /// 产品编号生成器_3810(合同变更)
    /// </summary>
    public class EMCreatorAutoCode_3810 : EMCreatorAutoCode_EvvaFenBase
    {
       

        public override void CreatAutoCode(DataSet ds, string primaryKeyFieldName, int funId, string strXml, MinoLix.DataBaseClient.IEMDataAccess dataAccess)
        {
            //新编号出现的条件...
            //合同变更编号是否存在废弃的合同变更编号??  是的存在.
            //判定是否存在废弃的编号
            //当要合同变更编号是否能恢复到当前最小可用流水号??是的是要的
            DataAccess = dataAccess;
            if (DataSetUtil.IsEmptyRows(ds))
            {
                throw new Exception("合同变更数据为空,不能产生合同编号");
            }
            
            // Found through the first row's 责任人 column; if that column is missing, this throws
            // instead of returning empty.
            string departId = GetDepartId(ds);
            if (string.IsNullOrEmpty(departId))
            {
                throw new Exception("经手部门编号为空,不能产生合同编号");
            }
            int currentSerialNumber = -1;
            string id = GeneratorNewId(departId,out currentSerialNumber);
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("生成合同编号编号失败!");
            }
            // Whether reused or new, the number and its serial go to the first row only, and the
            // caller's data set is changed in place.
            ds.Tables[0].Rows[0]["变更后合同编号"] = id;
            ds.Tables[0].Rows[0]["流水号"] = currentSerialNumber;
        }
    }
    #endregion

    #region 限量允许状态下的合同变更.
    /// <summary>
    /// 3812 限量允许状态下的合同变更  编号生成器
    /// <remarks>为了视觉系统自动分析及修改方便,这里重新来写一个类.继承类权责不清,便于以后扩展.</remarks>
    /// </summary>
    public class EMCreatorAutoCode_3812 :EMCreatorAutoCode_3810
    {
        
    }
    #endregion
}
