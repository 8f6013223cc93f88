/*
 * Copies data from one module into other modules' tables, as set up in the EMAutoFillDataTableMap
 * configuration table and in the relation tables that its rows name. FillData reads the master
 * record named by the input XML. AutoFillData then opens one transaction and takes one of two
 * routes. If the module maps onto itself, the master record is copied first and its detail modules
 * follow it. Otherwise each configured source module is filled on its own. Both routes end in
 * FillDataByModuleCiteFieldMapConfigDs. It builds one destination row per source row, generates
 * keys, links each child row to the parent key kept in KeyValueXml, inserts the row, and recurses
 * into nested mappings, with six parallel stacks acting as its call frames. The whole run shares
 * the DAO parameter list, the auto-fill flag and the list of handled modules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using System.Xml;
using MinoLix.EMDataAccessBase;
using System.Text;
using EMBetweenModelAutoFillDataDataOjectStackADT;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.AutoCodeRule;
using EMAutoCodeFactory;
namespace BetweenModulesAutoFillData
{
    /// <summary>
    /// Its fields carry state across the nested calls of one FillData run. FillData resets the key
    /// store, the handled-module list and the auto-fill flag at its start. The stacks stay balanced
    /// because each fill call pushes its frame on entry and pops it on a normal return.
    /// </summary>
    public  class AutoFillDataBetweenModules:AutoFillData_Inf
    {
        /// <summary>
        /// Selects which EMAutoFillDataTableMap rows apply. Every map query turns the value into
        /// the text "WorkFlow" or "AfterSave" and compares it with the CallType column.
        /// </summary>
        public enum CallType
        {
            WorkFlow = 0,
            AfterSave = 1
        }

        /// <summary>
        /// When a destination table has this column, it counts as master-style data, and this
        /// column becomes its sequence field in place of 编号.
        /// </summary>
        private const string strDetailID = "细节编号";
        /// <summary>
        /// Sequence column used when the destination lacks 细节编号. Non-master rows get 0, 1, 2… here
        /// when the field map does not set it.
        /// </summary>
        private const string strID = "编号";
        #region Define Field
        /// <summary>
        /// Every query method clears and refills DAO.ParamList. Parameters must therefore be added
        /// only after any nested query has returned, and GetAutoFillDataTableMapDS depends on that
        /// order.
        /// </summary>
        private EMDataAccessBase DAO=null;
        /// <summary>
        /// Set true on the master pass and for destinations that have child mappings, and cleared
        /// for others. Its current value is passed down as the master-fill argument, so the order
        /// of these assignments decides how the next destination is filled.
        /// </summary>
        private bool MasterTableAuotFill = false;//证实主要的表是否自动填充
        /// <summary>
        /// Key column of the module receiving the master copy. It is set once per self-mapping row
        /// and used as the column that key generation targets.
        /// </summary>
        private string MasterTableKeyField ;//主表填充的关键字段
        /// <summary>
        /// Template loaded into KeyValueXml at the start of each FillData. The master pass later
        /// sets it to an empty string, which does not touch the document already loaded.
        /// </summary>
        private string MasterTableKeyValue = "<root></root>";//组织XML存储以前填充的关键字
        /// <summary>
        /// In-memory key store. Each recorded parent key is one element under the root, named "ID"
        /// + parent module + "Master" + source row index + child module. Child rows read it back to
        /// fill their link field.
        /// </summary>
        private XmlDocument KeyValueXml ;//关键字XML
        /// <summary>
        /// Comma-terminated list of destination module numbers handled in this run, e.g.
        /// "305,310,". Splitting it gives a trailing empty entry, which the readers skip or never
        /// match.
        /// </summary>
        private string AlreadyFillGNID = "";//已经填充了的功能编号
        /// <summary>
        /// Map rows left over after the master pass. FillDataByDetailTableRow uses this instead of
        /// querying when it is called with MasterDestGNID 0 and the auto-fill flag set.
        /// </summary>
        private DataSet remainFillDataTableMap = new DataSet();
        #endregion

        #region Define Stack Field
        /// <summary>
        /// The six stacks act as one frame per FillDataByModuleCiteFieldMapConfigDs call. Each call
        /// pushes its arguments on entry, reads them back from the tops for every source row, and
        /// pops them before returning.
        /// </summary>
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT CurrentFillGNIDStack;//要填充的当前功能编号堆栈
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT SuperiorGNIDStack;//要填充的当前功能编号的上级功能编号堆栈
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT CurrentReordIndexStack;//要填充的当前记录索引编号堆栈
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT SuperiorReordIndexStack;//要填充的当前记录的上级记录索引编号堆栈
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT FillTableKeyFieldNameStack;//当前要填充表的关键字段
        private EMBetweenModelAutoFillDataDataOjectStackADT.StackADT IsMasterTableFillStack;//主表数据填充堆栈
        /// <summary>
        /// Defaults to WorkFlow. Only the two-argument FillData changes it, and the value stays for
        /// later calls on this instance.
        /// </summary>
        private CallType _callType = CallType.WorkFlow;
        #endregion

        /// <summary>
        /// 初始函数
        /// </summary>
        public AutoFillDataBetweenModules()
        {
            // This constructor keeps whatever data access type is already current. All six stacks
            // are built with the same size argument as in the other constructor.
            DAO = new EMDataAccessBase();
            CurrentFillGNIDStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            SuperiorGNIDStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            CurrentReordIndexStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            SuperiorReordIndexStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            FillTableKeyFieldNameStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            IsMasterTableFillStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
        }

        /// <summary>
        /// 初始函数
        /// </summary>
        public AutoFillDataBetweenModules(EMDataAccessEnumType DataAccessEnumType)
        {
            // Assigning the access type before EMDataAccessBase is built is the only difference
            // from the parameterless constructor.
            EMDataAccessType.currentAccessType = DataAccessEnumType;
            DAO = new EMDataAccessBase();
            CurrentFillGNIDStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            SuperiorGNIDStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            CurrentReordIndexStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            SuperiorReordIndexStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            FillTableKeyFieldNameStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
            IsMasterTableFillStack = new EMBetweenModelAutoFillDataDataOjectStackADT.StackADT(200);
        }

        /// <summary>
        /// 填充数据主函数
        /// </summary>
        /// <param name="DataXml"></param>
        /// <returns></returns>
        public bool FillData(string DataXml)
        {
            // Reads GNID and KeyFieldVal from the input XML, looks up the module's data view and
            // key column in SysModuleList, and loads the master record from that view. It then
            // fetches the top-level map rows and passes both to AutoFillData, which does every
            // write inside one transaction. Any failure is rethrown as a new Exception that
            // carries only the message, so the original exception type and stack trace do not
            // reach the caller.
            bool IsFilled = false;
            try
            {
                XmlDocument InFillDataXmlDOC = XmlOperator.Load(DataXml);
                this.KeyValueXml = new XmlDocument();
                // Each call starts from an empty "<root></root>" document that stores the
                // generated master keys. A master pass clears the template, so it is set again
                // here, and the handled-module list and auto flag start empty.
                this.MasterTableKeyValue = "<root></root>";
                this.AlreadyFillGNID = "";
                this.MasterTableAuotFill = false;
                KeyValueXml = XmlOperator.Load(this.MasterTableKeyValue);
                // Int32.Parse throws when the GNID element is not a number. That exception is
                // rethrown below as a plain message.
                Int32 GNID = Int32.Parse(XmlOperator.GetInnerText(InFillDataXmlDOC, "GNID"));
                string MasterTableKeyFieldVal = XmlOperator.GetInnerText(InFillDataXmlDOC, "KeyFieldVal");
                // These lookups run before any transaction exists and read the first SysModuleList
                // row for the module. A module number with no row throws.
                string MasterTableName = GetSysModuleListData(GNID, "数据视图名称");
                string MainTableKeyFieldName = GetSysModuleListData(GNID, "关键字段名称");
                DataSet MainFunDs =  GetDSByTableNameAndKeyVal(MasterTableName, MainTableKeyFieldName, MasterTableKeyFieldVal);
                // A key value that matches no master row counts as success: true is returned, no
                // transaction is opened and nothing is written.
                if (DataSetUtil.IsEmptyRows(MainFunDs))
                {
                    return true;
                }
               
                // Map rows for this module whose source is another module and that have no
                // superior entry. Each one names a source module whose rows may be copied.
                DataSet ConfigedDetailTables=GetCurrentAutoFillDetailSourceDS(GNID);//获得当前GNID下主要明细表
                AutoFillData(MainFunDs, ConfigedDetailTables,GNID);
                IsFilled = true;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
            return IsFilled ;
        }

        /// <summary>
        /// 填充数据主函数
        /// </summary>
        /// <param name="DataXml"></param>
        /// <param name="FunCallType"></param>
        /// <returns></returns>
        public bool FillData(string DataXml, CallType FunCallType)
        {
            // The call type is stored in a field, so a later one-argument FillData on the same
            // instance keeps using this value.
            this._callType = FunCallType;
            return FillData(DataXml);
        }

        #region Util
        /// <summary>
        /// 获得当前GNID下数据填充配置表(EMAutoFillDataTableMap)
        /// </summary>
        /// <param name="GNID"></param>
        /// <returns></returns>
        private DataSet GetCurrentAutoFillDetailSourceDS(Int32 GNID)
        {
            // Selects the top-level map rows for this module: those whose SourceGNID differs from
            // it and whose SuperiorGNID is null, for the current call type. @GNID appears twice in
            // the condition but is added once, because it is a named parameter.
            try
            {
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", "GNID=@GNID and SourceGNID<>@GNID and SuperiorGNID is null and CallType=@CallType");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);

                string cType = "";
                // Turns the enum into the stored CallType text. The same switch appears in every
                // map query, so all map lookups in one run use the same call type.
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

                rDS = DAO.dataAccess.GetDBDataSet(CommandType.Text, sql, DAO.ParamList);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 获得模块配置表(EMSysModuleDetailConfig)
        /// </summary>
        /// <param name="GNID"></param>
        /// <returns></returns>
        private DataSet GetEMSysModuleDetailConfigDS(Int32 GNID)
        {
            // Returns every EMSysModuleDetailConfig row whose MasterTableGNID is the given module.
            // The read runs on its own connection, outside any transaction.
            try
            {
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@GNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                rDS = DAO.dataAccess.GetDBDataSet(CommandType.Text, sql, DAO.ParamList);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 获取模块加下的配置表(EMSysModuleDetailConfig)
        /// </summary>
        /// <param name="MaserTableGNID"></param>
        /// <param name="GNID"></param>
        /// <param name="DetailGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetEMSysModuleDetailConfigDS(Int32 MaserTableGNID,Int32 GNID, Int32 DetailGNID,DbConnection transConn,DbTransaction trans)
        {
            // Runs two reads inside the open transaction. The first finds the map row linking GNID
            // to the source module DetailGNID; its MainRelateDetailConfigTable names a relation
            // table. The second returns every row of that table for the master module. When
            // several map rows match, only the first one's table is used.
            // GetAutoFillDataTableMapDS relies on this to list the master's detail modules.
            try
            {
                DataSet vResultDS = new DataSet();
                DataSet rDS = new DataSet();
                string GNIDSQL = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", "GNID=@GNID and SourceGNID=@SourceGNID  and CallType=@CallType");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                DAO.ParamList.Add("@SourceGNID", DetailGNID);

                string cType = "";
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

          

                // Assigning trans keeps this read inside the open transaction. Providers such as
                // SqlClient reject a command on a connection that has a pending local transaction
                // but no Transaction set.
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn,GNIDSQL , DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand= cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(vResultDS);
                // No matching map row, or a null relation table name, ends the run with an
                // exception. AutoFillData then rolls back everything written so far.
                if (DataSetUtil.IsEmptyRows(vResultDS))
                {
                    throw new Exception("当前要填充的数据的功能在配置表中不存在！");
                }

                if (vResultDS.Tables[0].Rows[0]["MainRelateDetailConfigTable"] == DBNull.Value)
                {
                    throw new Exception("请配置当前明细" + DetailGNID.ToString() + "的MainRelateDetailConfigTable字段！");
                }
                string RelateDetailTABLE = vResultDS.Tables[0].Rows[0]["MainRelateDetailConfigTable"].ToString();
                string sql = SqlUtil.GetSelSql("*", RelateDetailTABLE, "MasterTableGNID=@GNID");
                // Cleared again so that @SourceGNID and @CallType from the first read are not sent
                // with the second command.
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", MaserTableGNID);
                cmd0 = DAO.dataAccess.GetDbCommand(transConn, sql, DAO.ParamList);
                cmd0.Transaction = trans;
                DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(rDS);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 获得结合配置表(EMAutoFillDataTableMap)
        /// </summary>
        /// <param name="SourcGNID"></param>
        /// <param name="DestGNID"></param>
        /// <param name="GNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetModuleCiteFieldMapConfig(Int32 SourcGNID,Int32 DestGNID,Int32 GNID,DbConnection transConn,DbTransaction trans)
        {
            // Returns the field-map rows for one source-to-destination pair within module GNID and
            // the current call type. Each row supplies DestTableName, SourceGNID and
            // FillFieldMapXML to FillDataByModuleCiteFieldMapConfigDs. With zero rows, nothing is
            // written for that pair.
            try
            {
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", "SourceGNID=@SourcGNID and DestGNID=@DestGNID and GNID=@GNID  and CallType=@CallType");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@SourcGNID", SourcGNID);
                DAO.ParamList.Add("@DestGNID", DestGNID);
                DAO.ParamList.Add("@GNID", GNID);

                string cType = "";
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

               
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, sql, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(rDS);
                return rDS;
            }catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 根据字段名称获得关键字段名称
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        private string GetKeyValByField(DataSet ds,string FieldName)
        {
            // Reads the column from the first row of the first table. An empty table makes Rows[0]
            // throw IndexOutOfRangeException.
            string rVal = "";
            rVal = ds.Tables[0].Rows[0][FieldName].ToString();
            return rVal;
        }

        /// <summary>
        /// 根据表名称和关键字段名称与值获得DATASET
        /// </summary>
        /// <param name="TableNam"></param>
        /// <param name="KeyField"></param>
        /// <param name="KeyFieldVal"></param>
        /// <returns></returns>
        private DataSet GetDSByTableNameAndKeyVal(string TableNam, string KeyField, string KeyFieldVal)
        {
            try
            {
                // The table and key column names are joined into the SQL text; only the value is a
                // parameter. Every matching row is returned. ValidateTrigger filters all of them,
                // while FillDataByDetailTableRow reads only row 0.
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", TableNam, KeyField+"=@KeyVal");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@KeyVal", KeyFieldVal);
                rDS = DAO.dataAccess.GetDBDataSet(CommandType.Text, sql, DAO.ParamList);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 获得主功能模块配置表(SysModuleList)功能字段的配置信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        private string GetSysModuleListData(int GNID,string FieldName)
        {
            // Returns the named column, as text, from the first SysModuleList row whose 功能编号 is
            // the module. A null column becomes an empty string through ToString, and a missing
            // row throws.
            try
            {
                string rval = "";
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@GNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                rDS = DAO.dataAccess.GetDBDataSet(CommandType.Text, sql, DAO.ParamList);
                rval = rDS.Tables[0].Rows[0][FieldName].ToString();
                return rval;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 获得主功能模块配置表(SysModuleList)功能字段的配置信息
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="FieldName"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private string GetSysModuleListData(int GNID, string FieldName,DbConnection transConn,DbTransaction trans)
        {
            // Gives the same result as the overload above but runs on transConn with trans. Once
            // the transaction is open, every lookup goes through this form.
            try
            {
                string rval = "";
                DataSet rDS = new DataSet();
                string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@GNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                DbCommand cmd = DAO.dataAccess.GetDbCommand(transConn, sql, DAO.ParamList);
                cmd.Transaction = trans;
                DbDataAdapter DDA = DAO.dataAccess.GetDBDataAdapter();
                DDA.SelectCommand = cmd;
                DbCommandBuilder CB = DAO.dataAccess.GetDBCommandBuilder(DDA);
                DDA.Fill(rDS);
                rval = rDS.Tables[0].Rows[0][FieldName].ToString();
                return rval;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        /// <param name="MainFunDs"></param>
        /// <param name="DetailTableDS"></param>
        /// <param name="GNID"></param>
        private void AutoFillData(DataSet MainFunDs, DataSet DetailTableDS,int GNID)
        {
            #region 获得DetailTableDS中明细表中新定义的SourceGNID功能编号数组,排除已经在EMAutoFillDataTableMap定义的功能编号
            // Collects the source module numbers and replaces the map rows with their
            // SysModuleList rows. It then opens a connection and transaction and picks the
            // master-configured route or the per-source route. All nested writes share this
            // transaction and commit together, so a failure at any destination undoes every row
            // inserted in the run.
            DataTable
                dtb_DetailConfig =
                    DetailTableDS.Tables[0];

            // Field<int> reads SourceGNID as a non-nullable int, so a null SourceGNID throws
            // InvalidCastException here.
            IEnumerable<int>
                DetailNewDefineSourceGNIDGrs = from p in dtb_DetailConfig.AsEnumerable()
                                               select p.Field<int>("SourceGNID");
            // Count() runs the query once to size the array, and the foreach runs it again. For
            // example, map rows with SourceGNID 12 and 15 give {12, 15}.
            int[] SourceGNIDGrs = new int[DetailNewDefineSourceGNIDGrs.Count()];
            int SourceGNIDGrsIndex = 0;

            foreach (var v in DetailNewDefineSourceGNIDGrs)
            { SourceGNIDGrs[SourceGNIDGrsIndex] = v; SourceGNIDGrsIndex++; }
            #endregion
            // From here on, DetailTableDS holds SysModuleList rows rather than map rows. That is
            // why FillDataByDetailTableRow reads 数据表名称, 关键字段名称, 功能编号 and 数据视图名称 from them.
            DetailTableDS = GetExclusiveDetailSourceDS(SourceGNIDGrs);//除去在EMAutoFillDataTableMap定义的功能编号

            DbConnection transConn =DAO.dataAccess.GetTransDbConn();//此处跟数据库的链接类型有关
            // Every read and write after this point passes transConn and trans, so the
            // configuration reads see the rows inserted earlier in the same run.
            transConn.Open();
            DbTransaction trans = transConn.BeginTransaction();
            try
            {

                #region  1,获得当前GNID下EMAutoFillDataTableMap中与该功能编号结合的明细
                DataSet rDS = new DataSet();
                // Passing GNID as both the source and the module asks for map rows in which the
                // module maps from itself. Any such row means the master record is first copied
                // into another module.
                rDS = GetAutoFillDataTableMapDS(GNID, transConn, trans, GNID, 0, false);//得到在配置表中配置的当前GNID
                #endregion

                #region  2,验证所获得的数据是否存在配置表中配置的当前GNID
                // When a self-mapping exists, the TriggerCondition of its first row must match at
                // least one master row. Otherwise the method returns before any write and before
                // the commit.
                if (!DataSetUtil.IsEmptyRows(rDS))
                {
                    #region 3,验证进一步的配置是否满足

                    //过滤掉不符合条件的数据源
                    if (!ValidateTrigger(MainFunDs, rDS))
                        return;
 
                    #endregion

                    #region 4,配置完全,则按照配置关系进行操作
                    AtuoFillDataByMasterTableConfiged(rDS, GNID, transConn, trans, DetailTableDS, MainFunDs);
                    

                    #endregion
                }
                else
                {//此处对未配置的当前GNID用SourceGNID找

                    #region 此处再找可有可无的字段

                    // Each source module is processed unless its 功能编号 is already in
                    // AlreadyFillGNID. Nested fills for earlier rows may extend that list; for
                    // example, after "305," a source row with 功能编号 305 is skipped.
                    for (int i = 0; i < DetailTableDS.Tables[0].Rows.Count; i++)
                    {
                        // The list is split again on every pass because the previous iteration may
                        // have appended to it.
                        string[] NotDisPoseImportDataMapArray = AlreadyFillGNID.Split(',');
                        bool IsDispose = false;
                        foreach (string strGNID in NotDisPoseImportDataMapArray)
                        {
                            if (strGNID == DetailTableDS.Tables[0].Rows[i]["功能编号"].ToString())
                            {
                                IsDispose = true; break;
                            }
                        }
                        if (!IsDispose)
                        {
                            // The flag's current value decides, inside FillDataByDetailTableRow,
                            // whether remainFillDataTableMap is used instead of a map query.
                            FillDataByDetailTableRow(
                                DetailTableDS.Tables[0].Rows[i],
                                transConn, trans, MainFunDs, GNID, 0, MasterTableAuotFill, 0);
                        }
                    }
                    #endregion
                }
                #endregion

                // Reached only after every destination has been written. The catch rolls back and
                // rethrows with the message only, and the finally block closes the connection
                // either way.
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception( ex.Message);
            }
            finally
            {
                transConn.Close();
            }
        }

        private bool ValidateTrigger(DataSet MainFunDs, DataSet DestMasterAutoFillMapDS)
        {
            // Returns false when there is no master row or no map row. Only the first map row's
            // TriggerCondition counts.
            if (MainFunDs.IsEmptyRows() ||
                DestMasterAutoFillMapDS.IsEmptyRows())
                return false;
            string tirrgerCondition = DestMasterAutoFillMapDS.Tables[0].Rows[0].EMGet<string>("TriggerCondition");
            // The condition is turned into where-clause text, and DataTable.Select filters the
            // master rows in memory rather than in the database.
            string whereSql = EMCustomQueryCondition.GetConditionByEMConditionXml(tirrgerCondition).WhereConditionWithValues;
            DataRow[] ldrs = MainFunDs.Tables[0].Select(whereSql);
            if (ldrs.Count() > 0)
                return true;
            else
                return false;
        }

        private void AtuoFillDataByMasterTableConfiged(DataSet DestMasterAutoFillMapDS, int GNID, DbConnection transConn,
            DbTransaction trans,
            DataSet ConfigedDetailSourceTableDS,
            DataSet MainFunDs)
        {
            // Counts the self-map rows: 0 for the first, 1 for the second. The count is passed as
            // the record index of each master copy.
            int MasterRecordIndex = 0;
            foreach (DataRow dr in DestMasterAutoFillMapDS.Tables[0].Rows)
            {//1.1验证根据明细GNID是否还能继续自动填充主表
             //1.0获得主表GNID和明细表GNID
             //1.2成立则继续配置,不成立则等待自动填充明细
                #region 成立则继续填充

                #region 填充主表
                //装载主表数据
                this.MasterTableAuotFill = true;
                // The self-mapping's DestGNID is the module that receives the master copy. Adding
                // it to AlreadyFillGNID keeps the leftover query below from processing it again.
                int MasterDestGNID = int.Parse(dr["DestGNID"].ToString());
                this.AlreadyFillGNID = this.AlreadyFillGNID + MasterDestGNID.ToString() + ",";
                MasterTableKeyField = GetSysModuleListData(MasterDestGNID, "关键字段名称", transConn, trans);
                DataSet ModuleCiteFieldMapConfigDs = GetModuleCiteFieldMapConfig
                    (GNID, MasterDestGNID, GNID, transConn, trans);
                // The master record is copied with the master flag on and with superior module and
                // index 0, since it has no parent. Its relation values go into KeyValueXml for the
                // detail fills that follow.
                FillDataByModuleCiteFieldMapConfigDs(ModuleCiteFieldMapConfigDs, MainFunDs, MasterTableKeyField, transConn, trans, true, MasterRecordIndex, MasterDestGNID, 0, 0, GNID);
                // Each source module is filled against MasterDestGNID, so
                // GetAutoFillDataTableMapDS narrows its map rows to destinations listed as details
                // of that master.
                for (int i = 0; i < ConfigedDetailSourceTableDS.Tables[0].Rows.Count; i++)
                {
                    FillDataByDetailTableRow(
                        ConfigedDetailSourceTableDS.Tables[0].Rows[i],
                        transConn, trans, MainFunDs, GNID, MasterDestGNID, MasterTableAuotFill, 0);//主表关键字按MainFunDs行索引0保存
                }
                MasterRecordIndex = MasterRecordIndex + 1;
                #endregion

                #endregion
            }

            #region 1,
            // Split returns at least one element even for an empty string, so the block below runs
            // after every master pass.
            string[] NotDisPoseImportDataMapArray = AlreadyFillGNID.Split(',');
            this.MasterTableKeyValue = "";
            if (NotDisPoseImportDataMapArray.Length > 0)
            {//略过主表而直接自动填充明细表
                this.MasterTableAuotFill = true;
                #region 配置表与SysModuleList中未处理的功能编号明细表
                // Leftover map rows are those of this module whose destination has not been
                // handled yet. With none, the method returns and AutoFillData commits.
                this.remainFillDataTableMap = GetNotDisposeImportDataMapDS(NotDisPoseImportDataMapArray, GNID, transConn, trans);
                if (DataSetUtil.IsEmptyRows(remainFillDataTableMap))
                {
                    return;
                }
                #endregion

                #region 装载数据
                // Second pass over the same source modules with MasterDestGNID 0, so each one uses
                // the leftover rows instead of querying.
                for (int i = 0; i < ConfigedDetailSourceTableDS.Tables[0].Rows.Count; i++)
                {
                    FillDataByDetailTableRow(
                        ConfigedDetailSourceTableDS.Tables[0].Rows[i],
                        transConn, trans, MainFunDs, GNID, 0, MasterTableAuotFill, 0);
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 获得除去在EMAutoFillDataTableMap定义的功能编号
        /// </summary>
        /// <param name="SourceGNIDGrs"></param>
        /// <returns></returns>
        private DataSet GetExclusiveDetailSourceDS(int[] SourceGNIDGrs)
        {
            // Builds an IN list. For {12, 15}: "(" becomes "(12,15,", dropping the last character
            // gives "(12,15", and ")" closes it to "(12,15)". Runs before the transaction opens.
            DataSet returnSourceDS =new DataSet();
            StringBuilder FillTableGNIDStr = new StringBuilder();
            FillTableGNIDStr.Append("(");
            foreach (int gnid in SourceGNIDGrs)
            {
                FillTableGNIDStr.Append(gnid.ToString() + ",");
            }
            // For an empty array this removes the "(" itself, leaving ")" after the next append.
            // The check below tests for exactly that.
            FillTableGNIDStr.Remove(FillTableGNIDStr.Length - 1, 1);
            FillTableGNIDStr.Append(")");
           
            DAO.ParamList.Clear();
            string sqlstr = "";
            if (FillTableGNIDStr.ToString() == ")")
            {
                // The always-false condition returns no rows but keeps the SysModuleList columns,
                // so callers can still loop over an empty table.
                sqlstr = SqlUtil.GetSelSql("*", "SysModuleList", "1<>1");
            }
            else
            {
                sqlstr = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号 in " + FillTableGNIDStr.ToString());
            }
            returnSourceDS = DAO.dataAccess.GetDBDataSet(CommandType.Text, sqlstr, DAO.ParamList);
         
            return returnSourceDS;
        }
         
        /// <summary>
        /// 获得配置表与SysModuleList中未处理的功能编号
        /// </summary>
        /// <param name="AlreadyFillGNIDGrs"></param>
        /// <returns></returns>
        private DataSet GetNotDisposeImportDataMapDS(string[] AlreadyFillGNIDGrs, int GNID, DbConnection transConn, 
            DbTransaction trans)
        {//删除了所有已处理Map对应的SourceGNID(AlreadyFillGNIDGrs)
            // Excludes each handled destination with its own parameter. For ["305","310",""] the
            // condition becomes "GNID=@GNID  and CallType=@CallType and DestGNID<>@DestGNID0 and
            // DestGNID<>@DestGNID1" with 305 and 310 as values. The trailing empty entry is
            // skipped, and the index i keeps parameter names unique even when a number repeats.
            try
            {
                DataSet rDS = new DataSet();
                string sqlwheresql = "GNID=@GNID  and CallType=@CallType";
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                for (int i = 0; i < AlreadyFillGNIDGrs.Length; i++)
                {
                    if (AlreadyFillGNIDGrs[i] != "")
                    {
                        sqlwheresql = sqlwheresql + " and DestGNID<>@DestGNID" + i.ToString();
                        DAO.ParamList.Add("@DestGNID" + i.ToString(), int.Parse(AlreadyFillGNIDGrs[i]));
                    }
                }

                string cType = "";
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

                string sql = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", sqlwheresql);
                DbCommand cmd = DAO.dataAccess.GetDbCommand(transConn, sql, DAO.ParamList);
                cmd.Transaction = trans;
                DbDataAdapter DDA = DAO.dataAccess.GetDBDataAdapter();
                DDA.SelectCommand = cmd;
                DbCommandBuilder CB = DAO.dataAccess.GetDBCommandBuilder(DDA);
                DDA.Fill(rDS);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception( ex.Message);
            }
        }
         
        /// <summary>
        /// 装载数据
        /// </summary>
        /// <param name="MainFunDs"></param>
        /// <param name="DetailTableDr"></param>
        /// <returns></returns>
        private void FillDataByDetailTableRow(DataRow DetailTableDr, DbConnection transConn, DbTransaction trans,
            DataSet MainFunDs, int GNID, int MasterDestGNID, bool IsHasMasterAuto, int MasterRecordIndex)
        {//DetailTableDr 是EMAutoFillDataTableMap记录
            try
            {
                // The row is a SysModuleList row for one source module. The method picks the map
                // rows, finds the master-to-detail relation, loads the detail rows that match the
                // master record, and passes them to FillDataByAutoFillDataTableMapDS. Only row 0
                // of MainFunDs is used as the master record.
                string DetailTableName= DetailTableDr["数据表名称"].ToString();
                string DetailKeyField = DetailTableDr["关键字段名称"].ToString();
                int DetailGNID = int.Parse(DetailTableDr["功能编号"].ToString());
                string DetailDataViewName = DetailTableDr["数据视图名称"].ToString();
              

                #region 1,获得主表关键字段的值,通过和GNID索引需要的数据

                string MainTableKeyField = this.GetSysModuleListData(GNID, "关键字段名称", transConn, trans);
                string MainTableKeyFieldValue = MainFunDs.Tables[0].Rows[0][MainTableKeyField].ToString();
                DataSet rDS = null;
                // MasterDestGNID 0 with the flag set means the leftover rows prepared by the
                // master pass. Otherwise the map is queried, narrowed to the master's detail
                // modules when the flag is true.
                if (MasterDestGNID == 0 && IsHasMasterAuto)
                {
                    rDS = remainFillDataTableMap;
                }
                else
                {
                    rDS = GetAutoFillDataTableMapDS(DetailGNID, transConn, trans, GNID, MasterDestGNID, IsHasMasterAuto);
                }
                #endregion

                #region 获得明细表关键字段的值
                // Only the first chosen map row's relation table is used. An empty set of map rows
                // throws here, and the whole run rolls back.
                string DetailTableRelationFieldName = rDS.Tables[0].Rows[0]["MainRelateDetailConfigTable"].ToString();
                // The relation row for module GNID and this detail module names two columns.
                // MasterTableRelationFieldName is a column of the master record, and
                // DetailTableRelationFieldName is a column of the detail view.
                DataSet MasterAndDetailRelateDS=this.GetMasterAndDetailRelateDS(DetailTableRelationFieldName,GNID,DetailGNID, transConn, trans);
                string MasterTableRelationFieldName = MasterAndDetailRelateDS.Tables[0].Rows[0]["MasterTableRelationFieldName"].ToString();
                MainTableKeyFieldValue = MainFunDs.Tables[0].Rows[0][MasterTableRelationFieldName].ToString();
                string DetailTableRelationField = MasterAndDetailRelateDS.Tables[0].Rows[0]["DetailTableRelationFieldName"].ToString();
                // Detail rows come from the module's data view, matched by equality on the
                // relation field. When no rows match, nothing is inserted for this source module.
                DataSet DetailTableDataDS = GeDSFromTableByNameFileAndVal(DetailDataViewName, DetailTableRelationField, MainTableKeyFieldValue, transConn, trans);//获得当前明细表的所有记录         
                #endregion

                FillDataByAutoFillDataTableMapDS(rDS, DetailTableDataDS, DetailGNID, GNID, transConn, trans,MasterRecordIndex,MasterDestGNID);
            }
            catch (Exception ex)
            {
                // Rethrows with ToString, so the text includes the inner message and stack trace,
                // and it grows at each nested level that does the same.
                throw new Exception(ex.ToString());
            }
        }


        #endregion

        /// <summary>
        /// 当不符合指定的规则的时候,要进一步填充,即此明细表只填充了一部分（或取的规则是从FillTableMapByDetailTable中抽取,即已经符合规则是否可以为某功能编号的主表的条件要求）
        /// </summary>
        /// <param name="AutoFillDataTableMap"></param>
        /// <param name="DetailTableDataDS"></param>
        private void FillDataByAutoFillDataTableMapDS(DataSet AutoFillDataTableMap, DataSet DetailTableDataDS,int DetailGNID,int GNID,DbConnection transConn, DbTransaction trans,int MasterRecordIndex
            ,int MasterDestGNID)
        {
            try
            {
                // Each map row i names one destination module. The module is added to
                // AlreadyFillGNID before filling, so the leftover query and the per-source loop
                // skip it later.
                for (int i = 0; i < AutoFillDataTableMap.Tables[0].Rows.Count; i++)
                {
                    #region 1.获得指定的填充记录中的功能编号
                    int DestGNID = int.Parse(AutoFillDataTableMap.Tables[0].Rows[i]["DestGNID"].ToString());
                    this.AlreadyFillGNID = this.AlreadyFillGNID + DestGNID.ToString() + ",";//记录已经处理的功能编号
                    #endregion

                    #region  2.获得要填充表的关键字段
                    // This local hides the field of the same name; the field keeps the value set
                    // during the master pass.
                    string MasterTableKeyField = this.GetSysModuleListData(DestGNID, "关键字段名称", transConn, trans);
                    #endregion

                    #region 2.1.装载数据-》按照ModuleCiteFieldMapConfig 进行统一命名或规划
                    DataSet ModuleCiteFieldMapConfigDs = GetModuleCiteFieldMapConfig(DetailGNID, DestGNID, GNID, transConn, trans);
                    
                    // The row is filled as non-master, with map row index i as its record index
                    // and MasterRecordIndex and MasterDestGNID as its superior. Where a relation
                    // is configured, these link its rows to the master record's stored keys.
                    FillDataByModuleCiteFieldMapConfigDs(ModuleCiteFieldMapConfigDs, DetailTableDataDS, MasterTableKeyField, transConn, trans,false,i
                        ,DestGNID,MasterRecordIndex,MasterDestGNID,GNID);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 根据指定的规则把DetailTableDataDS中的数据移到指定的特定的表中
        /// </summary>
        /// <param name="ModuleCiteFieldMapConfigDs"></param>
        /// <param name="DetailTableDataDS"></param>
        /// <param name="FillTableKeyFieldName"></param>
        private void FillDataByModuleCiteFieldMapConfigDs(DataSet ModuleCiteFieldMapConfigDs, DataSet DetailTableDataDS
         ,string FillTableKeyFieldName,DbConnection transConn, DbTransaction trans,bool IsMasterTableFill
            ,int CurrentReordIndex,int CurrentFillGNID,int SuperiorReordIndex,int SuperiorGNID,int GNID)
        {
            try
            {
                // One frame is pushed per call. The stacks are read back for every source row and
                // popped once all field-map rows are done.
                CurrentFillGNIDStack.push(CurrentFillGNID);
                SuperiorGNIDStack.push(SuperiorGNID);
                CurrentReordIndexStack.push(CurrentReordIndex);
                SuperiorReordIndexStack.push(SuperiorReordIndex);
                FillTableKeyFieldNameStack.push(FillTableKeyFieldName);   
                IsMasterTableFillStack.push(IsMasterTableFill.ToString());
                // Outer loop: one field-map row per destination table. Each one gets a fresh empty
                // schema together with its own adapter and command builder.
                for (int i = 0; i < ModuleCiteFieldMapConfigDs.Tables[0].Rows.Count; i++)
                {
                    #region  定义判断要填充的数据是主表数据还是明细表数据
                    bool IsMasterTableData = false;//定义要填充的数据是主表数据还是明细表数据
                    string DestTableName = ModuleCiteFieldMapConfigDs.Tables[0].Rows[i]["DestTableName"].ToString();
                    // The builder is attached to this adapter. GetFillTableDs then sets the
                    // adapter's select command, from which the builder derives the insert that
                    // Update issues below.
                    DbDataAdapter DDAInDict = DAO.dataAccess.GetDBDataAdapter();
                    DbCommandBuilder CBInDict = DAO.dataAccess.GetDBCommandBuilder(DDAInDict);
                    // The query returns columns but no rows, so the DataSet serves only as a
                    // template for the destination table.
                    DataSet FillTableDS = GetFillTableDs(DestTableName, transConn, trans, DDAInDict);
                    if (FillTableDS.Tables[0].Columns.Contains(strDetailID))
                    {
                        IsMasterTableData = true;
                    }
                    string FieldName = "";
                    if (IsMasterTableData)
                    {
                        FieldName = strDetailID;
                    }
                    else
                    {
                        FieldName = strID;
                    }
                    #endregion

                    #region 对ModuleCiteFieldMapConfigDs的数据进行过滤
                    int SourceGNID = int.Parse(ModuleCiteFieldMapConfigDs.Tables[0].Rows[i]["SourceGNID"].ToString());
                    // The source module's key column, used to look up values for mapped fields
                    // that the source rows do not contain.
                    string FillTableKeyField = this.GetSysModuleListData(SourceGNID, "关键字段名称", transConn, trans);
                    string FillFieldMapXML = ModuleCiteFieldMapConfigDs.Tables[0].Rows[i]["FillFieldMapXML"].ToString();


                    #region 所需的参数定义
                    // The first two flags cover a whole field-map row. IsFillKeyOK turns true once
                    // the map sets the key column, IsIDFillOvered once it sets the sequence
                    // column, and neither is reset for later source rows. IDFillIndex numbers the
                    // source rows 0, 1, 2… for this field-map row.
                    XmlDocument FillFieldMapDoc = XmlOperator.Load(FillFieldMapXML);
                    bool IsFillKeyOK = false;
                    bool IsIDFillOvered = false;
                    int IDFillIndex = 0;
                    #endregion

                    #endregion

                    #region 此处如果是主表控制的明细表 ,则必须验证明细表是否可以独立填充

                    // If the current destination module has child mappings, its rows become master
                    // rows: the flag is forced true and the stack top is replaced, so the per-row
                    // reload sees it. Without children, a call that is not already master stays
                    // false.
                    DataSet DSFroCreatAutoFill = GetCurrentGNIDAutoFillDetailConfig(GNID, CurrentFillGNID, transConn, trans);
                    if (!DataSetUtil.IsEmptyRows(DSFroCreatAutoFill))
                    {
                        MasterTableAuotFill = true;
                        IsMasterTableFill = true;
                        IsMasterTableFillStack.pop();
                        IsMasterTableFillStack.push(IsMasterTableFill.ToString());
                    }
                    else
                    {
                        if (!IsMasterTableFill)
                        {
                            MasterTableAuotFill = false;
                            IsMasterTableFill = false;

                            IsMasterTableFillStack.pop();
                            IsMasterTableFillStack.push(IsMasterTableFill.ToString());
                        }
                    }
                    #endregion
                    
                    // Inner loop: one destination row is built and inserted per source row j.
                    for (int j = 0; j < DetailTableDataDS.Tables[0].Rows.Count; j++)
                    {

                        #region 初始化相关堆栈值
                        // Reloads the values from the stack tops. Nested calls below push their
                        // own frames and pop them before returning, so the tops again hold this
                        // call's values.
                        CurrentFillGNID=int.Parse(CurrentFillGNIDStack.getCurrentStackObj().ToString());
                        SuperiorGNID=int.Parse(SuperiorGNIDStack.getCurrentStackObj().ToString());
                        CurrentReordIndex=int.Parse(CurrentReordIndexStack.getCurrentStackObj().ToString());
                        SuperiorReordIndex = int.Parse(SuperiorReordIndexStack.getCurrentStackObj().ToString());
                        FillTableKeyFieldName = FillTableKeyFieldNameStack.getCurrentStackObj().ToString();
                        IsMasterTableFill = bool.Parse(IsMasterTableFillStack.getCurrentStackObj().ToString()); 
                        #endregion

                        // Clear detaches the earlier rows instead of marking them deleted. Each
                        // Update therefore inserts only the one new row and sends no deletes.
                        FillTableDS.Tables[0].Rows.Clear();
                        DataRow dr = FillTableDS.Tables[0].NewRow();

                        #region 装载数据
                        // Field pairs come from the children of the map document's second
                        // top-level node. Each child's inner XML is wrapped in <root> so that
                        // SourceFieldName and DestFieldName can be read.
                        for (int k = 0; k < FillFieldMapDoc.ChildNodes[1].ChildNodes.Count; k++)
                        {
                            string tempStr = FillFieldMapDoc.ChildNodes[1].ChildNodes[k].InnerXml;
                            tempStr = "<root>" + tempStr + "</root>";
                            XmlDocument tempXD = XmlOperator.Load(tempStr);
                            string SourceField = XmlOperator.GetInnerText(tempXD, "SourceFieldName");
                            string DestField = XmlOperator.GetInnerText(tempXD, "DestFieldName");
                            if (DestField == FillTableKeyFieldName)
                            {IsFillKeyOK = true;}
                            if (DestField == FieldName)
                            {IsIDFillOvered = true;}

                            // A source column present in the source rows is copied directly.
                            // Otherwise the value is looked up through the source module's table,
                            // using this row's key; that needs the source rows to contain the key
                            // column.
                            if (DetailTableDataDS.Tables[0].Columns.Contains(SourceField))
                            {
                                dr[DestField] = DetailTableDataDS.Tables[0].Rows[j][SourceField];
                            }
                            else
                            {//通过查找主表获得一个值
                                dr[DestField] = GetFillDataFromTable(transConn, trans, SourceField,
                                    SourceGNID, FillTableKeyField, DetailTableDataDS.Tables[0].Rows[j][FillTableKeyField].ToString());
                            }
                        }
                        // The date columns are set after mapping, so they replace any mapped
                        // value.
                        if (FillTableDS.Tables[0].Columns.Contains("登记日期"))
                        {
                            dr["登记日期"] = DateTime.Now;
                        }
                        if (FillTableDS.Tables[0].Columns.Contains("修改日期"))
                        {
                            dr["修改日期"] = DateTime.Now;
                        }

                        #endregion

                        #region 配置文件验证:产生要填充的主键值,同对主键生成对应的索引维护表
                        // A key is generated only when the field map did not set the key column.
                        // With no extension row or a null mode, the mode is 0. Mode 0 uses
                        // AutoCodeBuilder and throws on failure. Mode 1 uses AutoCodeFactory on a
                        // one-row copy, which is copied back only on success. Any other mode
                        // generates no key.
                        if (!IsFillKeyOK)
                        {
                             DataSet AutoCodeModeDS = GetEMSysModuleExtendConfigDS(CurrentFillGNID, transConn, trans);
                             int AutoCodeMode;
                             if (DataSetUtil.IsNullOrEmpty(AutoCodeModeDS) || DataSetUtil.IsEmptyRows(AutoCodeModeDS))
                             {
                                 AutoCodeMode = 0;
                             }
                             else
                             {
                                 AutoCodeMode = AutoCodeModeDS.Tables[0].Rows[0]["AutoCodeMode"] == DBNull.Value ? 0 : int.Parse(AutoCodeModeDS.Tables[0].Rows[0]["AutoCodeMode"].ToString());
                             }
                             switch (AutoCodeMode)
                             {
                                 case 0:
                                     #region 执行AutoCodeRule自动编码器
                                     AutoCodeBuilder autoCodeBuilder = new AutoCodeBuilder();
                                     String newCode = "";
                                     autoCodeBuilder.DataBaseInf = this.DAO.dataAccess;
                                     if (autoCodeBuilder.CreateNewCode(transConn, trans, DestTableName, FillTableKeyFieldName, out newCode))
                                     {
                                         dr[FillTableKeyFieldName] = newCode;
                                     }
                                     else
                                     {
                                         throw new Exception("生成主键错误！");
                                     }
                                     break;
                                 #endregion
                                 case 1:
                                     #region 执行SamFactory自动编码器
                                     // Clone copies only the schema. A copy of dr is added because
                                     // dr itself is not yet in a table, and the factory receives
                                     // the full row values.
                                     DataSet tmpAutoCodeDS = FillTableDS.Clone();
                                     DataRow tmpRow = tmpAutoCodeDS.Tables[0].NewRow();
                                     tmpRow.ItemArray = dr.ItemArray;
                                     tmpAutoCodeDS.Tables[0].Rows.Add(tmpRow);
                                     AutoCodeFactory tmp = new AutoCodeFactory();
                                     tmp.DataAccess = this.DAO.dataAccess;
                                     if (tmp.CreatAutoCode(tmpAutoCodeDS, DestTableName, FillTableKeyFieldName, CurrentFillGNID, transConn, trans))
                                     {
                                         dr.ItemArray = tmpRow.ItemArray;
                                     }
                                     break;
                                     #endregion
                             }
                        }
                        #endregion
                        #region 配置文件验证:明细表记录指向主表的VALUE,当前要填充的GNID下的EMAUTOFILDATETABLEMAP中该功能(当前GNID)不是匹配为主表
                        // Sequence numbering applies only to non-master rows whose map does not
                        // set the sequence column, and only when the column exists. Three source
                        // rows, for example, receive 0, 1 and 2.
                        if (!IsIDFillOvered && !IsMasterTableFill)
                        {
                            //维持主表与用来批量导入数据的表结构一致("编号,细节编号,功能编号")
                            if (FillTableDS.Tables[0].Columns.Contains(FieldName))
                            {
                                dr[FieldName] = IDFillIndex;
                                IDFillIndex = IDFillIndex + 1;
                            }
                        }
                        #endregion

                        #region 装载数据
                        // Master rows record their keys for later child rows. With current module
                        // 101, row j 0 and detail module 205, the element "ID101Master0205" holds
                        // this row's relation value. Key generation above runs first, so a
                        // generated key is what gets stored.
                        if (IsMasterTableFill)
                        {
                            #region 单个明细表
                            DataSet AutoFillDataDestRelateDS = GetEMAutoFillDataDestRelateByMasterGNID(GNID, CurrentFillGNID, transConn, trans);
                            if (!DataSetUtil.IsEmptyRows(AutoFillDataDestRelateDS))
                            {
                                //保存当前主表填充的关键字段值
                                foreach (DataRow tmpDs in AutoFillDataDestRelateDS.Tables[0].Rows)
                                {
                                    int DetailTableGNID = int.Parse(tmpDs["DetailTableGNID"].ToString());
                                    string DetailTableRelationConfigTableName = tmpDs["MainRelateDetailConfigTable"].ToString();
                                    DataSet DTDS = null;
                                    DTDS = this.GetMasterAndDetailRelateDS(DetailTableRelationConfigTableName, CurrentFillGNID, DetailTableGNID, transConn, trans);
                                    string MasterTableRelationFieldName = DTDS.Tables[0].Rows[0]["MasterTableRelationFieldName"].ToString();
                                    XmlDocument xd = KeyValueXml;
                                    XmlNode xn = xd.CreateNode(XmlNodeType.Element, "ID" + CurrentFillGNID.ToString() + "Master" + j.ToString() + DetailTableGNID.ToString(), "");
                                    xn.InnerText = dr[MasterTableRelationFieldName].ToString();
                                    KeyValueXml.ChildNodes[0].AppendChild(xn);
                                }
                                
                            }
                            #endregion
                        }
                        else
                        {
                            #region 验证明细表被依赖于上一级明细表

                            // A non-master row checks for a relation from its superior module.
                            // When one exists, its link field is filled from the stored key. For
                            // example, a child call with superior 101, superior index 0 and
                            // current module 205 reads "ID101Master0205", the element stored by
                            // parent row 0.
                            DataSet RelateByMasterAnDetailDS = GetEMAutoFillDataDestRelateByMasterAnDetailGNID(GNID, SuperiorGNID, CurrentFillGNID, transConn, trans);
                            if (!DataSetUtil.IsEmptyRows(RelateByMasterAnDetailDS))
                            {
                                string DetailTableRelationConfigTableName = RelateByMasterAnDetailDS.Tables[0].Rows[0]["MainRelateDetailConfigTable"].ToString();
                                DataSet DTDS=this.GetMasterAndDetailRelateDS(DetailTableRelationConfigTableName, SuperiorGNID, CurrentFillGNID, transConn, trans);
                                string DetailTableRelationFieldName = DTDS.Tables[0].Rows[0]["DetailTableRelationFieldName"].ToString();
                                dr[DetailTableRelationFieldName] =XmlOperator.GetInnerText(this.KeyValueXml,
                                    "ID" + SuperiorGNID.ToString() + "Master" + SuperiorReordIndex.ToString()
                                    + CurrentFillGNID.ToString());//获得主表关键字段的值
                            }
                            else
                            {
                                #region 单个明细表

                                // With no relation to a superior, the row records its own keys as
                                // a master row would, using its own module and row index, so that
                                // its own children can link to it.
                                DataSet AutoFillDataDestRelateDS = GetEMAutoFillDataDestRelateByMasterGNID(GNID, CurrentFillGNID, transConn, trans);
                                if (!DataSetUtil.IsEmptyRows(AutoFillDataDestRelateDS))
                                {
                                    foreach (DataRow tmpDs in AutoFillDataDestRelateDS.Tables[0].Rows)
                                    {
                                        int DetailTableGNID = int.Parse(tmpDs["DetailTableGNID"].ToString());
                                        string DetailTableRelationConfigTableName = tmpDs["MainRelateDetailConfigTable"].ToString();
                                        DataSet DTDS = null;
                                        DTDS = this.GetMasterAndDetailRelateDS(DetailTableRelationConfigTableName, CurrentFillGNID, DetailTableGNID, transConn, trans);
                                        string DetailTableRelationFieldName = DTDS.Tables[0].Rows[0]["MasterTableRelationFieldName"].ToString();
                                        XmlDocument xd = KeyValueXml;
                                        XmlNode xn = xd.CreateNode(XmlNodeType.Element,
                                            "ID" + CurrentFillGNID.ToString() + "Master" + j.ToString() + DetailTableGNID.ToString(), "");
                                        xn.InnerText = dr[DetailTableRelationFieldName].ToString();
                                        KeyValueXml.ChildNodes[0].AppendChild(xn);
                                    }
                                }
                                #endregion

                            }
                            #endregion
                        }
                        // The row is added and inserted through the command builder inside the
                        // transaction. A failed insert propagates up and rolls back the run.
                        FillTableDS.Tables[0].Rows.Add(dr);
                        DDAInDict.Update(FillTableDS);
                        #endregion

                        #region 继续装载 明细表的明细表
                        // Child mappings are read again after the insert because this row's keys
                        // are now stored. Each child mapping k loads the child source rows for
                        // this row and recurses.
                        DSFroCreatAutoFill = GetCurrentGNIDAutoFillDetailConfig(GNID, CurrentFillGNID, transConn, trans);
                        if (!DataSetUtil.IsEmptyRows(DSFroCreatAutoFill))
                        {
                            for (int k = 0; k < DSFroCreatAutoFill.Tables[0].Rows.Count; k++)
                            {
                                int SourceGNIDInDS = int.Parse(DSFroCreatAutoFill.Tables[0].Rows[k]["SourceGNID"].ToString());
                                string DetailTableSourceNameInDS = this.GetSysModuleListData(SourceGNIDInDS, "数据视图名称", transConn, trans);
                                string DetailTableRelationConfigTableName = DSFroCreatAutoFill.Tables[0].Rows[k]["MainRelateDetailConfigTable"].ToString();
                                // The relation is looked up between the source module of the
                                // field-map row and the child's source module.
                                DataSet MyTableMapDS = this.GetMasterAndDetailRelateDS(DetailTableRelationConfigTableName, SourceGNID, SourceGNIDInDS, transConn, trans);
                                string DetailTableRelationFieldName = MyTableMapDS.Tables[0].Rows[0]["DetailTableRelationFieldName"].ToString();
                                string DetailTableGNIDValue = MyTableMapDS.Tables[0].Rows[0]["MasterTableRelationFieldName"].ToString();
                                // The child source rows are found by matching their relation field
                                // against this source row's master relation field value, so
                                // grandchild rows follow the parent row j currently being copied.
                                string DetailTableValue = DetailTableDataDS.Tables[0].Rows[j][DetailTableGNIDValue].ToString();
                                DataSet DetailTableTArget = GeDSFromTableByNameFileAndVal(DetailTableSourceNameInDS, DetailTableRelationFieldName, DetailTableValue, transConn, trans);
                                int DestGNIDInDS = int.Parse(DSFroCreatAutoFill.Tables[0].Rows[k]["DestGNID"].ToString());


                                #region 明细表的明细表是否必须强制跟主表数据
                                // Whether the child destination has children of its own decides
                                // its flag. With children, its rows become master rows and store
                                // keys; without, they link to this row.
                                DataSet IsAutoFillCurrentMA = GetCurrentGNIDAutoFillDetailConfig(GNID, DestGNIDInDS, transConn, trans);
                                if (DataSetUtil.IsEmptyRows(IsAutoFillCurrentMA))
                                {
                                    this.MasterTableAuotFill = false;
                                }
                                else
                                {
                                    this.MasterTableAuotFill = true;
                                }
                                #endregion

                                #region 继续装载
                                // The child destination is marked handled before the recursion, so
                                // later leftover and per-source passes skip it.
                                this.AlreadyFillGNID = this.AlreadyFillGNID + DestGNIDInDS.ToString() + ",";
                                string FileKeyField = this.GetSysModuleListData(DestGNIDInDS, "关键字段名称", transConn, trans);
                                // The child module becomes the current module, with k as its
                                // record index. This row's index j and module become the superior
                                // pair, which names the KeyValueXml element stored above for row
                                // j.
                                FillDataByModuleCiteFieldMapConfigDs(GetModuleCiteFieldMapConfig(SourceGNIDInDS, DestGNIDInDS, GNID, transConn, trans), DetailTableTArget, FileKeyField
                                    , transConn, trans, this.MasterTableAuotFill,k,DestGNIDInDS,j,CurrentFillGNID,GNID);
                                #endregion
                            }

                        }
                        #endregion
                    }
                }
                // Pops happen only on a normal return. An exception skips them and travels up to
                // AutoFillData, which rolls back.
                CurrentFillGNIDStack.pop();
                SuperiorGNIDStack.pop();
                CurrentReordIndexStack.pop();
                SuperiorReordIndexStack.pop();
                FillTableKeyFieldNameStack.pop();
                IsMasterTableFillStack.pop();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 根据要填充的字段,引用表,关键字到数据库中查询
        /// </summary>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <param name="Soucefield"></param>
        /// <param name="GNID"></param>
        /// <param name="keyField"></param>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        private object GetFillDataFromTable(DbConnection transConn, DbTransaction trans, string Soucefield
            , int GNID, string keyField, string keyValue)
        {
            // Finds the module's table (数据表名称), loads the rows where keyField equals keyValue, and
            // returns Soucefield from the first row. A missing row, missing column or failed
            // lookup leaves DBNull.Value, so the destination column gets null instead of an error.
            object returnObj = DBNull.Value;
            try
            {
                string tableName = GetSysModuleListData(GNID, "数据表名称", transConn, trans);
                DataSet fieldDS = GeDSFromTableByNameFileAndVal(tableName, keyField, keyValue, transConn, trans);
                returnObj = fieldDS.Tables[0].Rows[0][Soucefield];
            }
            catch (Exception) { }
            return returnObj;
        }

        /// <summary>
        /// 获得扩展配置信息 EMSysModuleExtendConfigDS
        /// </summary>
        /// <param name="CurrentFillGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetEMSysModuleExtendConfigDS(int CurrentFillGNID,DbConnection transConn,DbTransaction trans)
        {
            // Returns the EMSysModuleExtendConfig rows for the module. The caller reads
            // AutoCodeMode from the first row and treats an empty result as mode 0.
            DataSet AutoCodeModeDS = new DataSet();
            try
            {
                string SQL = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig", "EMGNID=@EMGNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@EMGNID", CurrentFillGNID);
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, SQL, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(AutoCodeModeDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message); 
            }
            return AutoCodeModeDS;
        }

        /// <summary>
        /// 获得配置表EMAutoFillDataDestRelateTable
        /// </summary>
        /// <param name="AutoFillDataGNID"></param>
        /// <param name="MasterGNID"></param>
        /// <param name="DetailGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetEMAutoFillDataDestRelateByMasterAnDetailGNID(int AutoFillDataGNID,int MasterGNID,int DetailGNID,
         DbConnection transConn, DbTransaction trans)
        {
            // Returns the relation rows tying a superior module to the current module under one
            // auto-fill module. An empty result means the row is not linked to a stored parent
            // key.
            DataSet DestRelateDS = new DataSet();
            try
            {
                string EMAutoFillDataDestRelateTable_SQL = SqlUtil.GetSelSql("*", "EMAutoFillDataDestRelateTable", "MasterTableGNID=@MasterTableGNID and AutoFillDataGNID=@AutoFillDataGNID and DetailTableGNID=@DetailTableGNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@MasterTableGNID", MasterGNID);
                DAO.ParamList.Add("@AutoFillDataGNID", AutoFillDataGNID);
                DAO.ParamList.Add("@DetailTableGNID", DetailGNID);
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, EMAutoFillDataDestRelateTable_SQL, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(DestRelateDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return DestRelateDS;

        }

        /// <summary>
        /// 获得配置表EMAutoFillDataDestRelateTable
        /// </summary>
        /// <param name="AutoFillDataGNID"></param>
        /// <param name="MasterGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetEMAutoFillDataDestRelateByMasterGNID(int AutoFillDataGNID, int MasterGNID,
         DbConnection transConn, DbTransaction trans)
        {
            // Returns every relation row where the module is the master. One KeyValueXml element
            // is written per row, so a master with two detail modules stores two keys per source
            // row.
            DataSet DestRelateDS = new DataSet();
            try
            {
                string EMAutoFillDataDestRelateTable_SQL =SqlUtil.GetSelSql("*", 
                    "EMAutoFillDataDestRelateTable",
                    "MasterTableGNID=@MasterTableGNID and AutoFillDataGNID=@AutoFillDataGNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@MasterTableGNID", MasterGNID);
                DAO.ParamList.Add("@AutoFillDataGNID", AutoFillDataGNID);
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, EMAutoFillDataDestRelateTable_SQL, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(DestRelateDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return DestRelateDS;

        }

        /// <summary>
        /// 1.EMSysModuleDetailConfig该功能所对应的明细表关键字段"MainRelateDetailConfigTable".先假设有
        /// 2.主表的字段是定义在EMSysModuleDetailConfig中的
        /// 获得EMSysModuleDetailConfig中的表名称(DetailTableRelationFieldName,MasterTableRelationFieldName
        /// 3.主表字段MasterTableRelationFieldName匹配EMSysModuleDetailConfig中的DetailTableRelationFieldName
        /// </summary>
        /// <param name="MasterRelateDetailTable"></param>
        /// <param name="MasterTableGNID"></param>
        /// <param name="DetailTableGNID"></param>
        /// <returns></returns>
        private DataSet GetMasterAndDetailRelateDS(string MasterRelateDetailTable, int MasterTableGNID, int DetailTableGNID,
         DbConnection transConn, DbTransaction trans)
        {
            // The table name comes from configuration and goes into the SQL text. Callers read
            // only the first row's MasterTableRelationFieldName or DetailTableRelationFieldName,
            // and an empty result makes them throw at Rows[0].
            DataSet DestRelateDS = new DataSet();
            try
            {
                string EMAutoFillDataDestRelateTable_SQL = SqlUtil.GetSelSql("*", MasterRelateDetailTable,"MasterTableGNID=@MasterTableGNID and DetailTableGNID=@DetailTableGNID");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@MasterTableGNID", MasterTableGNID);
                DAO.ParamList.Add("@DetailTableGNID", DetailTableGNID);
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, EMAutoFillDataDestRelateTable_SQL, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(DestRelateDS);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return DestRelateDS;
        }

        /// <summary>
        /// 获得当前GNID下的EMAutoFillDataTableMap 结合配置 该SuperiorGNID为当前配置的明细表
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="SuperiorGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GetCurrentGNIDAutoFillDetailConfig(int GNID, int SuperiorGNID,
            DbConnection transConn, DbTransaction trans)
        {
            // Returns the map rows whose SuperiorGNID is the given module, that is, the mappings
            // nested under it. A non-empty result makes that module's rows master rows and drives
            // the recursion into child mappings.
            try
            {
                DataSet rDS = new DataSet();
                string EMAutoFillDataTableMap_SQL = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", "GNID=@GNID and SuperiorGNID=@SuperiorGNID  and CallType=@CallType");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@GNID", GNID);
                DAO.ParamList.Add("@SuperiorGNID", SuperiorGNID);

                string cType = "";
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, EMAutoFillDataTableMap_SQL, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(rDS);
                return rDS;
            }catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            
        }

        /// <summary>
        /// 获得要填充的表记录
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private DataSet GetFillTableDs(string TableName, DbConnection transConn, DbTransaction trans, DbDataAdapter DDA)
        {
            // Sets the select command on the caller's adapter so that the attached command builder
            // can generate the insert. The always-false condition makes Fill return the schema
            // only.
            try
            {
                DataSet rDS = new DataSet();
                string SQL_Query = SqlUtil.GetSelSql("*", TableName, "1<>1");
                DbCommand cmd = this.DAO.dataAccess.GetDbCommand(transConn, SQL_Query, this.DAO.ParamList);
                cmd.Transaction = trans;
                DDA.SelectCommand = cmd;
                DDA.Fill(rDS);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// 根据表名称和字段获得数据返回dataset
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="KeyFieldName"></param>
        /// <param name="KeyFieldVal"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        private DataSet GeDSFromTableByNameFileAndVal(String TableName, String KeyFieldName, String KeyFieldVal,
            DbConnection transConn, DbTransaction trans)
        {
            try
            {
                // The value is always sent as a string parameter, whatever the column's type. All
                // matching rows are returned.
                DataSet rDS = new DataSet();
                string tableSelectSql = SqlUtil.GetSelSql("*", TableName, KeyFieldName + "=@KeyFieldVal");
                DAO.ParamList.Clear();
                DAO.ParamList.Add("@KeyFieldVal", KeyFieldVal);
                DbCommand cmd0 = DAO.dataAccess.GetDbCommand(transConn, tableSelectSql, DAO.ParamList);
                cmd0.Transaction = trans;
                DbDataAdapter DDA0 = DAO.dataAccess.GetDBDataAdapter();
                DDA0.SelectCommand = cmd0;
                DbCommandBuilder CB0 = DAO.dataAccess.GetDBCommandBuilder(DDA0);
                DDA0.Fill(rDS);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获得从当前明细表EMAutoFillDataTableMap中Define与主表结合的功能接口
        /// </summary>
        /// <param name="SourceGNID"></param>
        /// <param name="transConn"></param>
        /// <param name="trans"></param>
        /// <param name="GNID"></param>
        /// <param name="MasterGNID"></param>
        /// <param name="IsHasMasterAuto"></param>
        /// <returns></returns>
        private DataSet GetAutoFillDataTableMapDS(int SourceGNID, DbConnection transConn, DbTransaction trans, int GNID, int MasterGNID, bool IsHasMasterAuto)
        {
            // Returns the map rows for a source module under GNID. With the master flag, they are
            // narrowed to destinations listed as details of MasterGNID. With no such details, or
            // without the flag, every map row for the source module is returned.
            try
            {
                DataSet rDS = new DataSet();
                string sqlstr = "";
                if (IsHasMasterAuto)
                {
                    // This lookup runs before the parameters are built, because it clears the
                    // shared list itself. It also throws when no map row links GNID to this source
                    // module.
                    DataSet ds = GetEMSysModuleDetailConfigDS(MasterGNID, GNID, SourceGNID, transConn, trans);
                    string wheresql = "";
                    DAO.ParamList.Clear();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        wheresql = wheresql + "or (GNID=@GNID and SourceGNID=@SourceGNID and DestGNID=@DestGNID" + i.ToString() + "  and CallType=@CallType)";
                        DAO.ParamList.Add("@DestGNID" + i.ToString(), int.Parse(ds.Tables[0].Rows[i]["DetailTableGNID"].ToString()));
                    }
                    if (wheresql == "")
                    {
                        wheresql = "GNID=@GNID and SourceGNID=@SourceGNID  and CallType=@CallType";
                    }
                    else
                    {
                        // Drops the leading "or". Two detail modules 401 and 402 give "
                        // (…@DestGNID0 …)or (…@DestGNID1 …)", with @DestGNID0 = 401 and @DestGNID1
                        // = 402.
                        wheresql = wheresql.Substring(2, wheresql.Length - 2);
                    }
                    sqlstr = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", wheresql);
                }
                else
                {
                    DAO.ParamList.Clear();
                    sqlstr = SqlUtil.GetSelSql("*", "EMAutoFillDataTableMap", "GNID=@GNID and SourceGNID=@SourceGNID  and CallType=@CallType");
                }
                // Both branches add these parameters last. In the OR form, the repeated @GNID,
                // @SourceGNID and @CallType names each bind to a single parameter.
                DAO.ParamList.Add("@GNID", GNID);
                DAO.ParamList.Add("@SourceGNID", SourceGNID);

                string cType = "";
                switch (this._callType)
                {
                    case CallType.WorkFlow:
                        cType = "WorkFlow";
                        break;
                    case CallType.AfterSave:
                        cType = "AfterSave";
                        break;
                }
                DAO.ParamList.Add("@CallType", cType);

                DbCommand cmd = DAO.dataAccess.GetDbCommand(transConn, sqlstr, DAO.ParamList);
                cmd.Transaction = trans;
                DbDataAdapter DDA = DAO.dataAccess.GetDBDataAdapter();
                DDA.SelectCommand = cmd;
                DbCommandBuilder CB = DAO.dataAccess.GetDBCommandBuilder(DDA);
                DDA.Fill(rDS);
                return rDS;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
    }
}
