using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// Builds the contract number text from a department code, a separator, the current year and a
    /// zero-padded serial number.
    /// </summary>
    internal class Generator
    {
        IEMDataAccess dataAccess;
        public Generator(IEMDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
        }

        /// <summary>
        /// 不管生成器重不重用,都给新编号.
        /// </summary>
        /// <param name="departId">部门编号</param>
        /// <param name="departShortId">部门简称</param>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="serialNumberLength">流水号长度</param>
        /// <param name="serialNumber">流水号</param>
        /// <returns></returns>
        internal string CreateNewId(string departId, string departShortId, string connectionString, int serialNumberLength, int serialNumber)
        {
            // The SerialNumber instance is not used here; the serial number comes in as a
            // parameter.
            SerialNumber sn = new SerialNumber(dataAccess);
            // Pad width follows serialNumberLength, capped at 6 digits; any length below 4 pads to
            // 3 digits.
            string number = "000";
            if (serialNumberLength == 4)
            {
                number = "0000";
            }
            else if (serialNumberLength == 5)
            {
                number = "00000";
            }
            else if (serialNumberLength >= 6)
            {
                number = "000000";
            }
            
            // The separator goes between the department code and the year and between the year and
            // the serial. Example: "AB" + "-" + "2024" + "-" + 7 padded to 3 digits gives
            // "AB-2024-007".
            return departShortId + connectionString + DateTime.Now.Year.ToString() + connectionString + serialNumber.ToString(number);
        }

        /// <summary>
        /// Takes the next serial number after the largest one in use instead of from the gaps
        /// between serial numbers.
        /// </summary>
        internal string CreateNewId(string departId, string departShortId, string connectionString, int serialNumberLength, out int serialNumber)
        {
            SerialNumber sn = new SerialNumber(dataAccess);

            List<int> serialList_1 = sn.GetAllSerialNumberList("合同草案视图", departId);
            List<int> serialList_2 = sn.GetAllSerialNumberList("合同变更细节视图", departId);
            // Takes the largest serial in use in both views, so drafts and amendments share one
            // serial sequence per department and year.
            int sn_result = Math.Max(serialList_1 == null ? 0 : serialList_1.DefaultIfEmpty().Max(), serialList_2 == null ? 0 : serialList_2.DefaultIfEmpty().Max()) + 1;
            string number = "000";
            if (serialNumberLength == 4)
            {
                number = "0000";
            }
            else if (serialNumberLength == 5)
            {
                number = "00000";
            }
            else if (serialNumberLength >= 6)
            {
                number = "000000";
            }
            serialNumber = sn_result;
            return departShortId + connectionString + DateTime.Now.Year.ToString() + connectionString + sn_result.ToString(number);
        }
    }
}
