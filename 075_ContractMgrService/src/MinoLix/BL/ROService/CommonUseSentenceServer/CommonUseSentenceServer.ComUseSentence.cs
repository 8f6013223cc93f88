/*
 * Business-layer wrapper around ComUseSentenceDAO that turns each data-access call into a bool
 * flag plus out strings. Read methods take the DataSet the DAO returns and serialize it with
 * DSXmlConvertor into dataXml. Write methods pass the affected row count to Tool.GetRetVal to form
 * the flag. Every public method clears its out values first, then returns false on any exception
 * and fills errMsg from ExceptionHandler, so callers check the flag before reading dataXml.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using MinoLix.DA.ROService.CommonUseSentenceServer;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;


namespace MinoLix.BL.ROService.CommonUseSentenceServer {
    public class ComUseSentence {
        /// <summary>
        /// Created once in the constructor and shared by every method of this instance; no method
        /// replaces it.
        /// </summary>
        private ComUseSentenceDAO comUseSentenceDao;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComUseSentence() {
            comUseSentenceDao = new ComUseSentenceDAO();
        }

        /// <summary>
        /// 获取登陆人员创建的所有常用br段列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg) {
            // Both outputs are set before the try so they are defined even when the DAO throws; on
            // failure dataXml stays empty.
            bool ret = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try {
                DataSet dsUserSentence = comUseSentenceDao.GetCurrentUserSentence(gNId, userId, sponsor);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsUserSentence);
                // Reached only after both the query and the XML conversion finish; a throw in
                // either step goes to the catch and leaves ret false.
                ret = true;
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 根据指定guid获取常用br段数据集
        /// </summary>
        /// <param name="guid">br段ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Load(string guid, out string dataXml, out string errMsg) {
            bool ret = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try {
                // An unknown guid gets no special handling here; whatever DataSet the DAO returns
                // is serialized as it is.
                DataSet dsUserSentence = comUseSentenceDao.Load(guid);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsUserSentence);
                ret = true;
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 更新常用br段信息内容
        /// </summary>
        /// <param name="gUId">br段ID</param>
        /// <param name="isPublic">br段属性（公开或私有）</param>
        /// <param name="sponsor">br段来源</param>
        /// <param name="description">br段描述</param>
        /// <param name="remark">备注</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Update(string gUId, bool isPublic, string sponsor, string description, string remark, out string errMsg) {
            bool ret = false;
            errMsg = string.Empty;

            try {
                // The flag comes only from GetRetVal's view of the affected row count, so a false
                // result without an exception leaves errMsg empty; an empty message does not by
                // itself mean success.
                int rowAffect = comUseSentenceDao.Update(gUId, isPublic, sponsor, description, remark);
                ret = ContractMgrService.Tools.Tool.GetRetVal(rowAffect);
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret;
        }

        /// <summary>
        /// 根据指定guid删除常用br段
        /// </summary>
        /// <param name="guid">常用br段ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Delete(string guid, out string errMsg) {
            bool ret = false;
            errMsg = string.Empty;

            try {
                // As in Update, a false result that comes from GetRetVal rather than an exception
                // returns with errMsg still empty.
                int rowAffect = comUseSentenceDao.Delete(guid);
                ret = ContractMgrService.Tools.Tool.GetRetVal(rowAffect);
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ret;
        }

        /// <summary>
        /// 添加一条常用br段信息
        /// </summary>
        /// <param name="userId">br段创建人</param>
        /// <param name="isPublic">br段属性</param>
        /// <param name="sponsor">br类型</param>
        /// <param name="remark">备注</param>
        /// <param name="description">br段内容</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg) {
            bool ret = false;
            errMsg = string.Empty;

            try {
                // Arguments go to the DAO in this method's positional order, with remark before
                // description.
                int rowAffect = comUseSentenceDao.Insert(gNId, userId, isPublic, sponsor, remark, description);
                ret = ContractMgrService.Tools.Tool.GetRetVal(rowAffect);
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret;
        }

        #region 获取基本数据字典
        /// <summary>
        /// 获取基本数据字典SenToSponsor数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetBaseDataDict(string id, out string dataXml, out string errMsg) {
            bool ret = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try {
                // id is passed straight through, and the rows come back as XML in the same form as
                // the other read methods.
                DataSet dsComUseSen = comUseSentenceDao.GetBaseDataDict(id);
                dataXml = DSXmlConvertor.GetXmlFromDS(dsComUseSen);
                ret = true;
            } catch (Exception ex) {
                ret = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return ret;
        }
        #endregion
    }
}
