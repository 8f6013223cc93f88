/*
 * Reads and writes delegation records: header rows that name a responsible person, a date range, a
 * shared-person list and an enabled flag, plus detail rows that assign each function to a
 * substitute. The class also reads related lists such as plans, functions and active employees.
 * Most public methods clear the inherited paraList, bind parameters and run one query through
 * dataAccessIntf. Queries return the DataSet as XML through DSXmlConvertor. Each such method
 * returns true with an empty errMsg, or catches the exception, puts its full text in errMsg and
 * returns false. UpdateWorkDetail instead runs several statements in one transaction object.
 * StartWorkSupply and UpdateWorkSupplyFlag use private helpers that run overlap checks in memory.
 */
using System;
using System.Linq;
using MinoLix.Util.Xml;
using System.Data;

namespace MinoLix.DA
{
    /// <summary>
    /// Relies on the base class for paraList and dataAccessIntf. Every method reuses that same
    /// parameter list, so calls on one instance must not run at the same time.
    /// </summary>
    public class WorkSupplyDAO:ContractMgrService.ROService.Common.DataAccessBase
    {
        public WorkSupplyDAO()
        { }
       
        //获取重叠代理人
        public DataTable GetOverlapWorkSupply(int gnid, string proxyUserID, DateTime beginTime, DateTime endTime)
        {
            // A row matches when its start or end date falls inside the requested range, or when
            // the stored range fully covers the requested one, starting before beginTime and
            // ending after endTime. Returns null when no table comes back.
            string sql = "select * from 业务代理细节视图 where 功能编号=@gnid and 代理人编号=@proxyUserID and ((代理开始日期 between @beginTime and @endTime) or (代理结束日期 between @beginTime and @endTime) or (代理开始日期<@beginTime and 代理结束日期>@endTime))";
            // paraList is shared by every method on this instance. Clearing it first drops
            // parameters left over from an earlier call.
            paraList.Clear();
            paraList.Add("@gnid", gnid);
            paraList.Add("@proxyUserID", proxyUserID);
            paraList.Add("@beginTime", beginTime);
            paraList.Add("@endTime", endTime);
            DataSet ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);
            // Callers must handle a null result as well as an empty table.
            if (ds.Tables.Count == 0)
                return null;
            else
                return ds.Tables[0];
        }
        //获取用户代理信息
        public bool GetWorkPerson(string userID, int viewType, out string errMsg, out string dataXml)
        {
            try
            {//-1 全部，0 委托，1 代理
                // The LIKE pattern matches userID anywhere in the stored shared-person text. For
                // example, user "12" also matches a list that holds "112".
                string sharID = "%" + userID + "%";
                paraList.Clear();
                paraList.Add("@userID", userID);
                paraList.Add("@SharID", sharID);
                string strSql = "select * from 业务代理视图 where 1=1 ";
                // -1 selects rows where the user is the responsible person or is in the shared
                // list, whatever the enabled flag. 0 keeps enabled rows the user is responsible
                // for. 1 keeps enabled rows where the user is in the shared list.
                switch (viewType)
                {
                    case -1:
                        strSql = strSql + " and (责任人=@userID or 共享人编号 like @SharID)";
                        break;
                    case 0:
                        strSql = strSql + " and 责任人=@userID and 启用标志=1";
                        break;
                    case 1:
                        strSql = strSql + " and 共享人编号 like @SharID and 启用标志=1";
                        break;
                    // Any other viewType adds no filter, so the query returns every row of the
                    // view.
                    default:
                        break;
                }
                // The whole DataSet becomes one XML string. No rows still gives valid XML and a
                // true result.
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
        }
        //获取功能对应委托细节
        public bool GetWorkDetail(string WorkID, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID", WorkID);
                // Returns only the function, substitute, change-note and effective-flag columns
                // for every detail row of this delegation.
                string strSql = "select 功能编号,功能名称,代理人编号,代理人姓名,代理变更记载,生效标志 from 业务代理细节视图 where 业务代理编号=@WorkID";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //添加新委托
        public bool AddWork(string workID, string personName, DateTime startTime, DateTime endTime, DateTime registerTime, DateTime updateTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, out string errMsg)
        {
            // Inserts only the header row. Detail rows are added by separate AddWorkDetail calls
            // with the same workID. Those calls are not in a shared transaction, so a later
            // failure leaves the header saved without details.
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID", workID);
                paraList.Add("@personName", personName);
                paraList.Add("@startTime", startTime);
                paraList.Add("@endTime", endTime);
                paraList.Add("@registerTime", registerTime);
                paraList.Add("@updateTime", updateTime);
                paraList.Add("@publicPersonID", publicPersonID);
                paraList.Add("@startFlag", startFlag);
                paraList.Add("@auditFlag", auditFlag);
                paraList.Add("@remark", remark);
                // All ten columns come straight from the arguments, including both bool flags and
                // the register and modify dates.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "insert into 业务代理表(业务代理编号,责任人,代理开始日期,代理结束日期,登记日期,修改日期,共享人编号,启用标志,审核标志,备注) values(@WorkID,@personName,@startTime,@endTime,@registerTime,@updateTime,@publicPersonID,@startFlag,@auditFlag,@remark)",paraList);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        //添加新委托具体功能s
        public bool AddWorkDetail(string workID, string functionID,string functionName, string supplyPersonID, string supplyPersonName, string supplyRecord, string effectiveFlag, out string errMsg)
        {
            try
            {
                // effectiveFlag arrives as a string and is bound as such. Conversion to the column
                // type happens in the database.
                paraList.Clear();
                paraList.Add("@WorkID", workID);
                paraList.Add("@functionID", functionID);
                paraList.Add("@functionName", functionName);
                paraList.Add("@supplyPersonID", supplyPersonID);
                paraList.Add("@supplyPersonName", supplyPersonName);
                paraList.Add("@supplyRecord", supplyRecord);
                paraList.Add("@effectiveFlag", effectiveFlag);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "insert into 业务代理细节表(业务代理编号,功能编号,功能名称,代理人编号,代理人姓名,代理变更记载,生效标志) values(@WorkID,@functionID,@functionName,@supplyPersonID,@supplyPersonName,@supplyRecord,@effectiveFlag)", paraList);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        
        //判断此委托功能是否已存在
        public bool SelectExitsFun(string workID,string functionID,string supplyID,out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID", workID);
                paraList.Add("@functionID", functionID);
                paraList.Add("@supplyID", supplyID);
                // Matching needs all three keys: delegation, function and substitute. The method
                // returns true even when no row matches, so the caller must judge existence from
                // the XML.
                string strSql = "select * from 业务代理细节表 where 业务代理编号=@WorkID and 功能编号=@functionID and 代理人编号=@supplyID";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,paraList ));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //获取功能列表
        public bool GetFunction(out string errMsg, out string dataXml)
        {
            try
            {
                // Takes no parameters and passes null for the list. Only modules whose
                // execution-mode column equals the literal are listed, ordered by function number.
                string strSql = "select 功能编号,功能名称,English,Chinese,FanTi from SysModuleList where 执行模式='录入数据' order by 功能编号";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,null));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //获取责任人列表
        public bool GetZrPerson(out string errMsg, out string dataXml)
        {
            try
            {
                // Lists only employees whose employment flag is 1, with their post number and post
                // name.
                string strSql = "select 员工编号,姓名,岗位编号,岗位名称 from 员工表 WHERE 在职标志=1";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, null));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
 
        }
        //获取功能时间
        public bool GetWorkTime(string userID, DateTime startTime, DateTime endTime, out string errMsg, out string dataXml)
        {
            try
            {
                // Returns enabled headers that end after startTime, where the user is either the
                // responsible person or a substring of the shared list.
                paraList.Clear();
                paraList.Add("@startTime", startTime);
                paraList.Add("@endTime",endTime);
                paraList.Add("@userID",userID );
                paraList.Add("@SharID", "%" + userID + "%");
                // As in the other shared-person checks, userID is wrapped in % wildcards for the
                // LIKE. endTime is bound but not used by the query.
                string strSql = "select * from 业务代理表 where 代理结束日期>@startTime and 启用标志=1 and (责任人=@userID or 共享人编号 like @SharID)";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //获得功能头部
        public bool GetWork(string WorkID,out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID", WorkID);
                // top 1 limits the result to at most one header row for the given id.
                string strSql = "select top 1 * from 业务代理表 where 业务代理编号=@WorkID";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //结束功能委托
        public bool UpdateWorkOverFlag(string workID, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID",workID );
                // Sets the header to disabled and leaves its detail rows unchanged.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理表 set 启用标志=0 where 业务代理编号=@workID",paraList );
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        //查询功能明细表
        public bool GetWorkDetailView(string WorkID, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@WorkID",WorkID );
                // Unlike GetWorkDetail, returns every column of the detail view for the
                // delegation.
                string strSql = "select * from 业务代理细节视图 where 业务代理编号=@WorkID";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //添加方案
        public bool AddProject(string projectName, string projectContent, string explain, string person, string auditFlag, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@projectName",projectName );
                paraList.Add("@projectContent",projectContent );
                paraList.Add("@explain",explain );
                paraList.Add("@person",person );
                paraList.Add("@auditFlag",auditFlag );
                // The plan's audit flag is passed as a string. The plan number column is not
                // supplied here.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "insert into 业务代理方案表(方案名称,方案内容,说明,责任人,审核标志) values(@projectName,@projectContent,@explain,@person,@auditFlag)",paraList);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        //查询代理人见细节
        public bool GetWorkDetailViewPerson(string person, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@person",person );
                // Selects all detail-view rows where the given person is the substitute, across
                // every delegation.
                string strSql = "select * from 业务代理细节视图 where 代理人编号=@person";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //获取方案2
        public bool GetProject(string person, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@person", person);
                // Plans are filtered only by responsible person, so one person may get several
                // rows.
                string strSql = "select * from 业务代理方案表 where 责任人=@person";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //删除功能细节
        public bool DeleteWorkDetail(string workID, int funID, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@workID", workID);
                paraList.Add("@funID", funID);
                // Removes every detail row for this delegation and function, whatever substitute
                // it names.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "delete from 业务代理细节表 where 业务代理编号=@workID and 功能编号=@funID", paraList);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        //修改功能委托
        public bool UpdateWorkDetail(string workID, DateTime startTime, DateTime endTime, string publicPersonID, bool startFlag, bool auditFlag, string remark, string workDetailXml, out string errMsg)
        {
            // Every statement in this method goes through this transaction object, not paraList.
            // The header update, the detail delete and the re-inserts therefore commit or roll
            // back together.
            ContractMgrService.ROService.Common.Tran.EMDbTranOperateFactory eMDbTranOperateFactory = new ContractMgrService.ROService.Common.Tran.EMDbTranOperateFactory();
            ContractMgrService.ROService.Common.Tran.IEMDbTranOperate tran = eMDbTranOperateFactory.Instance();
            try
            {
                // The connection and data-access object must be set on tran before the first
                // ExcuteDataOperate call.
                tran.Conn = dataAccessIntf.GetDbConn();
                tran.ParamList.Clear();
                tran.ParamList.Add("@WorkID", workID);
                tran.ParamList.Add("@endTime", endTime);
                tran.ParamList.Add("@startTime", startTime);
                tran.ParamList.Add("@publicPersonID", publicPersonID);
                // The header's enabled flag is written as false here, whatever startFlag holds.
                tran.ParamList.Add("@startFlag", false);
                tran.ParamList.Add("@auditFlag", auditFlag);
                tran.ParamList.Add("@remark", remark);
                tran.ParamList.Add("@workDetailXml", workDetailXml);
                tran.DBA = dataAccessIntf;
                tran.Sql = "update 业务代理表 set 代理开始日期=@startTime,代理结束日期=@endTime,修改日期=getDate(),共享人编号=@publicPersonID,启用标志=@startFlag,审核标志=@auditFlag,备注=@remark where 业务代理编号=@workID";
                // The header update uses the parameters bound above. They are cleared only later,
                // inside the detail loop.
                tran.ExcuteDataOperate();
                // All existing detail rows are deleted before re-inserting. The XML must therefore
                // hold the complete new list; an empty itemList leaves the delegation with no
                // details.
                tran.Sql = "delete 业务代理细节表 where 业务代理编号=@workID";
                tran.ExcuteDataOperate();
                System.Xml.XmlDataDocument workDetailDoc = new System.Xml.XmlDataDocument();
                workDetailDoc.LoadXml(workDetailXml);
                // Each item element under the itemList root becomes one detail row.
                System.Xml.XmlNodeList workDetailList = workDetailDoc.SelectNodes(@"/itemList/item");
                for (int i = 0; i < workDetailList.Count; i++)
                {
                    // The list is rebuilt for each item, so only the WorkID and that item's own
                    // values are bound for the insert.
                    tran.ParamList.Clear();
                    tran.ParamList.Add("@WorkID", workID);
                    // If an item lacks any of the five child elements, SelectSingleNode returns
                    // null. The InnerText access then throws, and the catch block rolls back the
                    // whole update.
                    tran.ParamList.Add("@functionID", workDetailList[i].SelectSingleNode(@"functionID").InnerText);
                    tran.ParamList.Add("@functionName", workDetailList[i].SelectSingleNode(@"functionName").InnerText);
                    tran.ParamList.Add("@supplyPersonID", workDetailList[i].SelectSingleNode(@"supplyID").InnerText);
                    tran.ParamList.Add("@supplyPersonName", workDetailList[i].SelectSingleNode(@"supplyName").InnerText);
                    tran.ParamList.Add("@supplyRecord", workDetailList[i].SelectSingleNode(@"recode").InnerText);
                    // Re-inserted detail rows always get an effective flag of 1.
                    tran.Sql = "insert into 业务代理细节表(业务代理编号,功能编号,功能名称,代理人编号,代理人姓名,代理变更记载,生效标志) values(@WorkID,@functionID,@functionName,@supplyPersonID,@supplyPersonName,@supplyRecord,1)";
                    tran.ExcuteDataOperate();
                }

                // The connection is closed only after the commit succeeds.
                tran.Trans.Commit();
                tran.Conn.Close();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, from SQL or from XML parsing, undoes the header update and the
                // detail delete together.
                tran.Trans.Rollback();
                errMsg = ex.ToString();
                tran.Conn.Close();
                return false;
            }
        }
        //获取方案id
        public bool GetProjectID(int id, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@id", id);
                // Looks up one plan by its integer number. top 1 caps the result at a single row.
                string strSql = "select top 1 * from 业务代理方案表 where 方案编号=@id";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql, paraList));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //获取代理人id
        public bool GetWorkSupplyID(string supplyID, out string errMsg, out string dataXml)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@supplyID", supplyID);
                // With top 1 and no order by, which one of the substitute's rows comes back is
                // left to the database.
                string strSql = "select top 1 * from 业务代理细节视图 where 代理人编号=@supplyID";
                dataXml = DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(CommandType.Text, strSql,paraList ));
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                dataXml = "";
                return false;
            }
 
        }
        //修改单个委托
        public bool UpdateWorkWeiTuo(string workID, int funID, string supplyPersonID, string supplyPerson, string messageMemo, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@workID", workID);
                paraList.Add("@funID", funID);
                paraList.Add("@supplyPersonID", supplyPersonID);
                paraList.Add("@supplyPerson", supplyPerson);
                paraList.Add("@messageMemo", messageMemo);
                // Changes the substitute and change note on every detail row for this delegation
                // and function pair.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理细节表 set 代理人编号=@supplyPersonID,代理人姓名=@supplyPerson,代理变更记载=@messageMemo where 业务代理编号=@workID and 功能编号=@funID",paraList );
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
        }
        //修改共享人
        public bool UpdateWorkPerson(string workID, string person, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@workID",workID );
                paraList.Add("@person", person);
                // Replaces the whole shared-person text and stamps the modify date with the
                // database server's time.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理表 set 共享人编号=@person,修改日期=getDate() where 业务代理编号=@workID",paraList );
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        //开始功能代理
        public bool StartWorkSupply(string workID, string userID, out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@workID", workID);
                // The current time is bound so the first check sees only delegations that have not
                // yet ended.
                paraList.Add("@EndTime", DateTime.Now);
                string principal = "%" + userID + "%";
                paraList.Add("@principal", principal);
                // First check: is the user in the shared list of any enabled delegation that is
                // still running? A substring match is enough, as in GetWorkPerson.
                string sql="select * from 业务代理表 where 代理结束日期>@EndTime and  启用标志=1 and 共享人编号 like @principal";
                DataSet ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);
                // Assumes the query always returns at least one table. A zero-row table means no
                // conflict.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    errMsg = "exists";
                }
                else
                {
                    // Second check: do this delegation's functions overlap, in date range, with
                    // enabled delegations where the user is the responsible person?
                    if (IsExistStartedWorkSuply(workID, userID))
                    {
                        errMsg = "existsWorkSuply";
                    }
                    else
                    {
                        // paraList now also carries @EndTime, @principal and @principalID from the
                        // checks. Only @workID is used by this update.
                        dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理表 set 启用标志=1 where 业务代理编号=@workID", paraList);
                        errMsg = "";
                    }
                    
                }
                // Returns true for all three outcomes. Callers must read errMsg ("exists",
                // "existsWorkSuply" or empty) to learn whether the delegation was enabled.
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
        }
        //判断此时间段是否已有代理在启用
        private bool IsExistStartedWorkSuply(string workID, string principal)
        {
            // Loads every detail-view row for the responsible person once. The per-function checks
            // below then filter that table in memory.
            string sql = "select * from 业务代理细节视图 where 责任人=@principalID";
            // Appends to the caller's paraList without clearing it. The caller's earlier
            // parameters are sent with this query too.
            paraList.Add("@principalID", principal);

            DataSet ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);

            // Picks this delegation's own detail rows. Their function numbers and dates drive the
            // overlap test.
            DataRow[] drdd = ds.Tables[0].Select("业务代理编号='" + workID + "'");
            for (int i = 0; i < drdd.Length; i++)
            {
                // The function number is converted to int and embedded as a numeric literal in the
                // filter text.
                int funID = Convert.ToInt32(drdd[i]["功能编号"]);
                DateTime ds_ksrq = Convert.ToDateTime(drdd[i]["代理开始日期"], System.Globalization.CultureInfo.CurrentCulture);
                string ksrq = ds_ksrq.ToString("yyyy-MM-dd");
                DateTime ds_jsrq = Convert.ToDateTime(drdd[i]["代理结束日期"], System.Globalization.CultureInfo.CurrentCulture);
                string jsrq = ds_jsrq.ToString("yyyy-MM-dd");
                // The third clause tests start >= ksrq and end <= jsrq, so it matches rows lying
                // entirely inside this delegation's range. The first two clauses
                // match rows that cover either endpoint of this delegation. Dates are compared as
                // yyyy-MM-dd text, so only the day counts. For example, 2024-03-01 to 2024-03-10
                // overlaps a row running 2024-03-05 to 2024-03-20 through the jsrq clause.
                string c1="启用标志=1 and 功能编号=" + funID + " and ((代理开始日期<='" + ksrq + "' and 代理结束日期>='" + ksrq + "') or (代理开始日期<='" + jsrq + "' and 代理结束日期>='" + jsrq + "') or (代理开始日期>='" + ksrq + "' and 代理结束日期<='" + jsrq + "'))";
                // The filter also runs over this delegation's own rows, so they count as a
                // conflict whenever their enabled flag is 1.
                DataRow[] dr = ds.Tables[0].Select(c1);
                // The first overlapping enabled row ends the search with true. If no function
                // overlaps, the loop ends and the method returns false.
                if (dr.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }
        private string GetExistWorkSuplys(string workID, string principal)
        {
            string supplyWorks="";
            string sql = "select * from 业务代理细节视图 where 责任人=@principalID";
            paraList.Add("@principalID", principal);

            DataSet ds = dataAccessIntf.GetDBDataSet(CommandType.Text, sql, paraList);

            DataRow[] drdd = ds.Tables[0].Select("业务代理编号='" + workID + "'");
            for (int i = 0; i < drdd.Length; i++)
            {
                int funID = Convert.ToInt32(drdd[i]["功能编号"]);
                DateTime ds_ksrq = Convert.ToDateTime(drdd[i]["代理开始日期"], System.Globalization.CultureInfo.CurrentCulture);
                string ksrq = ds_ksrq.ToString("yyyy-MM-dd");
                DateTime ds_jsrq = Convert.ToDateTime(drdd[i]["代理结束日期"], System.Globalization.CultureInfo.CurrentCulture);
                string jsrq = ds_jsrq.ToString("yyyy-MM-dd");
                string c1 = "启用标志=1 and 功能编号=" + funID + " and ((代理开始日期<='" + ksrq + "' and 代理结束日期>='" + ksrq + "') or (代理开始日期<='" + jsrq + "' and 代理结束日期>='" + jsrq + "') or (代理开始日期>='" + ksrq + "' and 代理结束日期<='" + jsrq + "'))";
                // All matching rows are kept, so the same delegation number can appear more than
                // once in the list.
                DataRow[] dr = ds.Tables[0].Select(c1);
                for (int j = 0; j < dr.Length; j++)
                {
                    if (supplyWorks != "")
                    {
                        supplyWorks += "," ;
                    }
                    // Each number is wrapped in single quotes with embedded quotes doubled. For
                    // example, ab'c becomes 'ab''c'.
                    supplyWorks += "'" + dr[j]["业务代理编号"].ToString().Replace("'", "''") + "'";
                    
                }
            }
            return supplyWorks;
        }
        //当该人代理时间段已有代理时结束已有功能
        public bool UpdateWorkSupplyFlag(string workID,string userID,out string errMsg)
        {
            try
            {
                paraList.Clear();
                paraList.Add("@userID", userID);
                paraList.Add("@workID", workID);
                // The helper appends @principalID to the list built above, and both updates below
                // are sent with all three parameters.
                string existWorks = GetExistWorkSuplys(workID, userID);
                if (existWorks != "")
                {
                    // Disables every overlapping delegation found, which can include workID itself
                    // when it was already enabled.
                    dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理表 set 启用标志=0 where 业务代理编号 in ("+existWorks+")", paraList);
                }
                // This runs after the disabling update, so workID ends up enabled even if it
                // appeared in the overlap list.
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, "update 业务代理表 set 启用标志=1 where 业务代理编号=@workID", paraList);
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.ToString();
                return false;
            }
 
        }
        
        
    }
}
