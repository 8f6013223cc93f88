/*
 * Each method passes one call through to ApplyBackInfoDAO, turning thrown exceptions into a false
 * result with the exception's full ToString text in errMsg. Read methods convert the DAO's DataSet
 * to XML with DSXmlConvertor.
 */
using System;
using MinoLix.DA.ApplyBack;
using System.Drawing.Imaging;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.ApplyBack
{
    public class ApplyBackBL
    {
        private ApplyBackInfoDAO appDao = null;
        public ApplyBackBL()
        {
            appDao = new ApplyBackInfoDAO();
        }

        /// <summary>
        /// Returns true whenever the DAO does not throw, whatever it puts in errMsg.
        /// </summary>
        public bool InsertApplyBack(string xml, out string errMsg)
        {
            try
            {
                appDao.InsertApplyBack(xml, out errMsg);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        public bool InsertApplyBackMindContent(string xml, out string errMsg)
        {
            try
            {
                appDao.InsertApplyBackMindContent(xml, out errMsg);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// The out values are given defaults before the call, so they are set even if the DAO
        /// throws.
        /// </summary>
        public bool GetApplyBackInfo(string ManID, int gnid, string sourceID, out string dataXml, out int FKNum, out int FKRowIndex, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            FKNum = 0;
            FKRowIndex = 0;
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS( appDao.GetApplyBackInfo(ManID, gnid, sourceID,out FKNum,out FKRowIndex));               

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }

        }

        public bool GetSelType(string field, string table, out string dataXml,out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(appDao.GetSelType(field, table));
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        public bool DeleteApplyBack(string applyBackID, string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg)
        {
            try
            {
                appDao.DeleteApplyBack(applyBackID, sourceID, Gnid, ReminderID,ApproveID, out errMsg);

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// On success the DAO's own boolean is returned as it is; on an exception imageField is set
        /// to null.
        /// </summary>
        public bool GetImageField(string guid, out byte[] imageField, out string errMsg)
        {
            try
            {
                errMsg = "";
                return appDao.GetImageField(guid, out imageField);
            }
            catch (Exception ex)
            {
                imageField = null;
                errMsg = ex.ToString();
                return false;
            }
        }
    }

}
