/*
 * Data access for formatted contract templates: their items, item paragraphs, variables,
 * free-table rows, style models and style selections, plus draft records and system-module
 * lookups. Most methods clear the shared Bao.ParamList, add named parameters and run one statement
 * through Bao.DaoService or Bao.DataAccess. They report the outcome as a bool plus an errMsg out
 * string, and query results are turned into XML by DSXmlConvertor. The multi-statement deletes and
 * the two reorder methods open their own connection and transaction, so their changes commit or
 * roll back together. Caller-supplied table and column names are checked against the live schema
 * by GetTableColumns and QuoteColumnName before they enter SQL text.
 */
using System;
using System.Text;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;
using System.Xml;
using MinoLix.Util.Xml;
using MinoLix.AutoCodeRule;
using System.Data.Common;
using MinoLix.Util.DS;

namespace MinoLix.DA.FormatDraft
{
    /// <summary>
    /// 合同模板类的CURD
    /// </summary>
    public class ContractCategory
    {
        /// <summary>
        /// Shared data-access object behind every method: ParamList holds the parameters for the
        /// next statement, and DaoService and DataAccess run it. Each method clears ParamList and
        /// refills it before executing, and the private helpers getNewItemID and GetMaxVarID clear
        /// it too. Calls on one instance must therefore run one after another, and no method can
        /// rely on parameters it added surviving a call into another method of this class.
        /// </summary>
        DAOBase Bao;

        public ContractCategory()
        {
            // Created once per instance. Every query and command below goes through it, including
            // the code generator in AddTemplate, which is handed Bao.DaoService as its database.
            Bao = new DAOBase();
        }

        /// <summary>
        /// 获得一个模板
        /// </summary>
        /// <param name="id">模板ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">模板XML</param>
        /// <returns></returns>
        public bool GetTemplateById(string id, out string errMsg, out string dataXml)
        {
            // Returns every column of the 格式化合同模板表 rows whose 合同模板编号 equals id, converted to XML.
            // An unknown id is not an error; the query simply returns no rows. Any exception from
            // the query or the conversion is caught and turned into false, with the full exception
            // text in errMsg and an empty dataXml.
            try
            {
                //获得该模板
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板表 where 合同模板编号=@id", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 得到一个模板集
        /// </summary>
        /// <param name="categoryID">目录ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">数据集</param>
        /// <returns></returns>
        public bool GetTemplateByCategory(string categoryID, int GNID,  out string errMsg, out string dataXml)
        {
            try
            {
                // A GNID of -100 means no filter on UsingGNID, so every template of the category
                // is returned. Any other value, including 0, adds UsingGNID=@UsingGNID. For
                // example, GNID 12 returns only the category's templates whose UsingGNID is 12.
                // Both branches read the same column list from 格式化合同模板视图, so callers get the same
                // XML shape either way.
                if (GNID==-100)
                {
                    //获得该模板
                    Bao.ParamList.Clear();
                    Bao.ParamList.Add("@CategoryId", categoryID);
                    string strSql = "select 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,编号规则编号,UsingGNID from 格式化合同模板视图 where 分类编号=@CategoryId";
                    dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                    errMsg = "";
                    return true;
                }
                else
                {
                    Bao.ParamList.Clear();
                    Bao.ParamList.Add("@CategoryId", categoryID);
                    Bao.ParamList.Add("@UsingGNID", GNID);
                    string strSql = "select 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,编号规则编号,UsingGNID from 格式化合同模板视图 where 分类编号=@CategoryId and UsingGNID=@UsingGNID";
                    dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                    errMsg = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 增加合同模板
        /// </summary>
        /// <param name="templateName"></param>
        /// <param name="categoryID"></param>
        /// <param name="publicFlag"></param>
        /// <param name="checkFlag"></param>
        /// <param name="createTime"></param>
        /// <param name="updateTime"></param>
        /// <param name="person"></param>
        /// <param name="remarks"></param>
        /// <param name="DataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime, string person, string remarks,
            int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, int UsingFunID,
            out string DataXml, out string errMsg)
        {
            try
            {
                //生成新编码
                AutoCodeBuilder cb = new AutoCodeBuilder();
                // The code builder works through the same DaoService as the insert below.
                // CreateNewCode yields the next value of 合同模板编号 for 格式化合同模板表 through templateID.
                // That value becomes both the new row's key and the DataXml result.
                cb.DataBaseInf = Bao.DaoService;
                string templateID;
                cb.CreateNewCode("格式化合同模板表", "合同模板编号", out templateID);

                // The list is cleared here, after code generation, so only this insert's values
                // are bound. Parameter names do not all match column names. @PaperType fills 纸张类型.
                // @TopSide, @BottomSide, @LeftSide and @RightSide fill TopMargin, BottomMargin,
                // LeftMargin and RightMargin. @HeaderHeight and @FooterHeight fill HeaderDistance
                // and FooterDistance. @UsingGNID receives UsingFunID.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@templateID", templateID);
                Bao.ParamList.Add("@templateName", templateName);
                Bao.ParamList.Add("@categoryID", categoryID);
                Bao.ParamList.Add("@publicFlag", publicFlag);
                Bao.ParamList.Add("@checkFlag", checkFlag);
                Bao.ParamList.Add("@createTime", createTime);
                Bao.ParamList.Add("@updateTime", updateTime);
                Bao.ParamList.Add("@person", person);
                Bao.ParamList.Add("@remarks", remarks);
                Bao.ParamList.Add("@PaperType", PaperType);
                Bao.ParamList.Add("@Orientation", Orientation);
                Bao.ParamList.Add("@TopSide", TopSide);
                Bao.ParamList.Add("@BottomSide", BottomSide);
                Bao.ParamList.Add("@LeftSide", LeftSide);
                Bao.ParamList.Add("@RightSide", RightSide);
                Bao.ParamList.Add("@HeaderHeight", HeaderHeight);
                Bao.ParamList.Add("@FooterHeight", FooterHeight);
                Bao.ParamList.Add("@PaperWidth", PaperWidth);
                Bao.ParamList.Add("@PaperHeight", PaperHeight);
                Bao.ParamList.Add("@UsingGNID", UsingFunID);

                // An INSERT pairs its columns and values by position, so the twenty names in each
                // list must stay aligned. For example, Orientation is the seventeenth column and
                // @Orientation the seventeenth value, even though Orientation is the second page
                // setting in the method's parameters. Adding a column means adding its value at
                // the same position.
                string strSql = SqlUtil.GetInsertsql("格式化合同模板表", "合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,纸张类型,TopMargin,BottomMargin,LeftMargin,RightMargin,HeaderDistance,FooterDistance,Orientation,PaperWidth,PaperHeight,UsingGNID",
                    "@templateID,@templateName,@categoryID,@publicFlag,@checkFlag,@createTime,@updateTime,@person,@remarks,@PaperType,@TopSide,@BottomSide,@LeftSide,@RightSide,@HeaderHeight,@FooterHeight,@Orientation,@PaperWidth,@PaperHeight,@UsingGNID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                // DataXml carries the generated template number rather than XML, so the caller
                // gets the new key directly. On any failure DataXml is empty and errMsg holds the
                // full exception text.
                DataXml = templateID;
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                DataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 修改合同模板
        /// </summary>
        /// <param name="templateName">合同模板名称</param>
        /// <param name="categoryID">分类编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool UpdateTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime, string person, string remarks, string templateID,
            int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, int UsingFunID,
            out string errMsg)
        {
            // Rewrites every editable column of the 格式化合同模板表 row whose 合同模板编号 equals templateID,
            // using the same parameter-to-column mapping as AddTemplate. 登记日期 is also overwritten
            // from createTime, so a caller that wants to keep the original creation date must pass
            // the stored value back in. The affected-row count is not checked: an unknown
            // templateID changes nothing and the method still returns true.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@templateName", templateName);
                Bao.ParamList.Add("@categoryID", categoryID);
                Bao.ParamList.Add("@publicFlag", publicFlag);
                Bao.ParamList.Add("@checkFlag", checkFlag);
                Bao.ParamList.Add("@createTime", createTime);
                Bao.ParamList.Add("@updateTime", updateTime);
                Bao.ParamList.Add("@person", person);
                Bao.ParamList.Add("@remarks", remarks);
                Bao.ParamList.Add("@templateID", templateID);

                Bao.ParamList.Add("@PaperType", PaperType);
                Bao.ParamList.Add("@Orientation", Orientation);
                Bao.ParamList.Add("@TopSide", TopSide);
                Bao.ParamList.Add("@BottomSide", BottomSide);
                Bao.ParamList.Add("@LeftSide", LeftSide);
                Bao.ParamList.Add("@RightSide", RightSide);
                Bao.ParamList.Add("@HeaderHeight", HeaderHeight);
                Bao.ParamList.Add("@FooterHeight", FooterHeight);
                Bao.ParamList.Add("@PaperWidth", PaperWidth);
                Bao.ParamList.Add("@PaperHeight", PaperHeight);
                Bao.ParamList.Add("@UsingGNID", UsingFunID);

                string strUpdatesql = SqlUtil.GetUpdatesql("格式化合同模板表", "合同模板名称=@templateName,分类编号=@categoryID,公开标志=@publicFlag,审核标志=@checkFlag,登记日期=@createTime,修改日期=@updateTime,责任人=@person,备注=@remarks," +
                    "纸张类型=@PaperType,Orientation=@Orientation,TopMargin=@TopSide,BottomMargin=@BottomSide,LeftMargin=@LeftSide,RightMargin=@RightSide,HeaderDistance=@HeaderHeight,FooterDistance=@FooterHeight,PaperWidth=@PaperWidth,PaperHeight=@PaperHeight,UsingGNID=@UsingGNID",
                    "合同模板编号=@templateID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strUpdatesql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateID">模板ID</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteTemplate(string templateID, out string errMsg)
        {
            // Removes a template and every row keyed to it by 合同模板编号, inside one transaction on a
            // dedicated connection from GetTransDbConn. Parameters are bound and the connection is
            // opened before the try. If Open or BeginTransaction throws, the exception reaches the
            // caller instead of being turned into false.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@templateID", templateID);
            DbConnection conn = Bao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction tr = conn.BeginTransaction();
            try
            {
                // One command serves all six deletes; only CommandText changes, so the @templateID
                // parameter and the transaction set on the next line carry over to each statement.
                // The order is variables, item paragraphs, items, selected styles, the template
                // row, and finally the selected code rules. If any delete throws, the catch rolls
                // back every earlier delete from this call.
                DbCommand cmd = Bao.DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 合同模板编号=@templateID", Bao.ParamList);
                cmd.Transaction = tr;
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from 格式化合同模板条款段表 where 合同模板编号=@templateID";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from 格式化合同模板条款表 where 合同模板编号=@templateID";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from 格式化合同草案选用样式表 where 合同模板编号=@templateID";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from 格式化合同模板表 where 合同模板编号=@templateID";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from 格式化合同草案选用编号规则表 where 合同模板编号=@templateID";
                cmd.ExecuteNonQuery();
                // Commit runs only after all six statements have succeeded, so callers see either
                // the whole template gone or nothing removed.
                tr.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                tr.Rollback();
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                // Runs on both success and failure. The state check skips Close when the
                // connection is already closed.
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 删除自由项
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteItem(int ID, string templateID,  out string errMsg)
        {
            
            
            // Deletes one item (条款编号 = ID) of one template, together with its variables,
            // paragraphs and selected styles, in one transaction. Unlike DeleteTemplate, a fresh
            // command is built for each statement. Each is bound from the same ParamList and given
            // the transaction explicitly. The item row in 格式化合同模板条款表 goes last, after the rows
            // keyed to it.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@ID", ID);
            Bao.ParamList.Add("@templateID", templateID);
            DbConnection conn = Bao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction tr = conn.BeginTransaction();
            try
            {
                DbCommand cmd = Bao.DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 合同模板编号=@templateID and 条款编号=@ID", Bao.ParamList);
                cmd.Transaction = tr;
                cmd.ExecuteNonQuery();
                cmd = Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@ID", Bao.ParamList);
                cmd.Transaction = tr;
                cmd.ExecuteNonQuery();
                cmd = Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同草案选用样式表 where 合同模板编号=@templateID and 条款编号=@ID", Bao.ParamList);
                cmd.Transaction = tr;
                cmd.ExecuteNonQuery();
                cmd = Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款表 where 合同模板编号=@templateID and 条款编号=@ID", Bao.ParamList);
                cmd.Transaction = tr;
                cmd.ExecuteNonQuery();
                tr.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes whichever of the four deletes already ran, so the item and its
                // dependents stay together. The full exception text is returned.
                tr.Rollback();
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                // Close runs whether the transaction committed or rolled back.
                conn.Close();
            }
        }
        /// <summary>
        /// 查询模板条款段
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="temolateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SlectTemplateItem(int itemID,string temolateID, out string dataXml, out string errMsg)
        {
            // Returns the paragraphs of one item of one template ordered by 排序编号. This is the
            // numbering that SortTemplateItemPart renumbers and AddTemplateItemPart appends to.
            // The misspelt argument temolateID is bound under the name @templateID, which the
            // query uses.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@templateID", temolateID);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select ID,合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,排序编号 from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@itemID order by 排序编号", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 增加一个条款
        /// </summary>
        /// <param name="itemName">条款名称</param>
        /// <param name="templateID">模板编号</param>
        /// <param name="itemType">条款类型</param>   
        /// <param name="itemDuty">条款职责</param>
        /// <param name="itemNumber">序列号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool AddItem(string itemName, string templateID,string itemType,string itemDuty, int itemNumber, bool TableJoin, out string errMsg)
        {
            try
            {
                // getNewItemID must run before the parameters are added, because it clears
                // Bao.ParamList for its own query; calling it later would wipe @itemName and the
                // rest. The new 条款编号 is the template's current maximum plus one. For example,
                // items 1, 2 and 5 give 6, and a template with no items gives 1.
                int itemID = getNewItemID(templateID);
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@itemName", itemName);
                Bao.ParamList.Add("@itemType", itemType);
                Bao.ParamList.Add("@templateID", templateID);
                Bao.ParamList.Add("@itemDuty", itemDuty);
                Bao.ParamList.Add("@itemNumber", itemNumber);
                Bao.ParamList.Add("@TableJoin", TableJoin);
                // itemNumber goes into 序号, the display order that GetItemByTid and SortItem sort
                // by. itemID is the number the paragraph, variable and style tables refer to.
                // TableJoin fills 与上一表格相连.
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "insert into 格式化合同模板条款表(条款编号,条款名称,合同模板编号,条款类型,条款职责,序号,与上一表格相连) " +
                    "values(@itemID,@itemName,@templateID,@itemType,@itemDuty,@itemNumber,@TableJoin)", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 修改一个条款
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="itemName">条款名称</param>
        /// <param name="itemNumber">序列号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool UpdateItem(int itemID,string itemName, int itemNumber, bool TableJoin, out string errMsg)
        {
            try
            {
                // Changes only 条款名称, 序号 and 与上一表格相连 of the rows whose 条款编号 equals itemID. Type,
                // duty and template number stay as they were. An unknown itemID updates nothing
                // and still returns true.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@itemName", itemName);
                Bao.ParamList.Add("@itemNumber", itemNumber);
                Bao.ParamList.Add("@TableJoin", TableJoin);
                string strSql = SqlUtil.GetUpdatesql("格式化合同模板条款表", "条款名称=@itemName,序号=@itemNumber,与上一表格相连=@TableJoin", "条款编号=@itemID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获得最大条款编号
        /// </summary>
        /// <param name="TId"></param>
        /// <returns></returns>
        private int getNewItemID(string TId)
        {
            // Reads max(条款编号) for the template. An aggregate without GROUP BY always returns
            // exactly one row, so Rows[0][0] exists; its value is DBNull when the template has no
            // items. DBNull gives 1; otherwise the result is the maximum plus one, so 4 gives 5.
            // Exceptions are not caught here and surface in AddItem's catch.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@TemplateID", TId);
            object itemID = Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT max(条款编号) FROM 格式化合同模板条款表 where 合同模板编号=@TemplateID", Bao.ParamList).Tables[0].Rows[0][0];
            if (itemID == DBNull.Value)
            {
                return 1;
            }
            return Convert.ToInt32(itemID) + 1;
        }
        /// <summary>
        /// 插入一条变量变量数据
        /// </summary>
        /// <param name="tid">模板编号</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool InsertRecordToTemplateVariable(string tid, object SourceKeyVal, int GNID, out string errMsg)
        {
            // Adds one EMFromatTemplateVariablePacket row linking a source record to template tid.
            // The source record is identified by the pair SourceGNID (GNID) and SourceKeyVal. Both
            // outcomes pass through the single return at the end, and errMsg stays empty unless
            // the insert throws.
            bool bolReturn = true;
            errMsg = "";
            try
            {
                string strSql = SqlUtil.GetInsertsql("EMFromatTemplateVariablePacket", "SourceGNID,SourceKeyVal,FormatTemplateID", "@SourceGNID,@SourceKeyVal,@FormatTemplateID");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@SourceGNID", GNID);
                Bao.ParamList.Add("@SourceKeyVal", SourceKeyVal);
                Bao.ParamList.Add("@FormatTemplateID", tid);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                bolReturn = false;
            }
            return bolReturn;
        }
        //清除某个生成的草案所关联的变量
        public bool ClearTemplate(object SourceKeyVal, int GNID, out string errMsg)
        {
            // Deletes every EMFromatTemplateVariablePacket row for the SourceGNID/SourceKeyVal
            // pair, whatever template it names. Running it before InsertRecordToTemplateVariable
            // with the same pair therefore leaves exactly one row. A pair with no rows deletes
            // nothing and still returns true.
            try
            {
                errMsg = "";
                string strSql = SqlUtil.GetDelsql("EMFromatTemplateVariablePacket", "SourceGNID=@SourceGNID and SourceKeyVal=@SourceKeyVal");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@SourceGNID",GNID);
                Bao.ParamList.Add("@SourceKeyVal",SourceKeyVal);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获得合同草案头表
        /// </summary>
        /// <param name="did"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetHTDraft(string did, out string errMsg, out string dataXml)
        {
            // Reads every column of the 合同草案表 row for one draft. The GetHTDraft(string) overload
            // further down reads 合同草案视图 instead and returns the DataSet itself without catching
            // errors.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@did", did);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 合同草案表 where 合同草案编号=@did", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获得合同草案商品细节表
        /// </summary>
        /// <param name="did"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetHTDraftDetail(string did, out string errMsg, out string dataXml)
        {
            // Reads the view 合同草案商品细节视图. GetHTDraftProduct applies the same 合同草案编号 filter to the
            // table 合同草案商品细节表.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@did", did);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 合同草案商品细节视图 where 合同草案编号=@did", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获得一空的合同草案商品细节表
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetHTDraftDetail(out string errMsg, out string dataXml)
        {
            // top 0 returns the view's columns with no rows, giving callers an empty structure to
            // fill. With no WHERE clause no parameters are needed, so null is passed in place of
            // the parameter list.
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select top 0 * from 合同草案商品细节视图", null));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获得合同草案商品细节表
        /// </summary>
        /// <param name="did"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetHTDraftProduct(string did, out string errMsg, out string dataXml)
        {
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@did", did);
                // Same filter as GetHTDraftDetail(string), but against the table rather than the
                // view, so only the table's own columns come back.
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 合同草案商品细节表 where 合同草案编号=@did", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获得所有的合同模板树
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">合同模板树DataSet</param>
        /// <returns></returns>
        public bool GetContractCategory(out string errMsg, out string dataXml)
        {
            try
            {
                // Returns the whole category table with no filter and no ordering. Each row
                // carries both 分类编号 and 上级分类编号, so callers must assemble any structure from the
                // flat list.
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select 分类名称,分类全名,分类编号,上级分类编号 from dbo.合同模板分类表", null));
                errMsg = "";
                return true ;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
                
        }
        /// <summary>
        /// 更新合同草案的模板
        /// </summary>
        /// <param name="id"></param>
        /// <param name="template"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateDraftTemplate(string id,string template, out string errMsg)
        {
            try
            {
                // Overwrites the 草案模板 column of one 合同草案表 row. UpdateDraftVarList does the same
                // for 草案变量列表. Neither checks whether a row matched.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                Bao.ParamList.Add("@template", template);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update 合同草案表 set 草案模板=@template where 合同草案编号=@id", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        
        /// <summary>
        /// 更新合同草案的模板变量
        /// </summary>
        /// <param name="id"></param>
        /// <param name="varList"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateDraftVarList(string id, string varList, out string errMsg)
        {
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                Bao.ParamList.Add("@varList", varList);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update 合同草案表 set 草案变量列表=@varList where 合同草案编号=@id", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获得职员的数据集
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetZebrenPerson(out string errMsg, out string dataXml)
        {
            try
            {
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from dbo.责任人视图", null));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 修改条款段
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="itemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="ItemPartType"></param>
        /// <param name="ItemPartContent"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateTemplateItemPart(string TemplateID, int itemID, int ID, string ItemPartType, string ItemPartContent,string itemType, int VarCode, bool bolNewPar, out string errMsg)
        {
            // Finds the paragraph by its ID alone and rewrites all other listed columns from the
            // arguments, including 合同模板编号 and 条款编号. A call that passes a different item or
            // template therefore moves the paragraph there. 排序编号 is not touched, so a moved
            // paragraph keeps its old position number.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@TemplateID", TemplateID);
                Bao.ParamList.Add("@ItemID", itemID);
                Bao.ParamList.Add("@ID", ID);
                Bao.ParamList.Add("@ItemPartType", ItemPartType);
                Bao.ParamList.Add("@ItemPartContent", ItemPartContent);
                Bao.ParamList.Add("@VarCode", VarCode);
                Bao.ParamList.Add("@itemType", itemType);
                Bao.ParamList.Add("@bolNewPar", bolNewPar);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update 格式化合同模板条款段表 set 合同模板编号=@TemplateID,条款编号=@ItemID" +
                       ",条款段类型=@ItemPartType,条款段内容=@ItemPartContent,条款类型=@itemType,变量编号=@VarCode,是否新建段落=@bolNewPar where ID=@ID", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 增加一个模板条款段
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="ItemPartType"></param>
        /// <param name="ItemPartContent"></param>
        /// <param name="VarCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar, out string errMsg)
        {
            try
            {
                // The new paragraph's 排序编号 is the number of paragraphs already in the same
                // template and item, plus one. With three existing paragraphs the new one gets 4,
                // and the first paragraph of an item gets 1. The count query runs with only
                // @TemplateID and @ItemID bound. The remaining parameters are then appended to the
                // same, uncleared list for the insert.
                string strCount = SqlUtil.GetSelSql("count(id)", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@TemplateID", TemplateID);
                Bao.ParamList.Add("@ItemID", ItemID);
                object Count = Bao.DaoService.ExecuteScalar(CommandType.Text, strCount, Bao.ParamList);
                int orderID = Convert.ToInt32(Count);
                Bao.ParamList.Add("@ItemPartType", ItemPartType);
                Bao.ParamList.Add("@ItemPartContent", ItemPartContent);
                Bao.ParamList.Add("@VarCode", VarCode);
                Bao.ParamList.Add("@ItemType", ItemType);
                Bao.ParamList.Add("@bolNewPar", bolNewPar);
                Bao.ParamList.Add("@OrderID", orderID + 1);
            
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "insert into 格式化合同模板条款段表(合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,是否新建段落,排序编号)" +
                    "values(@TemplateID,@ItemID,@ItemPartType,@ItemPartContent,@ItemType,@VarCode,@bolNewPar,@OrderID)", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 排序一个模板的条款段
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="ID"></param>
        /// <param name="MoveTo"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SortTemplateItemPart(int ItemID,string TemplateID,int ID,int MoveTo,  out string errMsg)
        {
            // Moves one paragraph to position MoveTo within its item and renumbers the others, in
            // a transaction on its own connection. The item's rows are loaded into a DataSet by an
            // adapter whose select command runs inside the transaction. They are then edited in
            // memory and written back by mda.Update before Commit.
            DbConnection conn = Bao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction tr = conn.BeginTransaction();
            try
            {
                DataSet ds = new DataSet();
                DbDataAdapter mda = Bao.DaoService.GetDBDataAdapter();

                string strSql = SqlUtil.GetSelSql("ID,排序编号", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID", "排序编号");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@TemplateID", TemplateID);
                Bao.ParamList.Add("@ItemID", ItemID);
                Bao.ParamList.Add("@ID", ID);
                DbCommand cmd = Bao.DaoService.GetDbCommand(conn, strSql, Bao.ParamList);
                cmd.Transaction = tr;
                mda.SelectCommand = cmd;
                Bao.DaoService.GetDBCommandBuilder(mda);
                mda.Fill(ds);
                // The paragraphs, already sorted by 排序编号, are first renumbered 1..n in that order.
                // Stored numbers such as 2, 5, 9 become 1, 2, 3. MoveTo is therefore a position in
                // this sorted list, not a raw stored value.
                for (int i = 1; i <= ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i - 1];
                    dr.BeginEdit();
                    dr["排序编号"] = i;
                    dr.EndEdit();
                }
                // The moved row is found by ID among the loaded rows. If no paragraph of this item
                // has that ID, Select returns an empty array and [0] throws, so the transaction
                // rolls back and false is returned. srcOrderID is the row's position after the
                // renumbering above.
                DataRow SortDr = ds.Tables[0].Select("id=" + ID)[0];
                int srcOrderID = int.Parse(SortDr["排序编号"].ToString());
                SortDr.BeginEdit();
                SortDr["排序编号"] = MoveTo;
                SortDr.EndEdit();
                // Moving up: with positions 1 to 5 and the paragraph at 4 moved to 2, the rows at
                // 2, 3 and 5 are taken in order. These are all positions of 2 or more except the
                // moved row, and they become 3, 4 and 5. The result is 1, moved = 2, 3, 4, 5, and
                // rows before MoveTo keep their numbers.
                if (srcOrderID > MoveTo)
                {
                    DataRow[] drs = ds.Tables[0].Select("排序编号>=" + MoveTo +" and ID<>"+ID, "排序编号");
                    int i = MoveTo + 1;
                    foreach (DataRow dr in drs)
                    {
                        dr.BeginEdit();
                        dr["排序编号"] = i;
                        dr.EndEdit();
                        i++;
                    }
                }
                else if (srcOrderID < MoveTo)
                {
                    // Moving down: with the paragraph at 2 moved to 4, the rows at 4, 3 and 1 are
                    // taken highest first. These are all positions of 4 or less except the moved
                    // row, and they become 3, 2 and 1. The result is 1, 2, 3, moved = 4, 5, and
                    // rows after MoveTo are untouched. When srcOrderID equals MoveTo neither
                    // branch runs and only the renumbering is saved.
                    DataRow[] drs = ds.Tables[0].Select("排序编号<=" + MoveTo+" and ID<>"+ID, "排序编号 desc");
                    int i = MoveTo - 1;
                    foreach (DataRow dr in drs)
                    {
                        dr.BeginEdit();
                        dr["排序编号"] = i;
                        dr.EndEdit();
                        i--;
                    }
                }
                // Update sends the edited rows back through the adapter. Commit follows it, so the
                // renumbering becomes visible all at once or, on any error, not at all.
                mda.Update(ds);
                tr.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                tr.Rollback();
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 删除一个模板条款段
        /// </summary>
        /// <param name="partID"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        {
            // The paragraph is read first, outside the transaction, to learn its 变量编号. If no
            // paragraph with that ID exists in the template, nothing is deleted, the empty
            // transaction is committed and true is returned.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@partID", partID);
            Bao.ParamList.Add("@templateID", templateID);
            string strSql = SqlUtil.GetSelSql("*", "格式化合同模板条款段表", "ID=@partID and 合同模板编号=@templateID");
            DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList);
            DbConnection conn = Bao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction tr = conn.BeginTransaction();
            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A positive 变量编号 marks a variable paragraph: the 格式化模板条款变量表 row with that
                    // number in the same template is deleted before the paragraph. Zero or a
                    // negative number deletes only the paragraph. A NULL 变量编号 makes
                    // Convert.ToInt32 throw, which rolls back and returns false. @itemID is
                    // appended to the list that still holds @partID and @templateID, so all three
                    // bind to the delete commands.
                    int itemID=Convert.ToInt32(ds.Tables[0].Rows[0]["变量编号"]);
                    Bao.ParamList.Add("@itemID", itemID);
                    //是变量可以删除
                    if (itemID > 0)
                    {
                        DbCommand cmd2 = Bao.DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 变量编号=@itemID and 合同模板编号=@templateID", Bao.ParamList);
                        cmd2.Transaction = tr;
                        cmd2.ExecuteNonQuery();
                        cmd2 = Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID", Bao.ParamList);
                        cmd2.Transaction = tr;
                        cmd2.ExecuteNonQuery();
                    }
                    else//不是变量的直接删除
                    {
                        DbCommand cmd2 = Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID", Bao.ParamList);
                        cmd2.Transaction = tr;
                        cmd2.ExecuteNonQuery();
                    }
                }
                tr.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                tr.Rollback();
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 给出模板编号返回模板系列类
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetItemByTid(string tid,out string errMsg, out string dataXml)
        {
            // All items of one template in 序号 order, the same order SortItem renumbers.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@tid", tid);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板条款表 where 合同模板编号=@tid order by 序号", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 判断某个条款的类型
        /// </summary>
        /// <param name="id"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetItemType(int id,string templateID, out string errMsg, out string dataXml)
        {
            // Returns the whole item row for the item and template pair. The caller reads 条款类型
            // from the XML; nothing here extracts it.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                Bao.ParamList.Add("@templateID", templateID);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板条款表 where 条款编号=@id and 合同模板编号=@templateID", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 查询模板条款段
        /// </summary>
        /// <param name="id">条款编号</param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetPartTid(int id, out string errMsg, out string dataXml)
        {
            // Filters only on 条款编号, so every paragraph carrying that item number is returned
            // whatever its template. Rows are ordered by ID, not by 排序编号.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板条款段表 where 条款编号=@id order by id", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <param name="tid"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetItemPartTid(string tid, out string errMsg, out string dataXml)
        {
            // Every paragraph of the template across all its items, with no ORDER BY, so row order
            // is whatever the database returns.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@tid", tid);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板条款段表 where 合同模板编号=@tid", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获得条款段
        /// </summary>
        /// <param name="id">条款段ID</param>
        /// <param name="templateID">模板编号</param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetPartID(int id, string templateID, out string errMsg, out string dataXml)
        {
            // One paragraph matched by both its ID and its template. An ID belonging to another
            // template returns no rows.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", id);
                Bao.ParamList.Add("@templateID", templateID);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 格式化合同模板条款段表 where ID=@id and 合同模板编号=@templateID", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获条款段集
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="itemType"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml)
        {
            // Paragraphs of item itemID whose 条款类型 equals itemType. There is no template filter
            // and no ordering, and the column list leaves out 排序编号.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@itemType", itemType);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT ID,合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号 FROM 格式化合同模板条款段表 where 条款编号=@itemID and 条款类型=@itemType", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 返回最大的条款编号
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="maxSn"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg)
        {
            // Returns the largest 序号 among the template's items. MAX gives one row even for an
            // empty template, with DBNull as its value, which becomes 0; for example, items
            // numbered 1, 2 and 4 give 4. maxSn is also 0 on failure, so only the return value
            // tells an empty template from an error.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@templateID", templateID);
                string strSql = SqlUtil.GetSelSql("max(序号)", "格式化合同模板条款表", "合同模板编号=@templateID");
                object objMaxSn = Bao.DaoService.ExecuteScalar(CommandType.Text, strSql, Bao.ParamList);
                if (objMaxSn == DBNull.Value)
                {
                    maxSn = 0;
                }
                else
                {
                    maxSn = Convert.ToInt32(Bao.DaoService.ExecuteScalar(CommandType.Text, strSql, Bao.ParamList));
                }   
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                maxSn = 0;
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 增加自由项变量
        /// </summary>
        /// <param name="VarName"></param>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="VarType"></param>
        /// <param name="VarLength"></param>
        /// <param name="InputAlert"></param>
        /// <param name="VarProperty"></param>
        /// <param name="Select"></param>
        /// <param name="DefaultValue"></param>
        /// <param name="Description"></param>
        /// <param name="StrSelectOptions"></param>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue,
            string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg, out int dataXml)
        {
            try
            {
                // GetMaxVarID runs before the list is cleared because it clears and uses the list
                // itself. Variable numbers are unique per template, not per item: if the template
                // has variables 1 to 3 under any items, the new one is 4. The new number is
                // returned through the int out parameter dataXml, or 0 on failure.
                int varID = GetMaxVarID(TemplateID); 
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@VarName", VarName);
                Bao.ParamList.Add("@ItemID", ItemID);
                Bao.ParamList.Add("@TemplateID", TemplateID);
                Bao.ParamList.Add("@VarType", VarType);
                Bao.ParamList.Add("@VarLength", VarLength);
                Bao.ParamList.Add("@InputAlert", InputAlert);
                Bao.ParamList.Add("@VarProperty", VarProperty);
                Bao.ParamList.Add("@Select", Select);
                Bao.ParamList.Add("@DefaultValue", DefaultValue);
                Bao.ParamList.Add("@Description", Description);
                Bao.ParamList.Add("@StrSelectOptions", StrSelectOptions);
                Bao.ParamList.Add("@TableName", TableName);
                Bao.ParamList.Add("@ColumnName", ColumnName);
                Bao.ParamList.Add("@varID", varID);
                // The insert pairs columns and values by position. @varID fills 变量编号, the first
                // column, although it was added to the parameter list last.
                Bao.DaoService.ExecuteScalar(CommandType.Text, "insert into 格式化模板条款变量表(变量编号,变量名称,条款编号,合同模板编号,变量类型,长度,输入提示,变量性质,备选项,默认值,说明,下拉框选项,引用表格名称,引用表格列名称)" +
                    "values(@varID,@VarName,@ItemID,@TemplateID,@VarType,@VarLength,@InputAlert,@VarProperty,@Select,@DefaultValue,@Description,@StrSelectOptions,@TableName,@ColumnName)", Bao.ParamList);
                dataXml = varID;
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = 0;
                return false;
            }
        }
        /// <summary>
        /// Same scheme as getNewItemID, over 变量编号 in 格式化模板条款变量表. A NULL maximum (no variables yet)
        /// gives 1; otherwise the result is the maximum plus one. Exceptions are left to the
        /// caller's catch.
        /// </summary>
        private int GetMaxVarID(string TId)
        {
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@TemplateID", TId);
            object itemID = Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT max(变量编号) FROM 格式化模板条款变量表 where 合同模板编号=@TemplateID", Bao.ParamList).Tables[0].Rows[0][0];
            if (itemID == DBNull.Value)
            {
                return 1;
            }
            return Convert.ToInt32(itemID) + 1;
        }
        /// <summary>
        /// 获得模板条款段变量
        /// </summary>
        /// <param name="varID"></param>
        /// <param name="templateID"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml)
        {
            // One variable row, selected by the number and the template together, since numbers
            // repeat across templates.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@varID", varID);
                Bao.ParamList.Add("@templateID", templateID);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT 变量编号,变量名称,条款编号,合同模板编号,变量类型,长度,输入提示,变量性质,备选项,默认值,说明,下拉框选项,引用表格名称,引用表格列名称 FROM 格式化模板条款变量表 where 变量编号=@varID and 合同模板编号=@templateID", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 修改模板条款变量
        /// </summary>
        /// <param name="VarName"></param>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="VarType"></param>
        /// <param name="VarLength"></param>
        /// <param name="InputAlert"></param>
        /// <param name="VarProperty"></param>
        /// <param name="Select"></param>
        /// <param name="DefaultValue"></param>
        /// <param name="Description"></param>
        /// <param name="StrSelectOptions"></param>
        /// <param name="TableName"></param>
        /// <param name="ColumnName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateTemplateItemVar(int varID, string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue,
            string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg)
        {
            // Rewrites the variable identified by varID and TemplateID, including the item it
            // belongs to. There is no try block here, so database errors reach the caller as
            // exceptions. On a normal return the result is always true with an empty errMsg.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@varID", varID);
            Bao.ParamList.Add("@VarName", VarName);
            Bao.ParamList.Add("@ItemID", ItemID);
            Bao.ParamList.Add("@TemplateID", TemplateID);
            Bao.ParamList.Add("@VarType", VarType);
            Bao.ParamList.Add("@VarLength", VarLength);
            Bao.ParamList.Add("@InputAlert", InputAlert);
            Bao.ParamList.Add("@VarProperty", VarProperty);
            Bao.ParamList.Add("@Select", Select);
            Bao.ParamList.Add("@DefaultValue", DefaultValue);
            Bao.ParamList.Add("@Description", Description);
            Bao.ParamList.Add("@StrSelectOptions", StrSelectOptions);
            Bao.ParamList.Add("@TableName", TableName);
            Bao.ParamList.Add("@ColumnName", ColumnName);
            Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update 格式化模板条款变量表 set 变量名称=@VarName,条款编号=@ItemID,变量类型=@VarType,长度=@VarLength,输入提示=@InputAlert,变量性质=@VarProperty," +
                "备选项=@Select,默认值=@DefaultValue,说明=@Description,下拉框选项=@StrSelectOptions,引用表格名称=@TableName,引用表格列名称=@ColumnName where 变量编号=@varID and 合同模板编号=@TemplateID", Bao.ParamList);
            errMsg = "";
            return true;
        }
        /// <summary>
        /// 获得条款变量列表
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="tid"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
        {
            try
            {
                // Variables of one item within one template. The template value is bound as @teid,
                // the name the WHERE clause uses. The column list includes 表格列标题, which
                // GetTemplateItemVarID does not select.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@teid", tid);
                DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT 变量编号,变量名称,变量类型,长度,输入提示,变量性质,默认值,说明,表格列标题,引用表格名称,引用表格列名称 " +
                    "FROM [格式化模板条款变量表] where [条款编号]=@itemID and [合同模板编号]=@teid", Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 增加自由表格的一条记录
        /// </summary>
        /// <param name="termID"></param>
        /// <param name="termDetail"></param>
        /// <param name="Order"></param>
        /// <param name="contractTempletID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg)
        {
            try
            {
                // Adds one row to 自定义表格条款表 for an item of a template. No value is given for 编号,
                // yet the update, delete and read methods below identify rows by 编号.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@termID", termID);
                Bao.ParamList.Add("@termDetail", termDetail);
                Bao.ParamList.Add("@Order", Order);
                Bao.ParamList.Add("@contractTempletID", contractTempletID);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "insert into 自定义表格条款表(条款编号,条款描述,序号,合同模板编号) values(@termID,@termDetail,@Order,@contractTempletID)", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 修改自由表格的一条记录
        /// </summary>
        /// <param name="varID"></param>
        /// <param name="termDetail"></param>
        /// <param name="Order"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateFreeTableTermDetai(int varID, string termDetail, int Order, out string errMsg)
        {
            try
            {
                // Matches on 编号 only and changes just 条款描述 and 序号; the row's 条款编号 and 合同模板编号 stay
                // as inserted.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@varID", varID);
                Bao.ParamList.Add("@termDetail", termDetail);
                Bao.ParamList.Add("@Order", Order);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update 自定义表格条款表 set 条款描述=@termDetail,序号=@Order where 编号=@varID ", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 删除自由表格的一条记录
        /// </summary>
        /// <param name="varID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteFreeTableTermDetai(int varID, out string errMsg)
        {
            try
            {
                // Deletes by 编号. An unknown number deletes nothing and still returns true.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@varID", varID);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "delete from 自定义表格条款表 where 编号=@varID", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 得到自由表格一条记录
        /// </summary>
        /// <param name="termID"></param>
        /// <param name="contractTempletID"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml)
        {
            try
            {
                // Rows of one item's free table ordered by 序号. Each row includes 编号, the key the
                // update and delete methods take as varID.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@termID", termID);
                Bao.ParamList.Add("@contractTempletID", contractTempletID);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT 编号,条款描述,序号 FROM [自定义表格条款表] where [条款编号]=@termID and [合同模板编号]=@contractTempletID order by 序号 ", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 找自由项最大变量编号
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="errMsg"></param>
        /// <param name="varID"></param>
        /// <returns></returns>
        public bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg)
        {
            // Unlike the private overload, the plus one happens in SQL. max(变量编号)+1 is NULL when
            // the template has no variables, which maps to 1, so both overloads yield the same
            // next number. The only filter is 合同模板编号, so the number is per template. On failure
            // varID is 0.
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@tid", tid);
                DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT max(变量编号)+1 FROM [格式化模板条款变量表] where [合同模板编号]=@tid", Bao.ParamList);
                varID = ds.Tables[0].Rows[0][0] == DBNull.Value ? 1 : Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                varID = 0;
                return false;
            }
        }
        /// <summary>
        /// 根据模板编号得到所有自由项的变量
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetVarByTid(string tid, out string dataXml, out string errMsg)
        {
            try
            {
                // Every variable of the template, all columns, without ordering.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@tid", tid);
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT * FROM 格式化模板条款变量表 where 合同模板编号=@tid", Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 更新变量列表值，存贮到数据库
        /// </summary>
        /// <param name="draftID"></param>
        /// <param name="GNID"></param>
        /// <param name="varListValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateVarListValue(string draftID, int GNID, string varListValue, out string errMsg)
        {
            try
            {
                // Stores the value list in FormatVarValList of the EMFromatTemplateVariablePacket
                // rows for the draftID/GNID pair. Those rows must already exist, for example from
                // InsertRecordToTemplateVariable. With no matching row nothing changes and true is
                // still returned.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@draftID", draftID);
                Bao.ParamList.Add("@varListValue", varListValue);
                Bao.ParamList.Add("@GNID", GNID);
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, "update EMFromatTemplateVariablePacket set FormatVarValList=@varListValue where SourceKeyVal=@draftID and SourceGNID=@GNID", Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 插入合同选用样式
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="styleId"></param>
        /// <param name="itemID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool InsertDraftStyle(string tid,string styleId,int itemID,out string errMsg)
        {
            try
            {
                // Each selection row gets a fresh GUID string as 编号, the key
                // DelGlobalModuleItemStyle deletes by. The values are listed as @id, @tid,
                // @itemID, @styleId to line up with 编号, 合同模板编号, 条款编号, StyleID.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@id", System.Guid.NewGuid().ToString());
                Bao.ParamList.Add("@tid", tid);
                Bao.ParamList.Add("@styleId", styleId);
                Bao.ParamList.Add("@itemID", itemID);
                string strSql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,StyleID",
                    "@id,@tid,@itemID,@styleId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 编辑合同草案
        /// </summary>
        /// <param name="draftID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetHTDraftView(string draftID, out string dataXml, out string errMsg)
        {
            try
            {
                // Every column of 合同草案视图 for one draft, as XML.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@draftID", draftID);
                string strSql = SqlUtil.GetSelSql("*", "合同草案视图", "合同草案编号=@draftID");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
         /// 更新草案图片
        /// </summary>
        
        public bool updateDraftContractById(string draftcontractId, Byte[] imageValue)
        {
            // Writes the byte array into the WORD草案 column of one 合同草案表 row. Exceptions are caught
            // and discarded: the method has no errMsg and just returns false. It returns true once
            // the statement runs, even if no row matched.
            bool boReturn = false;
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@draftcontractId",draftcontractId);
                Bao.ParamList.Add("@imageValue",imageValue);
                string strSql = SqlUtil.GetUpdatesql("合同草案表", "WORD草案=@imageValue", "合同草案编号=@draftcontractId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                boReturn = true;
                
            }
            catch (Exception)
            {
                
            }
            return boReturn;
        }

        /// <summary>
        /// 获取合同草案条款的数据集
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public DataSet GetContraftDraftItem(string templateID)
        {
            // Returns the DataSet from 格式化合同条款视图 directly, sorted by 序号. With no catch, exceptions
            // reach the caller.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@templateID", templateID);
            string strSql = SqlUtil.GetSelSql("*", "格式化合同条款视图", "合同模板编号=@templateID", "序号");
            return Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList);
        }
        /// <summary>
        /// 更新合同草案的模板选用
        /// </summary>
        /// <param name="styleId"></param>
        /// <param name="contractModuleCode"></param>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateContractSelectionStyle(string styleId, string contractModuleCode,int itemId,out string errMsg)
        {
            try
            {
                // Replaces the style selection of one item. The existing rows for the template and
                // item are deleted first, then one new row is inserted with a fresh GUID as 编号.
                // The two statements run one after the other outside any transaction, so if the
                // insert throws, the delete has already taken effect.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                string strSql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@styleId", styleId);
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                // An itemId of -1 is stored as NULL in 条款编号, which makes the row template-wide,
                // the kind GetGlobalModuleItemStyle reads. Any other value is stored as given.
                if (itemId == -1)
                {
                    Bao.ParamList.Add("@ItemId", DBNull.Value);
                }
                else
                {
                    Bao.ParamList.Add("@ItemId", itemId);
                }
                
                Bao.ParamList.Add("@Code", System.Guid.NewGuid().ToString());
                strSql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,styleID","@Code,@HTMBMH,@ItemId,@styleID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获取合同草案模板选用信息
        /// </summary>
        /// <param name="contractModuleCode"></param>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractSelectionStyle(string contractModuleCode,int itemId, out string dataXml, out string errMsg)
        {
            // dataXml is set before the try so the out parameter also has a value on the failure
            // path.
            dataXml = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                errMsg = "";
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 删除合同草案的模板选用列表
        /// </summary>
        /// <param name="contractModuleCode"></param>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DelContractSelectionStyle(string contractModuleCode,int itemId,out string errMsg)
        {
            try
            {
                // Deletes every selection row for the template and item. On failure only
                // ex.Message is returned, not the full exception text.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                String strSql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// 增加合同草案的模板选用列表
        /// </summary>
        /// <param name="contractModuleCode"></param>
        /// <param name="itemId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddContractSelectionStyle(string contractModuleCode,int itemId, out string errMsg)
        {
            try
            {
                // Inserts only 合同模板编号 and 条款编号; 编号 and StyleID get no value here, unlike the
                // inserts in InsertDraftStyle and UpdateContractSelectionStyle.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                string strSql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "合同模板编号,条款编号","@HTMBMH,@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// 增加合同草案样式模板
        /// </summary>
        /// <param name="modifyxml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool AddContractDraftStyleModel( string modifyxml, out string errMsg)
        {
            try
            {
                // Reads the style from an XML string. For each tag name, the first matching
                // element anywhere in the document is used, and its InnerXml is taken, so escaped
                // text such as &amp; is stored still escaped. XmlResolver is set to null before
                // loading, so no external resources are fetched. A missing tag, a number int.Parse
                // rejects, or a boolean other than True/False in any letter case (so "1" fails)
                // throws, and the catch returns false with ex.Message.
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;
                doc.LoadXml(modifyxml);
                string itemDuty = doc.GetElementsByTagName("itemDuty")[0].InnerXml;
                string fontName = doc.GetElementsByTagName("fontName")[0].InnerXml;
                int fontSize = int.Parse(doc.GetElementsByTagName("fontSize")[0].InnerXml);
                bool fontUnderLine = bool.Parse(doc.GetElementsByTagName("fontUnderLine")[0].InnerXml);
                bool fontBold = bool.Parse(doc.GetElementsByTagName("fontBold")[0].InnerXml);
                int textAlign = int.Parse(doc.GetElementsByTagName("textAlign")[0].InnerXml);
                string fontColor = doc.GetElementsByTagName("fontColor")[0].InnerXml;

                int SpecialStyle = int.Parse(doc.GetElementsByTagName("SpecialStyle")[0].InnerXml);
                int SpecialIndent = int.Parse(doc.GetElementsByTagName("SpecialIndent")[0].InnerXml);
                int ItemLeftIndent = int.Parse(doc.GetElementsByTagName("ItemLeftIndent")[0].InnerXml);
                int ItemRightIndent = int.Parse(doc.GetElementsByTagName("ItemRightIndent")[0].InnerXml);

                // A new GUID string becomes StyleID, and CreateDate is the server's local time at
                // insert. The generated StyleID is not handed back to the caller.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemDuty", itemDuty);
                Bao.ParamList.Add("@StyleID",System.Guid.NewGuid().ToString());
                Bao.ParamList.Add("@fontName", fontName);
                Bao.ParamList.Add("@fontSize", fontSize);
                Bao.ParamList.Add("@fontUnderLine", fontUnderLine);
                Bao.ParamList.Add("@fontBold", fontBold);
                Bao.ParamList.Add("@TextAlign", textAlign);
                Bao.ParamList.Add("@fontColor", fontColor);
                Bao.ParamList.Add("@CreateDate", DateTime.Now);

                Bao.ParamList.Add("@SpecialStyle", SpecialStyle);
                Bao.ParamList.Add("@SpecialIndent", SpecialIndent);
                Bao.ParamList.Add("@ItemLeftIndent", ItemLeftIndent);
                Bao.ParamList.Add("@ItemRightIndent", ItemRightIndent);

                // @ItemLeftIndent and @ItemRightIndent fill the columns LeftIndent and
                // RightIndent. Columns and values pair by position, thirteen of each.
                string strSql = SqlUtil.GetInsertsql("格式化合同草案样式模板表", "StyleID,itemDuty,fontName,fontSize,fontUnderLine,fontBold,TextAlign,fontColor,CreateDate,SpecialStyle,SpecialIndent,LeftIndent,RightIndent",
                    "@StyleID,@itemDuty,@fontName,@fontSize,@fontUnderLine,@fontBold,@TextAlign,@fontColor,@CreateDate,@SpecialStyle,@SpecialIndent,@ItemLeftIndent,@ItemRightIndent");

                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// 更新合同草案样式模板
        /// </summary>
        /// <param name="StyleID"></param>
        /// <param name="modifydataxml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateContractDraftStyleModel( string StyleID, string modifydataxml, out string errMsg)
        {
            try
            {
                // Parses the same tags under the same rules as AddContractDraftStyleModel, then
                // updates the style whose StyleID matches. CreateDate is left unchanged.
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;
                doc.LoadXml(modifydataxml);
                string itemDuty = doc.GetElementsByTagName("itemDuty")[0].InnerXml;
                string fontName = doc.GetElementsByTagName("fontName")[0].InnerXml;
                int fontSize = int.Parse(doc.GetElementsByTagName("fontSize")[0].InnerXml);
                bool fontUnderLine = bool.Parse(doc.GetElementsByTagName("fontUnderLine")[0].InnerXml);
                bool fontBold = bool.Parse(doc.GetElementsByTagName("fontBold")[0].InnerXml);
                int textAlign = int.Parse(doc.GetElementsByTagName("textAlign")[0].InnerXml);
                string fontColor = doc.GetElementsByTagName("fontColor")[0].InnerXml;

                int SpecialStyle = int.Parse(doc.GetElementsByTagName("SpecialStyle")[0].InnerXml);
                int SpecialIndent = int.Parse(doc.GetElementsByTagName("SpecialIndent")[0].InnerXml);
                int ItemLeftIndent = int.Parse(doc.GetElementsByTagName("ItemLeftIndent")[0].InnerXml);
                int ItemRightIndent = int.Parse(doc.GetElementsByTagName("ItemRightIndent")[0].InnerXml);

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemDuty", itemDuty);
                Bao.ParamList.Add("@fontName", fontName);
                Bao.ParamList.Add("@fontSize", fontSize);
                Bao.ParamList.Add("@fontUnderLine", fontUnderLine);
                Bao.ParamList.Add("@fontBold", fontBold);
                Bao.ParamList.Add("@TextAlign", textAlign);
                Bao.ParamList.Add("@fontColor", fontColor);
                Bao.ParamList.Add("@StyleID", StyleID);
                Bao.ParamList.Add("@SpecialStyle", SpecialStyle);
                Bao.ParamList.Add("@SpecialIndent", SpecialIndent);
                Bao.ParamList.Add("@ItemLeftIndent", ItemLeftIndent);
                Bao.ParamList.Add("@ItemRightIndent", ItemRightIndent);

                string strSql = SqlUtil.GetUpdatesql("格式化合同草案样式模板表", "itemDuty=@itemDuty,fontName=@fontName,fontSize=@fontSize,fontUnderLine=@fontUnderLine,fontBold=@fontBold,TextAlign=@TextAlign,fontColor=@fontColor,"
                    + "SpecialStyle=@SpecialStyle,SpecialIndent=@SpecialIndent,LeftIndent=@ItemLeftIndent,RightIndent=@ItemRightIndent",
                    "StyleID=@StyleID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// 删除合同草案样式模板
        /// </summary>
        /// <param name="styleId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DeleteContractDraftStyleModel(string styleId, out string errMsg)
        {
            try
            {
                // A style still referenced by any row of 格式化合同草案选用样式表 is refused by throwing, so
                // the message lands in errMsg and false is returned. Only unreferenced styles
                // reach the delete.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleId);
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表","StyleID=@StyleID");
                DataSet contractDraftStyleDs = Bao.DaoService.GetDBDataSet(strSql,Bao.ParamList);
                if (!DataSetUtil.IsEmptyRows(contractDraftStyleDs))
                {
                    throw new Exception("该模板已经选用无法删除！");
                }
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleId);
                strSql = SqlUtil.GetDelsql("格式化合同草案样式模板表", "StyleID=@StyleID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获取合同草案样式模板
        /// </summary>
        /// <param name="styleId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractDraftStyleModelByItemDuty(string styleId, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {   
                // The argument is compared with itemDuty, not StyleID, so every style sharing that
                // duty is returned. GetContractDraftStyleModelByStyleID looks styles up by
                // StyleID.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemDuty", styleId);
                errMsg = "";
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "itemDuty=@itemDuty");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获取合同草案样式模板
        /// </summary>
        /// <param name="styleId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContractDraftStyleModelByStyleID(string styleId, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@styleID", styleId);
                errMsg = "";
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@styleID");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获取所有的合同草案样式模板
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetAllContractDraftStyleModel(out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                // ParamList is cleared so the unfiltered select runs without parameters left over
                // from an earlier call.
                Bao.ParamList.Clear();
                errMsg = "";
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 获取模板的格式化格式
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetContraftDraftStyle(string templateID,out string dataXml,out string errMsg)
        {
            // Delegates to GetModelStyleDs on a FormatterDraftDA created per call. This method
            // only wraps the result as XML and turns errors into false.
            FormatterDraftDA draft = new FormatterDraftDA();
            try
            {
                errMsg = "";
                dataXml = DSXmlConvertor.GetXmlFromDS(draft.GetModelStyleDs(templateID));
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获取一个指定文档的全局条款的格式化格式
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetGlobalModuleItemStyle(string templateID, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                // 条款编号 is null selects the template-wide selections, the rows
                // CreateGlobalModuleItemStyle inserts and UpdateContractSelectionStyle writes for
                // itemId -1. GetTemplateUsingStyle below returns all selections of the template,
                // item-level ones included.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@ModuleId", templateID);
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式视图", "合同模板编号=@ModuleId and 条款编号 is null ");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <param name="templateID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateUsingStyle(string templateID, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@ModuleId", templateID);
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式视图", "合同模板编号=@ModuleId");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 创建文档级的全局条款
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="styleID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CreateGlobalModuleItemStyle(string templateID, string styleID, out string errMsg)
        {
            try
            {
                // First looks up the style's itemDuty. An unknown styleID leaves the table empty,
                // so Rows[0] throws and the method returns false with that exception's message.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleID);
                string strSql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@StyleID");
                string itemDusry = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList).Tables[0].Rows[0]["itemDuty"].ToString();

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@ModuleCode", templateID);
                Bao.ParamList.Add("@itemDuty", itemDusry);
                // Refuses the style if the template already has a template-wide selection whose
                // 样式职责 equals this duty. Each duty therefore appears at most once among a
                // template's template-wide styles.
                strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式视图", "合同模板编号=@ModuleCode AND 样式职责=@itemDuty  and 条款编号 is null");
                DataSet ds2 = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList);
                if (ds2.Tables[0].Rows.Count == 0)
                {
                    Bao.ParamList.Clear();
                    Bao.ParamList.Add("@ModuelId", templateID);
                    Bao.ParamList.Add("@StyleID", styleID);
                    // Second check: this exact StyleID already selected template-wide in the table
                    // itself. Both refusals are raised as exceptions, so the shared catch puts
                    // their message in errMsg and returns false.
                    strSql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@ModuelId and 条款编号 is null and StyleID=@StyleID");
                    DataSet ds3 = Bao.DaoService.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList);
                    if (DataSetUtil.IsEmptyRows(ds3))
                    {
                        Bao.ParamList.Clear();
                        Bao.ParamList.Add("@Code", System.Guid.NewGuid().ToString());
                        Bao.ParamList.Add("@ModuleId", templateID);
                        // DBNull as @ItemId stores NULL in 条款编号, which marks the row as
                        // template-wide.
                        Bao.ParamList.Add("@ItemId", DBNull.Value);
                        Bao.ParamList.Add("@StyleID", styleID);
                        strSql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,StyleID", "@Code,@ModuleId,@ItemId,@StyleID");
                        Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                        errMsg = "";
                        return true;
                    }
                    else
                    {
                        throw new Exception("不能插入重复样式!");
                    }
                }
                else
                {
                    throw new Exception("不能插入重复样式职责的样式!");
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除文档级的全局条款
        /// </summary>
        /// <param name="code"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DelGlobalModuleItemStyle(string code,  out string errMsg)
        {
            try
            {
                // Deletes one selection row by its GUID 编号, whether it is template-wide or
                // item-level.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@Code", code);
                string strSql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "编号=@Code");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 得到DataSet合同草案数据集
        /// </summary>
        /// <param name="did"></param>
        /// <returns></returns>
        public DataSet GetHTDraft(string did)
        {
            // Reads 合同草案视图 rather than the 合同草案表 table used by the other GetHTDraft, and lets
            // exceptions through.
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@did", did);
            return Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 合同草案视图 where 合同草案编号=@did", Bao.ParamList);
        }
        /// <summary>
        /// Builds the select list from caller-given field names. The view's columns are read once
        /// with top 0. Each comma-separated entry is kept as * or replaced by the bracketed real
        /// column name from QuoteColumnName, which throws for unknown names. For example, "A, *"
        /// becomes "[A],*" when the view has a column A, while an empty entry, as from a trailing
        /// comma, throws. Nothing is caught here.
        /// </summary>
        public DataSet RetrieveContractDraftGoods(string draftId, string fieldNameList)
        {
            DataTable columns = Bao.DaoService.GetDBDataSet(CommandType.Text, "select top 0 * from 合同草案商品细节视图", null).Tables[0];
            string[] fields = fieldNameList.Split(',');
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = fields[i].Trim() == "*" ? "*" : QuoteColumnName(columns, fields[i]);
            }
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@did", draftId);
            return Bao.DaoService.GetDBDataSet(CommandType.Text, "select " + string.Join(",", fields) + " from 合同草案商品细节视图 where 合同草案编号=@did", Bao.ParamList);
        }

        /// <summary>
        /// Trims spaces, strips leading [ and trailing ] characters, and requires what is left to
        /// be a column of table. The returned name uses the table's own ColumnName inside brackets,
        /// with any ] doubled. For example, " [Qty] " becomes [Qty], and a column named a]b becomes
        /// [a]]b]. An unknown name throws ArgumentException.
        /// </summary>
        private static string QuoteColumnName(DataTable table, string name)
        {
            string column = name.Trim().TrimStart('[').TrimEnd(']');
            if (!table.Columns.Contains(column))
            {
                throw new ArgumentException("字段不存在: " + name);
            }
            return "[" + table.Columns[column].ColumnName.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// OBJECT_ID returns NULL for a name that does not resolve to an existing database object,
        /// and then ArgumentException is thrown. Only after this check is tableName concatenated
        /// into the SQL. The top 0 select returns the table's columns with no rows, for
        /// QuoteColumnName to check against. This path uses Bao.DataAccess, not DaoService.
        /// </summary>
        private DataTable GetTableColumns(string tableName)
        {
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@TableName", tableName);
            if (Bao.DataAccess.GetDBDataSet(CommandType.Text, "select OBJECT_ID(@TableName)", Bao.ParamList).Tables[0].Rows[0][0] == DBNull.Value)
            {
                throw new ArgumentException("数据表不存在: " + tableName);
            }
            Bao.ParamList.Clear();
            return Bao.DataAccess.GetDBDataSet(CommandType.Text, "select top 0 * from " + tableName, Bao.ParamList).Tables[0];
        }

        /// <summary>
        /// 排序一个模板的条款
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="MoveTo"></param>
        /// <param name="errMsg"></param>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public bool SortItem(int ItemID,string TemplateID, int MoveTo, out string errMsg, out string dataXml)
        {
            // The same reorder as SortTemplateItemPart, applied to the items of one template by
            // 序号, with 条款编号 identifying the moved row. The transaction, renumbering to 1..n and
            // write-back work as there. After Update, the rows are returned in their new order as
            // list markup from GetItemList.
            DbConnection conn = Bao.DaoService.GetTransDbConn();
            conn.Open();
            DbTransaction tr = conn.BeginTransaction();
            try
            {
                DataSet ds = new DataSet();
                DbDataAdapter mda = Bao.DaoService.GetDBDataAdapter();

                string strSql = SqlUtil.GetSelSql("合同模板编号,条款编号,条款名称,条款类型,序号", "格式化合同模板条款表", "合同模板编号=@TemplateID", "序号");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@TemplateID", TemplateID);
                Bao.ParamList.Add("@ItemID", ItemID);
                DbCommand cmd = Bao.DaoService.GetDbCommand(conn, strSql, Bao.ParamList);
                cmd.Transaction = tr;
                mda.SelectCommand = cmd;
                Bao.DaoService.GetDBCommandBuilder(mda);
                mda.Fill(ds);
                for (int i = 1; i <= ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables[0].Rows[i - 1];
                    dr.BeginEdit();
                    dr["序号"] = i;
                    dr.EndEdit();
                }
                // If no item of the template has 条款编号 ItemID, Select returns an empty array and
                // [0] throws, so the reorder is rolled back and false is returned.
                DataRow SortDr = ds.Tables[0].Select("条款编号=" + ItemID)[0];
                int srcOrderID = int.Parse(SortDr["序号"].ToString());
                SortDr.BeginEdit();
                SortDr["序号"] = MoveTo;
                SortDr.EndEdit();
                // Example: with items at positions 1, 2 and 3 and the item at 3 moved to 1, the
                // rows at 1 and 2 become 2 and 3.
                if (srcOrderID > MoveTo)
                {
                    DataRow[] drs = ds.Tables[0].Select("序号>=" + MoveTo + " and 条款编号<>" + ItemID, "序号");
                    int i = MoveTo + 1;
                    foreach (DataRow dr in drs)
                    {
                        dr.BeginEdit();
                        dr["序号"] = i;
                        dr.EndEdit();
                        i++;

                    }
                }
                else if (srcOrderID < MoveTo)
                {
                    // Example: with the item at 1 moved to 3, the rows at 3 and 2, taken highest
                    // first, become 2 and 1.
                    DataRow[] drs = ds.Tables[0].Select("序号<=" + MoveTo + " and 条款编号<>" + ItemID, "序号 desc");
                    int i = MoveTo - 1;
                    foreach (DataRow dr in drs)
                    {
                        dr.BeginEdit();
                        dr["序号"] = i;
                        dr.EndEdit();
                        i--;
                    }
                }
                mda.Update(ds);
                // Select("1=1", "序号") takes every row sorted by the new numbers. The markup is
                // built from the in-memory values just written, before Commit.
                dataXml = GetItemList(ds.Tables[0].Select("1=1", "序号"));
                tr.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                tr.Rollback();
                dataXml = "";
                errMsg = ex.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 修改条款的序号
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="itemId"></param>
        /// <param name="orderId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool ModifyOrderId(string moduleId, int itemId, int orderId, out string errMsg)
        {
            // Sets 序号 of one item directly. Zero affected rows is treated as failure with its own
            // message, unlike the public update methods, which return true without checking the
            // count.
            bool isSucceed = false;
            errMsg = "";
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@moduleID", moduleId);
                Bao.ParamList.Add("@itemId", itemId);
                Bao.ParamList.Add("@orderId", orderId);
                string strSql = SqlUtil.GetUpdatesql("格式化合同模板条款表", "序号=@orderId", "合同模板编号=@moduleID and 条款编号=@itemId");
                if (Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList) > 0)
                {
                    isSucceed = true;
                }
                else
                {
                    errMsg = "未发现可修改的条款!";
                    isSucceed = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                isSucceed = false;
            }
            return isSucceed;
        }
        /// <summary>
        /// 获得条款
        /// </summary>
        /// <param name="drs"></param>
        /// <returns></returns>
        private string GetItemList(DataRow[] drs)
        {
            // Produces one li element per row in the given order. The placeholders are {0} 条款编号
            // (both the li id and the ItemId attribute), {1} the name passed through
            // SecurityElement.Escape, {2} 合同模板编号, {3} 序号 and {4} 条款类型. Link text reads like
            // "(3)name" for 序号 3, and each link calls a GetItemPart script function with itself.
            // An empty array yields an empty string.
            StringBuilder builder = new StringBuilder();
            if (drs.Length > 0)
            {
                for (int i = 0; i < drs.Length; i++)
                {
                    builder.Append(string.Format("<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\">" +
                        "<a href=\"javascript:void(0)\" style=\"color:blue\" ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>",
                        drs[i]["条款编号"].ToString(), System.Security.SecurityElement.Escape(drs[i]["条款名称"].ToString()), drs[i]["合同模板编号"].ToString(), drs[i]["序号"].ToString(), drs[i]["条款类型"].ToString()));
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 删除条款变量
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="itemID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DelateItemVar(string tid, int itemID, out string errMsg)
        {
            try
            {
                // The value passed as itemID is matched against 变量编号, so this deletes one variable
                // of the template, not an item.
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@tid", tid);
                Bao.ParamList.Add("@itemID", itemID);
                String strSql = SqlUtil.GetDelsql("格式化模板条款变量表", "合同模板编号=@tid and 变量编号=@itemID");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }

        }
        /// <summary>
        /// 获得一个可选的系统模块列表
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            // Lists only SysModuleList rows with 启用='1', a non-null 数据视图名称 and 执行模式='录入数据'. The
            // SQL is built before the try, and errors report only ex.Message.
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            string strSql = SqlUtil.GetSelSql("功能编号,功能名称,English,Chinese,FanTi,菜单名称,执行模式,数据视图名称,数据表名称,关键字段名称", "SysModuleList", "启用='1' and 数据视图名称 IS NOT NULL and 执行模式='录入数据'");
            Bao.ParamList.Clear();
            DataSet ds = new DataSet();
            try
            {
                ds = Bao.DataAccess.GetDBDataSet(strSql, Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSucceed;

        }
        /// <summary>
        /// 获得可选的菜单列
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            // distinct collapses repeated 菜单名称 values, so each menu name appears once.
            string strSql = SqlUtil.GetSelSql("distinct 菜单名称", "SysModuleList");
            Bao.ParamList.Clear();
            DataSet ds = new DataSet();
            try
            {
                ds = Bao.DataAccess.GetDBDataSet(strSql, Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSucceed;
        }
        /// <summary>
        /// 获得所有的系统模快
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysModuleListByGNID(int GNID, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            // One SysModuleList row by 功能编号, without the 启用 and 执行模式 filters of GetSysModuleList.
            // GetAppointTableDSByGNID reads 数据表名称 from its result.
            string strSql = SqlUtil.GetSelSql("功能编号,功能名称,English,Chinese,FanTi,菜单名称,执行模式,数据视图名称,数据表名称,关键字段名称", "SysModuleList", "功能编号=@GNID");
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@GNID",GNID);
            DataSet ds = new DataSet();
            try
            {
                ds = Bao.DataAccess.GetDBDataSet(strSql, Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSucceed;
        }
        /// <summary>
        /// 获得功能的配置系统
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysModuleDetailConfig(int GNID, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            DataSet ds = new DataSet();
            // Rows of EMSysModuleDetailConfig for one master GNID ordered by EMSort, read through
            // GetDBDataSetWithSchema with SchemaType.Mapped.
            string strSql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@GNID", "EMSort");
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@GNID", GNID);
            try
            {
                ds = Bao.DataAccess.GetDBDataSetWithSchema(strSql, Bao.ParamList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSucceed;
        }
        /// <summary>
        /// 获得指定的DataSet数据
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="SearchField"></param>
        /// <param name="SearchValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool GetAppointTableDSByGNID(int GNID, string SearchField, object SearchValue, out string dataXml, out string tableName, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            tableName = "";
            try
            {
                // Looks up the module row, then turns its XML back into a DataSet to read 数据表名称.
                // GetTableColumns checks that the table exists and QuoteColumnName checks the
                // search column, both before either name enters the SQL text; only SearchValue is
                // a bound parameter. If the lookup returns false, its errMsg is passed through and
                // false returned. A GNID with no module row makes Rows[0] throw, which the catch
                // below handles.
                if (GetSysModuleListByGNID(GNID, out dataXml, out errMsg))
                {
                    tableName = DSXmlConvertor.GetDSFromXml(dataXml).Tables[0].Rows[0]["数据表名称"].ToString();
                    DataTable columns = GetTableColumns(tableName);
                    string strSql = SqlUtil.GetSelSql("*", tableName, QuoteColumnName(columns, SearchField) + "=@SearchValue");
                    Bao.ParamList.Clear();
                    Bao.ParamList.Add("@SearchValue", SearchValue);
                    DataSet ds2 = new DataSet();
                    ds2 = Bao.DataAccess.GetDBDataSetWithSchema(strSql, Bao.ParamList, SchemaType.Mapped);
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds2);
                    isSucceed = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
            }
            return isSucceed;
        }
        /// <summary>
        /// 得系统模块
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTableGNIDByTabName(string tableName, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            // Reverse of GetSysModuleListByGNID: finds the module rows whose 数据表名称 equals
            // tableName.
            string strSql = SqlUtil.GetSelSql("功能编号,功能名称,菜单名称,执行模式,数据视图名称,数据表名称,关键字段名称", "SysModuleList", "数据表名称=@TableName");
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@TableName", tableName);
            DataSet ds = new DataSet();
            try
            {
                ds = Bao.DataAccess.GetDBDataSet(strSql, Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSucceed;
        }
       
        /// <summary>
        /// 得到模板变量的数据表
        /// </summary>
        /// <param name="FunKeyVal"></param>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMFromatTemplateVariablePacket(object FunKeyVal,int GNID,out string dataXml,out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            bool boolReturn = false;
            try
            {
                string strSql = SqlUtil.GetSelSql("*", "EMFromatTemplateVariablePacket", "SourceGNID=@SourceGNID and SourceKeyVal=@SourceKeyVal");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@SourceGNID", GNID);
                Bao.ParamList.Add("@SourceKeyVal", FunKeyVal);
                // Reads the EMFromatTemplateVariablePacket rows for the GNID and key pair written
                // by InsertRecordToTemplateVariable and UpdateVarListValue, through
                // Bao.DataAccess.
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DataAccess.GetDBDataSet(CommandType.Text, strSql, Bao.ParamList));
                boolReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
            }
            return boolReturn;
        }
       
        /// <summary>
        /// 存模板文件，主要是编辑模板的时候，存的时候需要去提取
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="KeyFieldName"></param>
        /// <param name="KeyFieldVal"></param>
        /// <param name="SaveField"></param>
        /// <param name="bytes"></param>
        /// <param name="SaveNameField"></param>
        /// <param name="FileSaveName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveTemplateDocument(string TableName, string KeyFieldName, string KeyFieldVal, string SaveField, Byte[] bytes, string SaveNameField, string FileSaveName, out string errMsg)
        {
            bool isSucceed = false;
            errMsg = "";
            try
            {
                
                // Writes file bytes and a file name into a caller-chosen table and columns.
                // GetTableColumns checks the table, and QuoteColumnName checks all three column
                // names, before the UPDATE text is built; an unknown name throws and false is
                // returned with the exception text. Every row whose key column equals KeyFieldVal
                // is updated, and no match still returns true.
                DataTable columns = GetTableColumns(TableName);
                string strSql = SqlUtil.GetUpdatesql(TableName, QuoteColumnName(columns, SaveField) + "=@SaveField, " + QuoteColumnName(columns, SaveNameField) + "=@SaveNameField", QuoteColumnName(columns, KeyFieldName) + "=@KeyFieldName");
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@SaveField", bytes);
                Bao.ParamList.Add("@SaveNameField", FileSaveName);
                Bao.ParamList.Add("@KeyFieldName", KeyFieldVal);
                Bao.DataAccess.ExecuteNonQuery(CommandType.Text, strSql, Bao.ParamList);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
            }
            return isSucceed;
        }
       /// <summary>
       /// 获得公司的基本信息
       /// </summary>
       /// <param name="dataXml"></param>
       /// <param name="errMsg"></param>
       /// <returns></returns>
        public bool GetCompanyInfor(out string dataXml,out string errMsg)
        {
            bool boolReturn = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // Returns the whole 公司信息表 with no filter, read with schema through
                // GetDBDataSetWithSchema.
                string strSql = SqlUtil.GetSelSql("*", "公司信息表");
                Bao.ParamList.Clear();
                DataSet Ds = new DataSet();
                Ds= Bao.DataAccess.GetDBDataSetWithSchema(strSql, Bao.ParamList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(Ds);
                boolReturn = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
            }
            return boolReturn;
        }
    }
}
