/*
 * Builds a new contract number from the department code, the current year and a serial derived
 * from row counts. CreateNewId asks MaxSerialNumber for this year's count of non-rejected rows for
 * the department, once for the draft table and once for the change table. It adds one to the sum
 * and zero-pads the result.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 合同编号生成器
    /// </summary>
    
    class Generator
    {
        /// <summary>
        /// 数据访问对象
        /// </summary>
        IEMDataAccess dataAccess = null;

        /// <summary>
        /// 构造函数  
        /// </summary>
        /// <param name="dataAccess">数据访问对象</param>
        public Generator(IEMDataAccess dataAccess)
        {
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
            this.dataAccess = dataAccess;
        }

        /// <summary>
        /// 生成合同编号
        /// </summary>
        /// <param name="departId">经手部门</param>
        /// <param name="departShortId">部门代码</param>
        /// <param name="connectionString">分开字符</param>
        /// <param name="serialNumberLength">序列号长度</param>
        /// <returns>新合同编号</returns>
        internal string CreateNewId(string departId, string departShortId, string connectionString, int serialNumberLength)
        {

            MaxSerialNumber msn = new MaxSerialNumber(dataAccess);
            int serial1 = msn.GetMaxSerialNumber("合同草案表", departId);
            int serial2 = msn.GetMaxSerialNumber("合同变更细节表", departId);
            // For example, 7 from drafts and 2 from changes give 10 as the next serial.
            int snMax = serial1 + serial2 + 1;

            // The width is 3 unless the length is exactly 4 or 5. The format pads but never
            // truncates, so 1234 stays 1234 under "000".
            string serialFormat = "000";

            if (serialNumberLength == 4)
            {
                serialFormat = "0000";
            }
            else if (serialNumberLength == 5)
            {
                serialFormat = "00000";
            }

            return departShortId + connectionString + DateTime.Now.Year.ToString() + connectionString + snMax.ToString(serialFormat);

        }
    }
}
