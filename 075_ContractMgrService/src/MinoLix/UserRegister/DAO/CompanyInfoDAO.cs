/*
 * Reads the company name from the first row the query returns from the company info table.
 */
using System;
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;

namespace MinoLix.UserRegister.DAO
{
    public class CompanyInfoDAO : DAOBase
    {
        public string GetCompanyName()
        {
            string SQL = "select top 1  公司名称 from 公司信息表";
            object Value = DaoService.ExecuteScalar(CommandType.Text, SQL, (EMParameterList)null);
            // Both a missing row (null) and a database NULL (DBNull) give an empty string, never
            // null.
            if (Value != DBNull.Value && Value != null)
            {
                return Value.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
