/*
 * Assigns a contract draft its number and serial, written to 合同编号 and 流水号 on the first row of the
 * given data set. The base class finds the department of that row's 责任人, then either reuses a
 * discarded number or builds a new one.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.EvvaFen.ContractCode;

namespace MinoLix.AutoCodeCreator
{
    #region  合同编号生成 ...

    /// <summary>
    /// 产品编号生成器_303（合同草案）
    /// </summary>
    public class EMCreatorAutoCode_303 : EMCreatorAutoCode_EvvaFenBase
    {
        
        public override void CreatAutoCode(DataSet ds, string primaryKeyFieldName, int funId, string strXml, MinoLix.DataBaseClient.IEMDataAccess dataAccess)
        {
            // Must be set first, because GetDepartId and GeneratorNewId both query through it.
            DataAccess = dataAccess;
            if (DataSetUtil.IsEmptyRows(ds))
            {
                throw new Exception("合同草案数据为空,不能产生合同编号");
            }

            string departId = GetDepartId(ds);
            if (string.IsNullOrEmpty(departId))
            {
                throw new Exception("部门编号为空,不能产生合同编号");
            }
            int currentSerialNumber = -1;
            string id = GeneratorNewId(departId,out currentSerialNumber);
            if (string.IsNullOrEmpty(id))
            {
                throw new Exception("生成合同编号编号失败!");
            }
            ds.Tables[0].Rows[0]["合同编号"] = id;
            ds.Tables[0].Rows[0]["流水号"] = currentSerialNumber;
        }
    }
    #endregion
}
