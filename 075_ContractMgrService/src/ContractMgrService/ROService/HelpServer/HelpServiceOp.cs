/*
 * Runs the queries and edits behind the help service: it lists and removes logged-in users, and
 * reads, searches, adds, changes and deletes rows of the 国家省份城市表 table. Each method builds SQL
 * text through SqlUtil, clears and refills the inherited paraList, runs the statement through
 * dataAccessIntf, and turns any result set into XML with DSXmlConvertor. paraList and strSql are
 * instance fields, so overlapping calls on one instance would mix their parameters. The public
 * methods with out errMsg catch and log exceptions and report them as false. UpdateChecked,
 * GetSpecifyPostData and UpdateUnChecked let exceptions propagate.
 */
using System;
using System.Text.RegularExpressions;
using RemObjects.SDK.Server;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Common;
using MinoLix.Common.EmException;
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Common;
using MinoLix.Util.DS;

namespace ContractMgrService.ROService.HelpServer
{

    /// <summary>
    /// Every query here goes through the dataAccessIntf, paraList and strSql members inherited from
    /// DataAccessBase.
    /// </summary>
    public class HelpServiceOp : DataAccessBase
    {
        #region 得到在线人员的信息
        /// <summary>
        /// 得到在线人员的信息
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetOnLineEmployee(out string dataXml, out string errMsg)
        {

            // result starts false and both outs start empty. A caught exception therefore returns
            // false with dataXml empty and only errMsg filled.
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // No filter and no parameters are passed, so the query is not limited to any user.
                string sql = SqlUtil.GetSelSql("*", "EMCurrentLoginView", null);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped));
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
        #endregion

        #region 删除在线人员
        /// <summary>
        /// 删除在线人员
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="errMsg">出错消息</param>
        /// <returns>有记录被删除返回true，否则返回false</returns>
        public virtual bool DeleteOnLineEmployee(string userId, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // Deletes from EMCurrentLogin, not the EMCurrentLoginView read by
                // GetOnLineEmployee, and matches userID exactly.
                string sql = SqlUtil.GetDelsql("EMCurrentLogin", "userID=@userID");
                // paraList is shared by every method, so it is cleared first to drop parameters
                // left by an earlier call.
                paraList.Clear();
                paraList.Add("@userID", userId);
                int integer = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // Zero affected rows, for example an unknown userId, returns false with errMsg
                // still empty. A thrown exception returns false with errMsg set, and that is the
                // only way the two cases differ.
                if (integer > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        #endregion

        #region 增加邮政编码
        /// <summary>
        /// 增加邮政编码
        /// </summary>
        /// <param name="country">国家名称</param>
        /// <param name="province">省份名称</param>
        /// <param name="city">城市名称</param>
        /// <param name="postalcode">邮政编码</param>
        /// <param name="phoneCode">电话区号</param>
        /// <param name="checkFlag">审核标志</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // The column list and the value list are positional, so the six parameter names
                // must stay in the same order as the six columns.
                string sql = SqlUtil.GetInsertsql("国家省份城市表", "国家,省份,城市,邮政编码,电话区号,审核标志", "@Country, @Province, @City, @PostalCode, @PhoneCode, @CheckFlag");
                paraList.Clear();
                paraList.Add("@Country", country);
                paraList.Add("@Province", province);
                paraList.Add("@City", city);
                paraList.Add("@PostalCode", postalcode);
                paraList.Add("@PhoneCode", phoneCode);
                paraList.Add("@CheckFlag", checkFlag);
                int integer = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // true only when the insert reports at least one affected row.
                if (integer > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        #endregion

        #region 通过邮编的ID得到邮编的详细信息
        /// <summary>
        /// 通过邮编的ID得到邮编的详细信息
        /// </summary>
        /// <param name="ID">邮编ID</param>
        /// <param name="dataXml">通过邮编ID得到邮编的详细信息所反应的Xml</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetPostById(int ID, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                string sql = SqlUtil.GetSelSql("*", "国家省份城市表", "ID=@id");
                paraList.Clear();
                paraList.Add("@id", ID);
                // Returns true even when no row has this ID; the XML then holds an empty result,
                // so callers must look at the rows, not just the flag.
                DataSet ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        #endregion

        #region 通过邮编的ID删除邮编记录
        /// <summary>
        /// 通过邮编的ID删除邮编记录
        /// </summary>
        /// <param name="ID">邮编ID</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool DeletePostById(int ID, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // As in DeleteOnLineEmployee, an ID with no row gives false with errMsg empty.
                string sql = SqlUtil.GetDelsql("国家省份城市表", "ID=@id");
                paraList.Clear();
                paraList.Add("@id", ID);
                int integer = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (integer > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        #endregion

        #region 通过邮编的ID修改邮编的详细信息
        /// <summary>
        /// 通过邮编的ID修改邮编的详细信息
        /// </summary>
        /// <param name="ID">邮编ID</param>
        /// <param name="country">国家名称</param>
        /// <param name="province">省份名称</param>
        /// <param name="city">城市名称</param>
        /// <param name="postalcode">邮政编码</param>
        /// <param name="phoneCode">电话区号</param>
        /// <param name="checkFlag">审核标志</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            try
            {
                // All six data columns are overwritten together, so a caller changing one field
                // must still send the current values of the other five.
                string sql = SqlUtil.GetUpdatesql("国家省份城市表", "国家=@Country,省份=@Province,城市=@City,邮政编码=@PostalCode,电话区号=@PhoneCode,审核标志=@CheckFlag", "ID=@id");
                paraList.Clear();
                paraList.Add("@Country", country);
                paraList.Add("@Province", province);
                paraList.Add("@City", city);
                paraList.Add("@PostalCode", postalcode);
                paraList.Add("@PhoneCode", phoneCode);
                paraList.Add("@CheckFlag", checkFlag);
                paraList.Add("@id", ID);
                int integer = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (integer > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        #endregion

        #region 得到下拉框里省份的列表项
        /// <summary>
        /// 得到下拉框里省份的列表项
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetProvinceItems(out string dataXml, out string errMsg)
        {

            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // distinct(省份) yields one row per province name across all countries; the 1=1
                // filter matches every row.
                string sql = SqlUtil.GetSelSql("distinct(省份)", "国家省份城市表", "1=1");
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped));
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }
            return result;
        }
        #endregion

        #region 得到符合给定查询条件的邮编的详细信息
        /// <summary>
        /// 得到符合给定查询条件的邮编的详细信息
        /// </summary>
        /// <param name="searchWay">查询方式</param>
        /// <param name="searchType">查询类型</param>
        /// <param name="searchValue">查询赋值</param>
        /// <param name="dataXml">符合查询条件的邮编的详细信息所反应的Xml</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetPost(string searchWay, string searchType, string searchValue, out string dataXml, out string errMsg)
        {
            bool result = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // searchType is concatenated into the WHERE clause as a column name, so it cannot
                // be a parameter. Only one or more word characters are accepted; in .NET these
                // include Unicode letters, so 城市 passes. A null searchType is treated as empty and
                // rejected, returning false with errMsg set and nothing logged.
                if (!Regex.IsMatch(searchType ?? string.Empty, @"^\w+$"))
                {
                    errMsg = "查询类型无效";
                    return result;
                }
                DataSet ds = null;
                string sql = "";
                paraList.Clear();
                // searchWay "0" means an exact match; any other value, including null, switches to
                // a substring match.
                if (searchWay == "0")
                {
                    sql = SqlUtil.GetSelSql("*", "国家省份城市表", searchType + "=@searchType");
                    paraList.Add("@searchType", searchValue);
                }
                else
                {
                    sql = SqlUtil.GetSelSql("*", "国家省份城市表", searchType + " like @searchType");
                    // The value is wrapped in %, so searchValue 21 becomes %21%. A null
                    // searchValue becomes %% because string concatenation treats null as empty.
                    paraList.Add("@searchType", "%" + searchValue + "%");
                }
                ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        #endregion

        #region 得到所有邮编的详细信息,按其ID属性进行排序
        /// <summary>
        /// 得到所有邮编的详细信息,按其ID属性进行排序
        /// </summary>
        /// <param name="dataXml">邮编的详细信息所反应的Xml</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetPostOrderById(out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // The fourth SqlUtil argument carries ID, which gives the ID ordering named in the
                // summary.
                string sql = SqlUtil.GetSelSql("*", "国家省份城市表", null, "ID");
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped));
                result = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 获取省份或者城市
        /// </summary>
        /// <param name="currentField">获取城市或者省份</param>
        /// <param name="country">国家</param>
        /// <param name="province">省份</param>
        /// <param name="dataXml">省份或者城市的字段xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetProvinceOrCityInfo(string currentField, string country, string province, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string selField = string.Empty;
                string filter = string.Empty;

                // The switch below sets the selected columns, the filter and how many parameters
                // are added.
                this.paraList.Clear();
                // Any other currentField leaves selField and filter empty and adds no parameters,
                // and the query is still built from them.
                switch (currentField)
                {
                    // Country level: there is no filter, and the query returns distinct province
                    // and country pairs rather than a bare country list.
                    case "国家":
                        selField = "distinct 省份,国家";
                        filter = string.Empty;
                        break;
                    // Province level: the same distinct pairs, restricted to one country.
                    case "省份":
                        selField = "distinct 省份,国家";
                        filter = "国家=@country";
                        this.paraList.Add("@country", country);
                        break;
                    // City level: one row per matching record, not made distinct, with postal code
                    // and phone code included; both country and province are bound.
                    case "城市":
                        selField = "城市,邮政编码,电话区号";
                        filter = "国家=@country and 省份=@province";
                        this.paraList.Add("@country", country);
                        this.paraList.Add("@province", province);
                        break;
                }

                // The SQL is stored in the inherited strSql field rather than in a local variable,
                // so it overwrites whatever an earlier call left there.
                this.strSql = SqlUtil.GetSelSql(selField, "国家省份城市表", filter);
                // Unlike the other reads in this class, this one uses GetDBDataSet rather than the
                // schema variant.
                DataSet mDataSet = dataAccessIntf.GetDBDataSet(this.strSql, this.paraList);
                dataXml = DSXmlConvertor.GetXmlFromDS(mDataSet);
                result = true;
            }
            catch (Exception eX)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(eX);
            }
            return result;
        }

        /// <summary>
        /// 校验是否存在相应的数据
        /// </summary>
        /// <param name="country">国家</param>
        /// <param name="province">省份</param>
        /// <param name="city">城市</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否存在相应的数据</returns>
        public bool CheckedPostData(string country, string province, string city, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                // Exceptions from GetSpecifyPostData are caught here. result stays false both when
                // nothing matches and when the lookup fails; only errMsg tells the two apart.
                DataSet mDataSet = this.GetSpecifyPostData(country, province, city);
                // Any matching row, even more than one, counts as existing.
                if (!DataSetUtil.IsEmptyRows(mDataSet))
                {
                    result = true;
                }
            }
            catch (Exception eX)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(eX);
            }
            return result;
        }
        /// <summary>
        /// 通过UpdateUnChecked更新记录行的审核标志
        /// </summary>
        /// <param name="sId">记录的主键Id</param>
        /// <returns>更新成功返回true，否则返回false</returns>
        public bool UpdateChecked(int sId)
        {
            bool result = false;
            // Delegates to UpdateUnChecked, which writes 审核标志=0. Returns true only when at least
            // one row with that ID changed, and it does not catch exceptions.
            if (this.UpdateUnChecked(sId) > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 获取特定的邮政编码数据
        /// </summary>
        /// <param name="country">国家</param>
        /// <param name="province">省份</param>
        /// <param name="city">城市</param>
        /// <returns>含有该记录的数据集</returns>
        public DataSet GetSpecifyPostData(string country, string province, string city)
        {
            // This local strSql hides the inherited field of the same name, so unlike
            // GetProvinceOrCityInfo it leaves that field unchanged. An empty column list is
            // passed, so the columns selected depend on SqlUtil.
            string strSql = SqlUtil.GetSelSql(string.Empty, "国家省份城市表", "国家=@Country and 省份=@Province and 城市=@City", string.Empty);
            this.paraList.Clear();
            this.paraList.Add("@Country", country);
            this.paraList.Add("@Province", province);
            this.paraList.Add("@City", city);
            // Exceptions propagate from here; CheckedPostData is the caller shown that catches
            // them.
            return this.dataAccessIntf.GetDBDataSet(strSql, paraList);
        }

        /// <summary>
        /// 更新记录行为不审核
        /// </summary>
        /// <param name="tempId">记录的主键Id</param>
        /// <returns>受影响的行数</returns>
        public int UpdateUnChecked(int tempId)
        {
            // The flag value 0 is a literal in the SET clause; only the ID is bound as a
            // parameter.
            string strUpdateSql = SqlUtil.GetUpdatesql("国家省份城市表", "审核标志=0", "ID=@ID");
            this.paraList.Clear();
            this.paraList.Add("@ID", tempId);
            // Returns the raw affected-row count, which is 0 when no row has that ID.
            return this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, strUpdateSql, this.paraList);
        }
    }
}
