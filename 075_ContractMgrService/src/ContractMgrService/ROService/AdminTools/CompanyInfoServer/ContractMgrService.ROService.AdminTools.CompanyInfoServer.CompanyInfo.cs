/*
 * Reads and writes the company information table and its icon. Load returns the table as XML
 * through DataServer. Save and SaveIcon build a parameterized update with SqlUtil and run it
 * through the paraList and dataAccessIntf members of DataAccessBase, clearing paraList before
 * filling it. Neither write method lets an exception escape: a failure returns false, and the
 * error message is both logged and returned. Success means the update reported at least one
 * affected row.
 */
using System;
using System.Data;
using ContractMgrService.ROService.Common;
using RemObjects.SDK.Types;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;


namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
    class CompanyInfo:DataAccessBase
    {
        #region 获取公司信息
        public bool Load(out string dataXml, out string errMsg)
        {
            return new DataServer().GetTableDataXml("公司信息表", "1", "1", out dataXml, out errMsg);
        }
        #endregion

        #region 保存公司信息
        public bool Save(string dataXml, out string errMsg)
        {
            bool ret_val = false;
            errMsg = string.Empty;
            try
            {
                // The SET list has placeholders @para1 to @para17 in a fixed column order, and the
                // loop below fills them by position from the incoming data.
                string updateSql = SqlUtil.GetUpdatesql("公司信息表", "公司名称=@para1,公司简名=@para2,公司英文名称=@para3,公司英文简名=@para4,公司电话=@para5,公司传真=@para6,公司网址=@para7,公司电子邮件=@para8,公司负责人=@para9,公司地址=@para10,公司邮编=@para11,公司国家=@para12,公司省份=@para13,公司城市=@para14,公司开户银行=@para15,公司账户=@para16,公司税号=@para17", null);

                DataSet compDs = new DataSet();
                // The XML must deserialize to a dataset whose first table has at least one row and
                // 17 columns. Only that first row is used.
                compDs = DSXmlConvertor.GetDSFromXml(dataXml);

                paraList.Clear();
                // i runs from 1 to 17, and @paraN takes column N-1 of the first row. For example,
                // @para1 gets column 0 and is stored as 公司名称, and @para17 gets column 16 and is
                // stored as 公司税号. The column order of the incoming XML therefore decides which
                // value lands in which field. A missing row or column throws, and the catch below
                // handles it.
                for (int i = 1; i < 18; i++)
                {
                    paraList.Add("@para" + i.ToString(), compDs.Tables[0].Rows[0][i - 1]);
                }
                // If no row is affected, ret_val stays false and errMsg stays empty, so the caller
                // gets a failure with no message.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList) > 0)
                {
                    ret_val = true;
                }
                
            }
            catch (Exception ex)
            {
                ret_val = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret_val;
        }
        #endregion

        #region 保存公司图标
        public bool SaveIcon(Binary companyIcon, out string errMsg)
        {
            bool ret_val = false;
            errMsg = string.Empty;
            try
            {
                string updateSql = SqlUtil.GetUpdatesql("公司信息表", "公司图标=@公司图标", null);
                // The buffer is sized to the whole binary stream and filled with one Read call.
                // The stream is then closed, so the caller must not reuse companyIcon.
                byte[] buf = new byte[companyIcon.Length];
                companyIcon.Read(buf, 0, (int)companyIcon.Length);
                companyIcon.Close();

                paraList.Clear();                
                // The icon bytes are passed as a parameter value, not built into the SQL text.
                paraList.Add("@公司图标", buf);

                // Success returns immediately. Zero affected rows falls through to the final
                // return of false with an empty errMsg.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, paraList) > 0)
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                ret_val = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret_val;
        }
        #endregion
    }

}
