/*
 * Thin business-layer wrappers. DeptBudgetDataBLL hands a year string straight to a new
 * DeptBudgetDao on each call. SignBll forwards signature queries, creation and deletion to one
 * SignDal that its constructor creates. Most SignBll methods catch DAL exceptions and report them
 * as a false result with the exception message in errMsg, so callers check the bool and read
 * errMsg instead of catching. LoadStream passes the DAL's own result and outputs through
 * unchanged.
 */
namespace EntityClass.CostNObjMgn
{
    using System.Data;
    using System;
    using System.Web;

    /// <summary>
    /// 部门预算编制保存BLL
    /// </summary>
    public class DeptBudgetDataBLL
    {
        public DeptBudgetDataBLL()
        {
        }

        /// <summary>
        /// 获得部门预算表（包含 费用预算单信息）
        /// </summary>
        /// <param name="sYearNum"></param>
        /// <returns></returns>
        public System.Data.DataSet GetDeptBudgetData(string sYearNum)
        {
            // A new DAO is created for every call, so this class keeps no state between requests.
            DeptBudgetDao dao = new DeptBudgetDao();

            return dao.GetDeptBudgetData(sYearNum);
        }

       
    }
}



namespace EntityClass.Sign
{
    using System;
    using System.Data;
    /// <summary>
    /// 签字键盘BLL
    /// </summary>
    public class SignBll
    {
        #region 变量定义
        /// <summary>
        /// 签字键盘DAL层变量
        /// </summary>
        private SignDal _dal = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SignBll()
        {
            // The one DAL instance made here is shared by every method of this SignBll object.
            this._dal = new SignDal();   
        }
        #endregion

        #region 方法定义

        /// <summary>
        /// 获得签字样本
        /// </summary>
        /// <param name="PositionID"></param>
        /// <returns></returns>
        public DataSet GetSignList(string PositionID)
        {
            return this._dal.GetSignList(PositionID);
        }

        /// <summary>
        /// 根据编号查询签字Stream
        /// </summary>
        /// <param name="SignId">当前记录的签字编号</param>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">返回消息</param>
        /// <returns></returns>
        public bool GetSign(string SignId, out string dataXml, out string errMsg)
        {
            bool result = false;
            // Both out values start empty, so a failed lookup or an exception leaves dataXml as an
            // empty string and never unassigned.
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet ds;
                ds = this._dal.GetSign(SignId);
                // An empty result set is reported as false with a fixed message rather than as an
                // exception.
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                {
                    dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                    result = true;
                }
                else
                {
                    errMsg = "没有数据";
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 查看签名对应的Stream
        /// </summary>
        /// <param name="SignId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool LoadStream(string SignId, out byte[] buffer, out string errMsg)
        {
            // There is no try/catch here, so exceptions from the DAL reach the caller instead of
            // being turned into errMsg.
            return this._dal.LoadStream(SignId, out buffer, out errMsg);
        }

        /// <summary>
        /// 创建签字
        /// </summary>
        /// <param name="xml">数据</param>
        /// <returns>返回消息</returns>
        public bool CreateSign(string xml, out string errMsg)
        {
            bool result = false;
            errMsg = "";

            try
            {
                // The DAL call returns nothing that is checked, so success means only that it did
                // not throw.
                this._dal.CreateSign(xml);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return result;
        }


        /// <summary>
        ///  创建签字（带流数据Stream）
        /// </summary>
        /// <param name="xml">数据</param>
        /// <returns>返回消息</returns>
        public bool CreateSign(string xml, System.Web.HttpPostedFile theFile, out string errMsg)
        {
            bool result = false;
            errMsg = "";

            try
            {
                // Same contract as the XML-only overload, with the posted file passed on to the
                // DAL.
                this._dal.CreateSign(xml, theFile);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 删除指令由Id决定的数据记录
        /// </summary>
        /// <returns></returns>
        public bool DelSign(string SignId,string FileName, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // Zero affected rows, for example when no record matches SignId, gives false with
                // a message instead of an exception.
                int AffectedRow = this._dal.DelSign(SignId, FileName);
                //大于0则为成功
                if (AffectedRow > 0)
                {
                    result = true;
                }
                else
                {
                    errMsg = "没有删除任何数据";
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return result;
        }
        #endregion
    }
}
