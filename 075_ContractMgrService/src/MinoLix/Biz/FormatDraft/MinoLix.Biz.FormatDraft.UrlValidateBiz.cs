/*
 * Turns four data-access calls on contract draft URL signs into calls that report success as a
 * bool and failures as text rather than exceptions. Each public method delegates to the one DAO
 * built in the constructor, sets errMsg to empty on success, and on any exception returns false
 * with the exception's full ToString text in errMsg.
 */
using System;


namespace MinoLix.Biz.FormatDraft
{
    public class UrlValidateBiz
    {
        #region 构造函数
        /// <summary>
        /// Created once per instance in the constructor and used by every method below.
        /// </summary>
        MinoLix.DA.FormatDraft.UrlValidateDAO ContractDao;
        public UrlValidateBiz()
        {
            ContractDao = new MinoLix.DA.FormatDraft.UrlValidateDAO();
        }
        #endregion

        public bool RecordContractDraftUrlSign(string strGUID, out string errMsg)
        {
            try
            {
                ContractDao.RecordContractDraftUrlSign(strGUID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString(); ;
                return false;
            }
        }

        public bool GetContractDraftUrlValidateInfo(string strGUID, out string dataXml,out string errMsg)
        {
            try
            {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ContractDao.GetContractDraftUrlValidateInfo(strGUID));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // A failure in either the query or the DataSet-to-XML conversion leaves dataXml
                // empty.
                dataXml = "";
                errMsg = ex.ToString(); ;
                return false;
            }
        }

        public bool LogoutContractDraftSign(string strGUID, out string errMsg)
        {
            try
            {
                ContractDao.LogoutContractDraftSign(strGUID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString(); ;
                return false;
            }
        }

        /// <summary>
        /// Takes no GUID; what counts as expired is decided inside the DAO.
        /// </summary>
        public bool DeleteExpireContractDraftValidateUrl(out string errMsg)
        {
            try
            {
                ContractDao.DeleteExpireContractDraftValidateUrl();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString(); ;
                return false;
            }
        }
    }
}
