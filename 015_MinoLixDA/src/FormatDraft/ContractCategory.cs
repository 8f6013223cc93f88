/*
 * Reads and writes formatted contract templates and what hangs off them: clauses, clause parts,
 * clause variables, custom table rows, style templates and the styles chosen for a template. It
 * also updates the contract draft rows that get linked to a template. Most public methods fill the
 * shared Bao.ParamList, run one parameterised statement through Bao.DaoService, and report through
 * a bool result plus an errMsg out value; query results come back as XML from DSXmlConvertor.
 * Because the parameter list is shared, every method clears it first, and helpers that also clear
 * it (getNewItemID, GetMaxVarID, GetVarByTid) run before the caller fills its own parameters.
 * Multi-table deletes and the two reorder methods open their own connection and transaction, so a
 * failed step rolls back the earlier ones.
 */
namespace MinoLix.DA.FormatDraft
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Text;
	using System.Xml;
	using MinoLix.Util.Xml;
	using MinoLix.Util.Str;
	using MinoLix.Util.DS;
	using MinoLix.AutoCodeRule;

	/// <summary>
	/// 格式化合同草案数据模块类
	/// </summary>
	public class ContractCategory
	{
		/// <summary>
		/// Created once per instance in the constructor. Its ParamList is the single parameter list
		/// that every method clears and refills, and its DaoService runs the SQL. Because the list
		/// is shared, calls on one ContractCategory must not overlap, or one call's parameters
		/// would replace another's.
		/// </summary>
		private DAOBase Bao = null;
		
		/// <summary>
		/// 构造方法
		/// </summary>
		public ContractCategory()
		{
			// Every method uses Bao without a null check, so it has to exist from construction on.
			Bao=new DAOBase();
		}

		/// <summary>
		/// 获取合同模板信息
		/// </summary>
		/// <param name="id">模板编号</param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetTemplateById(string id,out string errMsg,out string dataXml)
		{
			// Any failure, whether in the query or in the XML conversion, is caught. dataXml
			// becomes an empty string and errMsg carries ex.ToString(), stack trace included. The
			// other XML readers below follow the same shape.
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				// Returns the full template row, including the page layout columns: paper type,
				// orientation, margins, header and footer distance, and paper size. An unknown id
				// yields a table with no rows, and the method still returns true.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,纸张类型, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance,PaperWidth,PaperHeight from 格式化合同模板表 where 合同模板编号=@id",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 获取合同模板信息列表
		/// </summary>
		/// <param name="categoryID">分类编号</param>
		/// <param name="errMsg">错误信息</param>
		/// <param name="dataXml">合同模板信息表</param>
		/// <returns></returns>
		public bool GetTemplateByCategory(string categoryID,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@CategoryId",categoryID);
				// Reads the view rather than the table. Unlike GetTemplateById, it adds 编号规则编号 and
				// leaves out the page layout columns, so callers that need margins must fetch each
				// template by id.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select 合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,编号规则编号 from 格式化合同模板视图 where 分类编号=@CategoryId", 
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 增加模板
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
		public bool AddTemplate(string templateName,string categoryID,bool publicFlag,bool checkFlag,DateTime createTime,DateTime updateTime,string person,string remarks,int PaperType,int Orientation,decimal TopSide,decimal BottomSide,decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, out string DataXml, out string errMsg)
		{
			try
			{
				// The new template number comes from AutoCodeBuilder. It is given this instance's
				// DaoService and asked for the next code for column 合同模板编号 of 格式化合同模板表.
				AutoCodeBuilder acb = new AutoCodeBuilder();
				acb.DataBaseInf = Bao.DaoService;
				string templateID = "";
				// If code generation reports failure, the method stops before any insert and
				// returns false with a fixed message; no exception text is available on this path.
				if(acb.CreateNewCode("格式化合同模板表", "合同模板编号",out templateID) ==false )
				{
					errMsg = "生成模板合同编号出错!";
					DataXml="";
					return false;
				}
				// The list is cleared only after the code is generated, so whatever
				// AutoCodeBuilder does with the service cannot leave parameters behind in the
				// insert.
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@templateID",templateID);
				Bao.ParamList.Add("@templateName",templateName);
				Bao.ParamList.Add("@categoryID",categoryID);
				Bao.ParamList.Add("@publicFlag",publicFlag);
				Bao.ParamList.Add("@checkFlag",checkFlag);
				Bao.ParamList.Add("@createTime",createTime);
				Bao.ParamList.Add("@updateTime",updateTime);
				Bao.ParamList.Add("@person",person);
				Bao.ParamList.Add("@remarks",remarks);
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
				// The column list and the value list pair up by position, not by name. For example
				// TopMargin takes @TopSide, HeaderDistance takes @HeaderHeight, and Orientation is
				// seventeenth in both lists. Any column added must go at the same position in both
				// strings.
				string sql = SqlUtil.GetInsertsql(
					"格式化合同模板表", 
					"合同模板编号,合同模板名称,分类编号,公开标志,审核标志,登记日期,修改日期,责任人,备注,纸张类型,TopMargin,BottomMargin,LeftMargin,RightMargin,HeaderDistance,FooterDistance,Orientation,PaperWidth,PaperHeight", 
					"@templateID,@templateName,@categoryID,@publicFlag,@checkFlag,@createTime,@updateTime,@person,@remarks,@PaperType,@TopSide,@BottomSide,@LeftSide,@RightSide,@HeaderHeight,@FooterHeight,@Orientation,@PaperWidth,@PaperHeight");

				Bao.DaoService.ExecuteNonQuery(CommandType.Text,
					sql,
					Bao.ParamList);
				// On success DataXml holds the generated template number itself, not an XML
				// document, so the caller can address the new template straight away.
				DataXml = templateID;
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				DataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 更新模板
		/// </summary>
		/// <param name="templateName"></param>
		/// <param name="categoryID"></param>
		/// <param name="publicFlag"></param>
		/// <param name="checkFlag"></param>
		/// <param name="createTime"></param>
		/// <param name="updateTime"></param>
		/// <param name="person"></param>
		/// <param name="remarks"></param>
		/// <param name="templateID"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateTemplate(string templateName,string categoryID,bool publicFlag,bool checkFlag,DateTime createTime,DateTime updateTime,string person,string remarks,string templateID, int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, out string errMsg)
		{
			// Failures come back as false with ex.ToString() in errMsg; there is no output besides
			// errMsg.
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@templateName",templateName);
				Bao.ParamList.Add("@categoryID",categoryID);
				Bao.ParamList.Add("@publicFlag",publicFlag);
				Bao.ParamList.Add("@checkFlag",checkFlag);
				Bao.ParamList.Add("@createTime",createTime);
				Bao.ParamList.Add("@updateTime",updateTime);
				Bao.ParamList.Add("@person",person);
				Bao.ParamList.Add("@remarks",remarks);
				Bao.ParamList.Add("@templateID",templateID);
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
				// Every column except the key is overwritten, including 登记日期 from createTime, so a
				// caller that wants to keep the registration date must pass the stored value back.
				// A templateID that matches no row changes nothing and still returns true, because
				// the affected count is not read.
				string sql = SqlUtil.GetUpdatesql(
                    "格式化合同模板表",
                    "合同模板名称=@templateName,分类编号=@categoryID,公开标志=@publicFlag,审核标志=@checkFlag,登记日期=@createTime,修改日期=@updateTime,责任人=@person,备注=@remarks,纸张类型=@PaperType,Orientation=@Orientation,TopMargin=@TopSide,BottomMargin=@BottomSide,LeftMargin=@LeftSide,RightMargin=@RightSide,HeaderDistance=@HeaderHeight,FooterDistance=@FooterHeight,PaperWidth=@PaperWidth,PaperHeight=@PaperHeight",
					"合同模板编号=@templateID");
				
				Bao.DaoService.ExecuteNonQuery(CommandType.Text,
					sql,
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 删除模板
		/// </summary>
		/// <param name="templateID">模板编号</param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool DeleteTemplate(string templateID,out string errMsg)
		{
			// The single @templateID bound here is reused by all six deletes below.
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@templateID",templateID);
			// The connection and transaction are created before the try block. A failure to open
			// the connection or to begin the transaction therefore escapes to the caller as an
			// exception instead of a false result.
			DbConnection conn = Bao.DaoService.GetTransDbConn();
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();
			try
			{
				DbCommand cmd;
				// One command object serves all six deletes; only CommandText changes, so the
				// bound parameter and the transaction carry over. Variables, parts, clauses and
				// chosen styles are removed before the template row, then the chosen numbering
				// rules, all for the same template number.
				cmd = Bao.DaoService.GetDbCommand(conn,"delete from 格式化模板条款变量表 where 合同模板编号=@templateID",Bao.ParamList);
				cmd.Transaction = trans;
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

				// Commit runs only after all six deletes have succeeded. An exception in any of
				// them reaches the catch, which rolls back, so the tables are left as they were
				// before the call.
				trans.Commit();
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
                trans.Rollback();
				errMsg=ex.ToString();
				return false;
			}
			finally
			{
				// Checking the state keeps Close from being called on a connection that is already
				// closed.
				if(conn.State!=ConnectionState.Closed)
				{
					conn.Close();
				}

			}
		}

		/// <summary>
		/// 删除合同模板条款
		/// </summary>
		/// <param name="ID">条款编号</param>
		/// <param name="templateID">模板编号</param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool DeleteItem(int ID,string templateID,out string errMsg)
		{
			// A clause is identified by 条款编号 and template number together, because clause numbers
			// restart in each template (see getNewItemID).
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@ID",ID);
			Bao.ParamList.Add("@templateID",templateID);
			DbConnection conn = Bao.DaoService.GetTransDbConn();
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();
			try
			{
				// Each delete gets a fresh command built from the same parameter list, and each is
				// enlisted in the transaction explicitly. Variables, parts and chosen styles of
				// the clause go before the clause row itself.
				DbCommand cmd=Bao.DaoService.GetDbCommand(conn,"delete from 格式化模板条款变量表 where 合同模板编号=@templateID and 条款编号=@ID",Bao.ParamList);
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();
				
				cmd=Bao.DaoService.GetDbCommand(conn,"delete from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@ID",Bao.ParamList);
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();

				cmd=Bao.DaoService.GetDbCommand(conn,"delete from 格式化合同草案选用样式表 where 合同模板编号=@templateID and 条款编号=@ID",Bao.ParamList);
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();

				cmd=Bao.DaoService.GetDbCommand(conn,"delete from 格式化合同模板条款表 where 合同模板编号=@templateID and 条款编号=@ID",Bao.ParamList);
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();

				// All four deletes commit together. The catch rolls back, and the finally block
				// closes the connection on both paths.
				trans.Commit();
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				trans.Rollback();
				errMsg=ex.ToString();
				return false;
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// 抽取合同模板条款
		/// </summary>
		/// <param name="itemID"></param>
		/// <param name="temolateID"></param>
		/// <param name="dataXml"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool SlectTemplateItem(int itemID,string temolateID,out string dataXml,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@itemID",itemID);
				Bao.ParamList.Add("@templateID",temolateID);
				// Returns the clause's parts in display order (排序编号), the order that
				// AddTemplateItemPart appends to and SortTemplateItemPart rewrites.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select ID,合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,排序编号 from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@itemID order by 排序编号",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 增加合同模板条款
		/// </summary>
		/// <param name="itemName"></param>
		/// <param name="templateID"></param>
		/// <param name="itemType"></param>
		/// <param name="itemDuty"></param>
		/// <param name="itemNumber"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool AddItem(string itemName,string templateID,string itemType,string itemDuty,int itemNumber,out string errMsg)
		{
			try
			{
				// The new clause number is taken before the parameters are filled, because
				// getNewItemID clears and reuses the shared ParamList. Calling it after the Add
				// lines would wipe the insert's parameters.
				int itemId=getNewItemID(templateID);
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@itemID",itemId);
				Bao.ParamList.Add("@itemName",itemName);
				Bao.ParamList.Add("@itemType",itemType);
				Bao.ParamList.Add("@templateID",templateID);
				Bao.ParamList.Add("@itemDuty",itemDuty);
				Bao.ParamList.Add("@itemNumber",itemNumber);
				// 序号, the clause's display position, is stored as passed; this method does not
				// compute it. GetMaxItemNumber lets a caller find the current highest position
				// first.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"insert into 格式化合同模板条款表(条款编号,条款名称,合同模板编号,条款类型,条款职责,序号) values(@itemID,@itemName,@templateID,@itemType,@itemDuty,@itemNumber)",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;		
			}
		}

		/// <summary>
		/// 更新条款
		/// </summary>
		/// <param name="itemID"></param>
		/// <param name="itemName"></param>
		/// <param name="itemNumber"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateItem(int itemID,string itemName,int itemNumber,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@itemID",itemID);
				Bao.ParamList.Add("@itemName",itemName);
				Bao.ParamList.Add("@itemNumber",itemNumber);
				// Only the name and the display position change; the clause's type, duty and
				// template keep their inserted values.
				string sql = SqlUtil.GetUpdatesql(
					"格式化合同模板条款表", 
					"条款名称=@itemName,序号=@itemNumber", 
					"条款编号=@itemID");

				Bao.DaoService.ExecuteNonQuery(CommandType.Text,
					sql,
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;		
			}
		}

		/// <summary>
		/// 获取最新的条款编号
		/// </summary>
		/// <returns></returns>
		private int getNewItemID(string TId)
		{
			// Clears the shared list, which is why callers run this helper before adding their own
			// parameters.
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@TemplateID",TId);
			DataSet ds = Bao.DaoService.GetDBDataSet(
				CommandType.Text,
				"SELECT max(条款编号) FROM 格式化合同模板条款表 where 合同模板编号=@TemplateID",
				Bao.ParamList);
			// max() over no rows still returns one row holding DBNull, which maps to 1. Otherwise
			// the result is the highest number plus one, so clause numbers 1, 2 and 7 give 8.
			// Numbers are counted per template, and gaps left by deletions are not reused.
			object obj = ds.Tables[0].Rows[0][0];
			if(obj==System.DBNull.Value)
				return 1;
			else
				return Convert.ToInt32(obj)+1;
		}

		/// <summary>
		/// 保存合同模板条款设计文本
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="draftText"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool AddDraftText(string tid,string draftText,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				Bao.ParamList.Add("@draftText",draftText);
				// Always inserts a new row. UpdateDraftText is the counterpart that overwrites the
				// text of a template that already has one.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"insert into 格式化合同模板设计文本表(草案模板,合同模板编号) values(@draftText,@tid)",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;		
			}

		}

		/// <summary>
		/// 获取合同模板设计文本
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetDraftText(string tid,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				// Returns every design-text row for the template; if AddDraftText ran more than
				// once for it, there will be several.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select 合同模板编号,草案模板 from 格式化合同模板设计文本表 where 合同模板编号=@tid",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}

		}

		/// <summary>
		/// 更新合同模板设计文本
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="draftText"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateDraftText(string tid,string draftText,out string errMsg)
		{
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@tid",tid);
			Bao.ParamList.Add("@draftText",draftText);
			try
			{
				// An update that matches no row succeeds without error, so a template that has no
				// text yet needs AddDraftText first.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text, 
					"update 格式化合同模板设计文本表 set 草案模板=@draftText where 合同模板编号=@tid", 
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch (Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 更新合同草案模板信息
		/// </summary>
		/// <param name="tid">模板编号</param>
		/// <param name="draftID">草案编号</param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateContractDaft(string tid,string draftID,out string errMsg)
		{
			bool bl = true;
			errMsg = "";
			try
			{
				string dataXml;
				string varList;
				// Reads all variable definitions of the template as XML first, since GetVarByTid
				// clears the shared ParamList. Its third output lands in varList. If that read
				// fails, dataXml comes back as an empty string, and that empty string is what gets
				// stored as the draft's variable list.
				bool state=GetVarByTid(tid,out dataXml,out varList);
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				Bao.ParamList.Add("@Varvaluelist",System.DBNull.Value);
				Bao.ParamList.Add("@draftVar",dataXml);
				Bao.ParamList.Add("@draftID",draftID);
				// Linking a draft to a template copies the template's variable XML into 草案变量列表 and
				// resets 草案变量值列表 to NULL, so values entered under a previous template are dropped.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text, 
					"update 合同草案表 set  草案变量值列表=@Varvaluelist, 草案变量列表=@draftVar,格式化合同模板编号=@tid where 合同草案编号=@draftID", 
					Bao.ParamList);
			}
			catch(Exception ex)
			{
				// On failure bl turns false, and errMsg, which was preset to empty, now holds the
				// exception text.
				errMsg=ex.ToString();
				bl = false;
			}
			return bl;
		}

		/// <summary>
		/// 清除合同草案与合同模板的关联
		/// </summary>
		/// <param name="draftID"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool ClearContractDraftTemplate(string draftID,out string errMsg)
		{
			try
			{
				errMsg="";
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@draftID",draftID);
				// All three link columns are set to NULL through DBNull.Value, which undoes what
				// UpdateContractDaft wrote. The draft row itself stays.
				Bao.ParamList.Add("@Varvaluelist",System.DBNull.Value);
				Bao.ParamList.Add("@draftVar",System.DBNull.Value);
				Bao.ParamList.Add("@tid",System.DBNull.Value);
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text, 
					"update 合同草案表 set  草案变量值列表=@Varvaluelist, 草案变量列表=@draftVar,格式化合同模板编号=@tid where 合同草案编号=@draftID", 
					Bao.ParamList);
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 获取合同草案信息
		/// </summary>
		/// <param name="did"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetHTDraft(string did,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@did",did);
				// Reads the draft table. The DataSet-returning overload GetHTDraft(string) further
				// down reads 合同草案视图 instead.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select * from 合同草案表 where 合同草案编号=@did",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
                errMsg = ex.ToString();
				dataXml="";
                return false;
			}
		}

		/// <summary>
		/// 获取合同草案商品细节
		/// </summary>
		/// <param name="did"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetHTDraftDetail(string did,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@did",did);
				// Reads the goods detail view for one draft. GetHTDraftProduct reads the detail
				// table instead.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select * from 合同草案商品细节视图 where 合同草案编号=@did",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
                errMsg = ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取合同草案商品细节
		/// </summary>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetHTDraftDetail(out string errMsg,out string dataXml)
		{
			try
			{
				// 'top 0' returns no rows but keeps the view's column layout, so the XML describes
				// an empty structure. null is passed because the query has no parameters.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select top 0 * from 合同草案商品细节视图",
					null);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取合同草案商品
		/// </summary>
		/// <param name="did"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetHTDraftProduct(string did,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@did",did);
				// Reads the detail table rather than the detail view used by GetHTDraftDetail.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select * from 合同草案商品细节表 where 合同草案编号=@did",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取合同模板分类信息
		/// </summary>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetContractCategory(out string errMsg,out string dataXml)
		{			
			try
			{				
				// Returns the whole category table with its parent links (上级分类编号) in no requested
				// order; the tree is built by the caller.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select 分类名称,分类全名,分类编号,上级分类编号 from dbo.合同模板分类表",
					null);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 更新合同模板
		/// </summary>
		/// <param name="id"></param>
		/// <param name="template"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateDraftTemplate(string id,string template,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				Bao.ParamList.Add("@template",template);
				// Replaces the draft's 草案模板 text as given; variables and template link are left
				// untouched.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"update 合同草案表 set 草案模板=@template where 合同草案编号=@id",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 更新草案变量列表
		/// </summary>
		/// <param name="id"></param>
		/// <param name="varList"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateDraftVarList(string id,string varList,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				Bao.ParamList.Add("@varList",varList);
				// Overwrites only the variable list. The value list is left as it is, unlike
				// UpdateContractDaft, which resets it.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"update 合同草案表 set 草案变量列表=@varList where 合同草案编号=@id",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 获取责任人视图
		/// </summary>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetZebrenPerson(out string errMsg,out string dataXml)
		{
			try
			{
				// No filter and no parameters; every row of the view is returned.
				DataSet ds=Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"select * from dbo.责任人视图",
					null);
				dataXml=DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				dataXml="";
				errMsg=ex.ToString();
				return false;				
			}
		}

		/// <summary>
		/// 更新合同模板条款段
		/// </summary>
		/// <param name="TemplateID"></param>
		/// <param name="itemID"></param>
		/// <param name="ID"></param>
		/// <param name="ItemPartType"></param>
		/// <param name="ItemPartContent"></param>
		/// <param name="VarCode"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateTemplateItemPart(string TemplateID,int itemID,int ID,string ItemPartType,string ItemPartContent,string itemType,int VarCode,bool bolNewPar,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@TemplateID",TemplateID);
				Bao.ParamList.Add("@ItemID",itemID);
				Bao.ParamList.Add("@ID",ID);
				Bao.ParamList.Add("@ItemPartType",ItemPartType);
				Bao.ParamList.Add("@ItemPartContent",ItemPartContent);
				Bao.ParamList.Add("@VarCode",VarCode);
				Bao.ParamList.Add("@itemType",itemType);
				Bao.ParamList.Add("@bolNewPar",bolNewPar);
				// The row is found by its ID alone. Template, clause, part type, content, clause
				// type, variable number and the new-paragraph flag are all rewritten. 排序编号 is not
				// touched, so position changes go through SortTemplateItemPart.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"update 格式化合同模板条款段表 set 合同模板编号=@TemplateID,条款编号=@ItemID,条款段类型=@ItemPartType,条款段内容=@ItemPartContent,条款类型=@itemType,变量编号=@VarCode,是否新建段落=@bolNewPar where ID=@ID",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 添加合同模板条款段
		/// </summary>
		/// <param name="ItemID"></param>
		/// <param name="TemplateID"></param>
		/// <param name="ItemPartType"></param>
		/// <param name="ItemPartContent"></param>
		/// <param name="VarCode"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool AddTemplateItemPart(int ItemID,string TemplateID,string ItemPartType,string ItemPartContent,int VarCode,string ItemType,bool bolNewPar,out string errMsg)
		{
			try
			{
				// Counts the clause's existing parts to place the new one last: with three parts,
				// the new one gets 排序编号 4. The count decides, not the highest existing number.
				// After deletions leave gaps, SortTemplateItemPart renumbers the parts from 1 when
				// it next runs.
				string strSQL = SqlUtil.GetSelSql("count(id)", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID");
				
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@TemplateID",TemplateID);
				Bao.ParamList.Add("@ItemID",ItemID);

				object obj = Bao.DaoService.ExecuteScalar(CommandType.Text,strSQL,Bao.ParamList);								
				// COUNT always yields one value, so the conversion sees a number even for a clause
				// with no parts, giving 0 and then order 1.
				int ItemPartCount = Convert.ToInt32(obj) ;

				// The list is not cleared here: @TemplateID and @ItemID from the count query stay
				// and are reused by the insert, so these steps must keep this order.
				Bao.ParamList.Add("@ItemPartType",ItemPartType);
				Bao.ParamList.Add("@ItemPartContent",ItemPartContent);
				Bao.ParamList.Add("@VarCode",VarCode);
				Bao.ParamList.Add("@ItemType",ItemType);
				Bao.ParamList.Add("@bolNewPar",bolNewPar);
				Bao.ParamList.Add("@OrderID",ItemPartCount + 1);				
				
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
                    "insert into 格式化合同模板条款段表(合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,是否新建段落,排序编号) values(@TemplateID,@ItemID,@ItemPartType,@ItemPartContent,@ItemType,@VarCode,@bolNewPar,@OrderID)",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}		

		/// <summary>
		/// 合同模板条款段排序
		/// </summary>
		/// <param name="ItemID"></param>
		/// <param name="TemplateID"></param>
		/// <param name="ID"></param>
		/// <param name="MoveTo"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo,out string errMsg)
		{


			// As in DeleteTemplate, opening the connection and starting the transaction happen
			// before the try, so failures there surface as exceptions.
			DbConnection conn = Bao.DaoService.GetTransDbConn();
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();
			try
			{
				DataSet ds = new DataSet() ;
				DbDataAdapter adapter = Bao.DaoService.GetDBDataAdapter();

				// Loads only ID and 排序编号 of the clause's parts, sorted by position, into a DataSet
				// that will be edited in memory and written back.
				string strSql = SqlUtil.GetSelSql("ID,排序编号", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID","排序编号");
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@TemplateID", TemplateID);
				Bao.ParamList.Add("@ItemID", ItemID);
				Bao.ParamList.Add("@ID", ID);
				DbCommand selCmd = Bao.DaoService.GetDbCommand(conn,strSql,Bao.ParamList);
				selCmd.Transaction = trans;
				adapter.SelectCommand = selCmd;
				// The builder obtained for this adapter is what supplies the update statements
				// that adapter.Update uses below; no update command is set by hand.
				DbCommandBuilder builder = Bao.DaoService.GetDBCommandBuilder(adapter);
				adapter.Fill(ds);
				// Rewrites positions as 1..n in the loaded order first, so gaps and ties are gone
				// before the move. Both branches below rely on positions being contiguous.
				for (int i = 1;i<=ds.Tables[0].Rows.Count ;i++)
				{
					ds.Tables[0].Rows[i-1].BeginEdit() ;
					ds.Tables[0].Rows[i-1]["排序编号"] = i ;
					ds.Tables[0].Rows[i-1].EndEdit() ;
				}

				// If the ID is not among this clause's parts, Select returns an empty array and
				// [0] throws. The transaction then rolls back and the method returns false.
				DataRow dr = ds.Tables[0].Select("id=" + ID)[0];

				// Rankfrom is the part's position after the 1..n renumbering, not the value stored
				// before the call.
				int Rankfrom = int.Parse(dr["排序编号"].ToString());
				dr.BeginEdit();
				dr["排序编号"] = MoveTo;
				dr.EndEdit();
				// Moving up, for example D from 4 to 2 among parts A, B, C, D at 1..4: every other
				// row at position 2 or later gets 3, 4, ... in order. The result is A1, D2, B3,
				// C4.
				if(Rankfrom > MoveTo) 
				{
					DataRow[] drs = ds.Tables[0].Select("排序编号>=" + MoveTo + " and ID<>" + ID, "排序编号");
					int rank = MoveTo +1;
					foreach(DataRow drTmp in drs) 
					{
						drTmp.BeginEdit();
						drTmp["排序编号"] =rank;
						drTmp.EndEdit();
						rank ++;
					}
				}
				else
				{

					// Moving down, for example B from 2 to 4: every other row at position 4 or
					// earlier gets 3, 2, 1 in descending order. The result is A1, C2, D3, B4. When
					// MoveTo equals the current position, neither branch runs and only the 1..n
					// renumbering is saved.
					if(Rankfrom < MoveTo) 
					{
						DataRow[] drs = ds.Tables[0].Select("排序编号<=" + MoveTo + " and ID<>" + ID, "排序编号 desc");
						int rank = MoveTo-1;
						foreach(DataRow drTmp in drs) 
						{
							drTmp.BeginEdit();
							drTmp["排序编号"] =rank;
							drTmp.EndEdit();
							rank --;
						}
					}

				}


				// Writes every changed row back inside the transaction. Commit follows only if all
				// updates succeed.
				adapter.Update(ds);				
				trans.Commit();
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				trans.Rollback();
				errMsg=ex.ToString();
				return false;
			}
			finally
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// 删除合同模板条款段
		/// </summary>
		/// <param name="partID"></param>
		/// <param name="templateID"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool DeleteTemplateItemPart(int partID,string templateID,out string errMsg)
		{
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@partID",partID);
			Bao.ParamList.Add("@templateID",templateID);
			// The part row is read with an ordinary call before the transaction begins. It is only
			// used to decide whether a variable definition must be removed as well.
			string sql = SqlUtil.GetSelSql("*", "格式化合同模板条款段表", "ID=@partID and 合同模板编号=@templateID");
			DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text,sql,Bao.ParamList);
			DbConnection conn = Bao.DaoService.GetTransDbConn();
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();
			try
			{
				// If the part does not exist for this template, nothing is deleted, the empty
				// transaction commits, and the method returns true.
				if(ds.Tables[0].Rows.Count>0)
				{
					//判断是否变量
					int varID = Convert.ToInt32(ds.Tables[0].Rows[0]["变量编号"]);
					// A 变量编号 above zero means the part is a variable, so its definition in
					// 格式化模板条款变量表 is deleted along with the part. A NULL there makes
					// Convert.ToInt32 throw, which rolls back and returns false. The number goes
					// into the list as @itemID next to @partID and @templateID.
					Bao.ParamList.Add("@itemID",varID);
					if(varID>0)
					{						
						DbCommand cmd=Bao.DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 变量编号=@itemID and 合同模板编号=@templateID", Bao.ParamList);
						cmd.Transaction = trans;
						cmd.ExecuteNonQuery();

						cmd=Bao.DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID", Bao.ParamList);
						cmd.Transaction = trans;
						cmd.ExecuteNonQuery();
					}
					else
					{
						DbCommand cmd=Bao.DaoService.GetDbCommand(conn,"delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID",Bao.ParamList);
						cmd.Transaction = trans;
						cmd.ExecuteNonQuery();
					}
				}
				trans.Commit();
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				trans.Rollback();
				errMsg=ex.ToString();
				return false;
			}
			finally
			{
				conn.Close();
			}


		}

		/// <summary>
		/// 获得模板条款列表
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetItemByTid(string tid,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				// Ordered by 序号, the position that SortItem maintains.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select 条款编号,条款名称,合同模板编号,条款类型,序号 from 格式化合同模板条款表 where 合同模板编号=@tid order by 序号",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取条款类型
		/// </summary>
		/// <param name="id"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetItemType(int id,string templateID,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				Bao.ParamList.Add("@templateID",templateID);
				// Returns the whole clause row, matched by clause number and template together, so
				// the type is one column among several.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select * from 格式化合同模板条款表 where 条款编号=@id and 合同模板编号=@templateID",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 通过条款编号获取条款段信息
		/// </summary>
		/// <param name="id"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetPartTid(int id,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				// Filters on 条款编号 alone and orders by id, not by 排序编号 as SlectTemplateItem does.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select * from 格式化合同模板条款段表 where 条款编号=@id order by id",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 通过模板编号获取条款段信息
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetItemPartTid(string tid,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				// All parts of every clause in the template, in no requested order.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select * from 格式化合同模板条款段表 where 合同模板编号=@tid",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 通过Id获取条款段信息
		/// </summary>
		/// <param name="id">id</param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetPartID(int id,string templateID,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@id",id);
				Bao.ParamList.Add("@templateID",templateID);
				// Matches the part's ID and its template together, so an ID from another template
				// yields no rows.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"select * from 格式化合同模板条款段表 where ID=@id and 合同模板编号=@templateID",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取条款段内容类型
		/// </summary>
		/// <param name="itemID"></param>
		/// <param name="itemType"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetItemPart(int itemID,string itemType,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@itemID",itemID);
				Bao.ParamList.Add("@itemType",itemType);
				// Returns the parts of the given clause number whose 条款类型 equals itemType.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"SELECT ID,合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号 FROM 格式化合同模板条款段表 where 条款编号=@itemID and 条款类型=@itemType",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获得模板条款序号最大值
		/// </summary>
		/// <param name="templateID"></param>
		/// <param name="maxSn"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool GetMaxItemNumber(string templateID,out int maxSn,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@templateID",templateID);

				// max() over no rows returns DBNull, which is reported as 0. A template without
				// clauses therefore gives maxSn 0, and the next position a caller would use is 1.
				string sql = SqlUtil.GetSelSql("max(序号)", "格式化合同模板条款表", "合同模板编号=@templateID");
				object tmpObj = Bao.DaoService.ExecuteScalar(CommandType.Text,sql,Bao.ParamList);
				if (tmpObj == System.DBNull.Value)
				{
					maxSn = 0 ;
				}
				else
				{
					maxSn = Convert.ToInt32(Bao.DaoService.ExecuteScalar(CommandType.Text,sql,Bao.ParamList));
				}
				errMsg = "" ;
				return true ;
			}
			catch(Exception ex)
			{
				maxSn=0;
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 添加条款变量
		/// </summary>
		/// <param name="VarName">变量名称</param>
		/// <param name="ItemID">条款编号</param>
		/// <param name="TemplateID">模板编号</param>
		/// <param name="VarType">变量类型</param>
		/// <param name="VarLength">长度</param>
		/// <param name="InputAlert">输入提示</param>
		/// <param name="VarProperty">变量性质</param>
		/// <param name="Select">备选项</param>
		/// <param name="DefaultValue">默认值</param>
		/// <param name="Description">说明</param>
		/// <param name="StrSelectOptions">下拉框选项</param>
		/// <param name="TableName">引用表格</param>
		/// <param name="ColumnName">引用列</param>
		/// <param name="errMsg">错误消息</param>
		/// <param name="dataXml">新增的变量编号</param>
		/// <returns></returns>
		public bool AddTemplateItemVar(string VarName,int ItemID,string TemplateID,string VarType,int VarLength,string InputAlert,string VarProperty,string Select,string DefaultValue,string Description,string StrSelectOptions,string TableName,string ColumnName,out string errMsg,out int dataXml)
		{
			try
			{								
				// The variable number is computed first, since GetMaxVarID clears the shared
				// ParamList. Numbers count up across the whole template, not per clause.
				int varID=GetMaxVarID(TemplateID);
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@VarName",VarName);
				Bao.ParamList.Add("@ItemID",ItemID);
				Bao.ParamList.Add("@TemplateID",TemplateID);
				Bao.ParamList.Add("@VarType",VarType);
				Bao.ParamList.Add("@VarLength",VarLength);
				Bao.ParamList.Add("@InputAlert",InputAlert);
				Bao.ParamList.Add("@VarProperty",VarProperty);
				Bao.ParamList.Add("@Select",Select);
				Bao.ParamList.Add("@DefaultValue",DefaultValue);
				Bao.ParamList.Add("@Description",Description);
				Bao.ParamList.Add("@StrSelectOptions",StrSelectOptions);
				Bao.ParamList.Add("@TableName",TableName);
				Bao.ParamList.Add("@ColumnName",ColumnName);
				Bao.ParamList.Add("@varID",varID);
				// The insert goes through ExecuteScalar and its return value is not read. Success
				// here means only that no exception was thrown.
				Bao.DaoService.ExecuteScalar(
					CommandType.Text,
					"insert into 格式化模板条款变量表(变量编号,变量名称,条款编号,合同模板编号,变量类型,长度,输入提示,变量性质,备选项,默认值,说明,下拉框选项,引用表格名称,引用表格列名称) values(@varID,@VarName,@ItemID,@TemplateID,@VarType,@VarLength,@InputAlert,@VarProperty,@Select,@DefaultValue,@Description,@StrSelectOptions,@TableName,@ColumnName)",
					Bao.ParamList);
				// This out value is an int and carries the new variable number.
				// AddTemplateItemPart takes that number as VarCode, and DeleteTemplateItemPart
				// later follows it to remove the definition.
				dataXml=varID;
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				dataXml=0;
				return false;
			}
		}

		/// <summary>
		/// 获取最新的变量编号
		/// </summary>
		/// <returns></returns>
		private int GetMaxVarID(string TId)
		{
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@TemplateID",TId);
			DataSet ds = Bao.DaoService.GetDBDataSet(
				CommandType.Text,
				"SELECT max(变量编号) FROM 格式化模板条款变量表 where 合同模板编号=@TemplateID",
				Bao.ParamList);
			// Same rule as getNewItemID: 1 when the template has no variables, otherwise the
			// highest number plus one. Variables 1, 3 and 4 give 5.
			object obj = ds.Tables[0].Rows[0][0];
			if(obj==System.DBNull.Value)
				return 1;
			else
				return Convert.ToInt32(obj)+1;
		}

		/// <summary>
		/// 获取模板变量信息
		/// </summary>
		/// <param name="varID"></param>
		/// <param name="templateID"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool GetTemplateItemVarID(int varID,string templateID,out string errMsg,out string dataXml)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@varID",varID);
				Bao.ParamList.Add("@templateID",templateID);
				// Selects the full variable definition, including 备选项 and 下拉框选项, for one variable
				// number within one template.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					"SELECT 变量编号,变量名称,条款编号,合同模板编号,变量类型,长度,输入提示,变量性质,备选项,默认值,说明,下拉框选项,引用表格名称,引用表格列名称 FROM 格式化模板条款变量表 where 变量编号=@varID and 合同模板编号=@templateID",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 更新变量
		/// </summary>
		/// <param name="varID"></param>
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
		public bool UpdateTemplateItemVar(int varID,string VarName,int ItemID,string TemplateID,string VarType,int VarLength,string InputAlert,string VarProperty,string Select,string DefaultValue,string Description,string StrSelectOptions,string TableName,string ColumnName,out string errMsg)
		{			
			// There is no try block here, unlike the other methods. A database error propagates to
			// the caller as an exception, and a normal return is always true with an empty errMsg.
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@varID",varID);
			Bao.ParamList.Add("@VarName",VarName);
			Bao.ParamList.Add("@ItemID",ItemID);
			Bao.ParamList.Add("@TemplateID",TemplateID);
			Bao.ParamList.Add("@VarType",VarType);
			Bao.ParamList.Add("@VarLength",VarLength);
			Bao.ParamList.Add("@InputAlert",InputAlert);
			Bao.ParamList.Add("@VarProperty",VarProperty);
			Bao.ParamList.Add("@Select",Select);
			Bao.ParamList.Add("@DefaultValue",DefaultValue);
			Bao.ParamList.Add("@Description",Description);
			Bao.ParamList.Add("@StrSelectOptions",StrSelectOptions);
			Bao.ParamList.Add("@TableName",TableName);
			Bao.ParamList.Add("@ColumnName",ColumnName);
			// The variable number and template identify the row. ItemID is written as a column, so
			// this update can move a variable to another clause.
			Bao.DaoService.ExecuteNonQuery(CommandType.Text,"update 格式化模板条款变量表 set 变量名称=@VarName,条款编号=@ItemID,变量类型=@VarType,长度=@VarLength,输入提示=@InputAlert,变量性质=@VarProperty,备选项=@Select,默认值=@DefaultValue,说明=@Description,下拉框选项=@StrSelectOptions,引用表格名称=@TableName,引用表格列名称=@ColumnName where 变量编号=@varID and 合同模板编号=@TemplateID",Bao.ParamList);
			errMsg="";
			return true;
		}
        /// <summary>
        /// 获取模板变量列表
        /// </summary>
        /// <param name="itemID">条款编号</param>
        /// <param name="tid">模板编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">列表集</param>
        /// <returns>执行结果</returns>
        public bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
        {
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemID", itemID);
                Bao.ParamList.Add("@teid", tid);
                // Includes 表格列标题, which GetTemplateItemVarID does not select, and leaves out 备选项
                // and 下拉框选项.
                DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, "SELECT 变量编号,变量名称,变量类型,长度,输入提示,变量性质,默认值,说明,表格列标题,引用表格名称,引用表格列名称 FROM [格式化模板条款变量表] where [条款编号]=@itemID and [合同模板编号]=@teid", Bao.ParamList);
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
		/// 增加自定义表格条款内容
		/// </summary>
		/// <param name="termID">条款编号</param>
		/// <param name="termDetail">表格明细</param>
		/// <param name="contractTempletID">模板编号</param>
		/// <param name="errMsg">消息</param>
		/// <returns></returns>
		public bool AddFreeTableTermDetail(int termID,string termDetail,int Order,string contractTempletID,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@termID",termID);
				Bao.ParamList.Add("@termDetail",termDetail);
				Bao.ParamList.Add("@Order",Order);
				Bao.ParamList.Add("@contractTempletID",contractTempletID);
				// Each call stores one row of a custom table clause with the caller's 序号; no 编号 is
				// supplied here. The update and delete methods below address rows by that 编号.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"insert into 自定义表格条款表(条款编号,条款描述,序号,合同模板编号) values(@termID,@termDetail,@Order,@contractTempletID)",
				Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 更新表格内容
		/// </summary>
		/// <param name="varID">编号</param>
		/// <param name="termDetail">表格明细</param>
		/// <param name="errMsg">消息</param>
		/// <returns></returns>
		public bool UpdateFreeTableTermDetai(int varID,string termDetail,int Order,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@varID",varID);
				Bao.ParamList.Add("@termDetail",termDetail);
				Bao.ParamList.Add("@Order",Order);
				// Matched by 编号 alone, the value GetFreeTableTermDetail returns for each row;
				// clause and template are not checked.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"update 自定义表格条款表 set 条款描述=@termDetail,序号=@Order where 编号=@varID ",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 删除自定义表格条款内容
		/// </summary>
		/// <param name="varID">编号</param>
		/// <param name="errMsg">消息</param>
		/// <returns></returns>
		public bool DeleteFreeTableTermDetai(int varID,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@varID",varID);				
				// Removes one row by 编号; the other rows keep their 序号 values, so a gap may remain.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
					"delete from 自定义表格条款表 where 编号=@varID",
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				return false;
			}
		}

		/// <summary>
		/// 获取自定义表格条款信息
		/// </summary>
		/// <param name="termID">条款编号</param>
		/// <param name="contractTempletID">模板编号</param>
		/// <param name="errMsg">消息</param>
		/// <param name="dataXml">数据信息</param>
		/// <returns></returns>
		public bool GetFreeTableTermDetail(int termID,string contractTempletID,out string errMsg, out string dataXml)
		{			
			try
			{				
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@termID",termID);
				Bao.ParamList.Add("@contractTempletID",contractTempletID);
				// Rows come back ordered by 序号, so the caller sees them in the order the add and
				// update calls assigned.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"SELECT 编号,条款描述,序号 FROM [自定义表格条款表] where [条款编号]=@termID and [合同模板编号]=@contractTempletID order by 序号 ",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 获取最大变量编号
		/// </summary>
		/// <param name="itemID">条款编号</param>
		/// <param name="tid">模板编号</param>
		/// <param name="varID">变量编号</param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool GetMaxVarID(int itemID,string tid,out int varID,out string errMsg)
		{
			try
			{				
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@itemID",itemID);
				Bao.ParamList.Add("@tid",tid);
				// The SQL adds 1 itself, so the result is the next free number, matching what the
				// private GetMaxVarID would assign. With variables 1 and 2 it gives 3; with none,
				// max()+1 is NULL and maps to 1. itemID is bound, but the filter is on the
				// template only.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"SELECT max(变量编号)+1 FROM [格式化模板条款变量表] where [合同模板编号]=@tid",
					Bao.ParamList);
				object obj = ds.Tables[0].Rows[0][0];
				varID = obj == System.DBNull.Value ? 1 : Convert.ToInt32(obj);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				varID=0;
				return false;
			}
		}

		/// <summary>
		/// 获取模板变量信息
		/// </summary>
		/// <param name="tid">模板编号</param>
		/// <param name="dataXml"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool GetVarByTid(string tid,out string dataXml,out string errMsg)
		{			
			try
			{		
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				// The outputs come in the order dataXml then errMsg, the reverse of most readers
				// in this class. UpdateContractDaft uses this method to capture all of a
				// template's variables.
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text, 
					"SELECT * FROM 格式化模板条款变量表 where 合同模板编号=@tid",
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				dataXml="";
				return false;
			}
		}

		/// <summary>
		/// 更新草稿变量值列表
		/// </summary>
		/// <param name="draftID"></param>
		/// <param name="varListValue"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool UpdateDraftVarListValue(string draftID,string varListValue,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@draftID",draftID);
				Bao.ParamList.Add("@varListValue",varListValue);
				// Stores the entered values as one string in 草案变量值列表; the variable list itself is
				// left as it is.
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text, 
					"update 合同草案表 set 草案变量值列表=@varListValue where 合同草案编号=@draftID", 
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				errMsg=ex.ToString();
				return false;
			}
		}

        /// <summary>
        /// 插入合同模板选用样式信息
        /// </summary>
        /// <param name="tid">草案模板编号</param>
        /// <param name="styleId">样式编号</param>
        /// <param name="itemID">条款编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool InsertDraftStyle(string tid, string styleId, int itemID, out string errMsg)
        {
            try
            {
                Bao.ParamList.Clear();
                // Each selection row gets a new GUID string as 编号, so repeated calls for the same
                // template and clause add rows rather than replace them.
                // UpdateContractSelectionStyle deletes first when replacement is wanted. Columns
                // and values pair by position.
                Bao.ParamList.Add("@id", Guid.NewGuid().ToString());
                Bao.ParamList.Add("@tid", tid);
                Bao.ParamList.Add("@styleId", styleId);
                Bao.ParamList.Add("@itemID", itemID);
                string sql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,StyleID", "@id,@tid,@itemID,@styleId");

                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);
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
		/// 获取合同草案信息
		/// </summary>
		/// <param name="draftID"></param>
		/// <param name="dataXml"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool GetHTDraftView(string draftID,out string dataXml,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@draftID",draftID);
				// Reads 合同草案视图 filtered by the draft number.
				string sql = SqlUtil.GetSelSql("*", "合同草案视图", "合同草案编号=@draftID");
				DataSet ds = Bao.DaoService.GetDBDataSet(
					CommandType.Text,
					sql,
					Bao.ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{				
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
		}

        /// <summary>
        /// 更新合同草案信息
        /// </summary>
        /// <param name="draftcontractId">合同草案编号</param>
        /// <param name="imageValue">WORD草案内容</param>
        /// <returns>执行结果</returns>
        public Boolean updateDraftContractById(string draftcontractId, byte[] imageValue)
        {
            Boolean isSuccess = false;

            try
            {
                this.Bao.ParamList.Clear();
                this.Bao.ParamList.Add("@draftcontractId", draftcontractId);
                // The byte array is written as-is into WORD草案 of the matching draft row.
                this.Bao.ParamList.Add("@imageValue", imageValue);
               
                string sql = SqlUtil.GetUpdatesql("合同草案表", "WORD草案=@imageValue", "合同草案编号=@draftcontractId");
                int retCode = this.Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, this.Bao.ParamList);
                isSuccess = true;
            }
            catch (Exception)
            {
            }

            // Any exception is swallowed and reported only as false, with no message for the
            // caller. The row count in retCode is not consulted, so a draft id that matches no row
            // still returns true.
            return isSuccess;
        }
		/// <summary>
		/// 取得模板条款
		/// </summary>
		/// <param name="templateID"></param>
		/// <returns></returns>
		public DataSet GetContraftDraftItem(string templateID)
		{
			Bao.ParamList.Clear();
			Bao.ParamList.Add("@templateID",templateID);

			// Returns the DataSet directly with no try block, so errors propagate. Rows come from
			// 格式化合同条款视图, ordered by 序号.
			string sql = SqlUtil.GetSelSql("*", "格式化合同条款视图", "合同模板编号=@templateID","序号");
			DataSet ds = Bao.DaoService.GetDBDataSet(
				CommandType.Text,
				sql,
				Bao.ParamList);
			return ds;
		}

        /// <summary>
        /// 更新合同选用样式
        /// </summary>
        /// <param name="styleId">样式编号</param>
        /// <param name="contractModuleCode">合同模板编号</param>
        /// <param name="itemId">条款编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool UpdateContractSelectionStyle(string styleId, string contractModuleCode, int itemId, out string errMsg)
        {
            try
            {
                // Replaces the chosen style for one clause: existing selection rows for this
                // template and clause are deleted, then one new row with a fresh GUID is inserted.
                Bao.ParamList.Clear();

                //删除合同选用样式
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                string sql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);

                //确认插入
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@styleId", styleId); ;
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                // An itemId of -1 stores a NULL 条款编号. GetGlobalModuleItemStyle and
                // CreateGlobalModuleItemStyle read that form as a template-wide style.
                if (itemId == -1)
                {
                    Bao.ParamList.Add("@ItemId", System.DBNull.Value);
                }
                else
                {
                    Bao.ParamList.Add("@ItemId", itemId);
                }
                Bao.ParamList.Add("@Code", Guid.NewGuid().ToString());

                sql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,styleID", "@Code,@HTMBMH,@ItemId,@styleID");
                
                Bao.DaoService.ExecuteNonQuery(CommandType.Text,sql, Bao.ParamList);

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
        /// 获取合同草案选用样式
        /// </summary>
        /// <param name="contractModuleCode">合同模板编号</param>
        /// <param name="itemId">条款编号</param>
        /// <param name="dataXml">选用样式xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetContractSelectionStyle(string contractModuleCode, int itemId, out string dataXml, out string errMsg)
        {
            dataXml = "";

            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                errMsg = "";

                // Returns every selection row for the template and clause, so a clause given
                // styles through InsertDraftStyle may yield several rows.
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);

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
        /// 删除合同选用样式
        /// </summary>
        /// <param name="contractModuleCode">合同模板编号</param>
        /// <param name="itemId">条款编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool DelContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                string sql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "合同模板编号=@HTMBMH and 条款编号=@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // errMsg here carries only ex.Message, without the stack trace that the
                // ToString-based methods include.
                errMsg = ex.Message.ToString();
                return false;
            }
        }

        /// <summary>
        /// 增加合同选用样式
        /// </summary>
        /// <param name="contractModuleCode">合同模板编号</param>
        /// <param name="itemId">条款编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool AddContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {

            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@HTMBMH", contractModuleCode);
                Bao.ParamList.Add("@ItemId", itemId);
                // Inserts only template and clause; no 编号 or StyleID is supplied by this
                // statement.
                string sql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "合同模板编号,条款编号", "@HTMBMH,@ItemId");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);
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
        /// 新增合同样式模板
        /// </summary>
        /// <param name="modifyxml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool AddContractDraftStyleModel(string modifyxml, out string errMsg)
        {
            try
            {

                System.Xml.XmlDataDocument xmlDoc = new XmlDataDocument();
                // The resolver is cleared so that LoadXml does not fetch external DTDs or entities
                // referenced by the incoming XML.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(modifyxml);
                // Each value is the inner XML of the first element with that tag anywhere in the
                // document. A missing tag makes the indexer return null and the property access
                // throw, so the method returns false with that message. fontSize and textAlign
                // must parse as integers, and fontUnderLine and fontBold as true or false in any
                // letter case.
                string itemDuty = xmlDoc.GetElementsByTagName("itemDuty")[0].InnerXml;
                string fontName = xmlDoc.GetElementsByTagName("fontName")[0].InnerXml;
                int fontSize = int.Parse(xmlDoc.GetElementsByTagName("fontSize")[0].InnerXml);
                bool fontUnderLine = bool.Parse(xmlDoc.GetElementsByTagName("fontUnderLine")[0].InnerXml);
                bool fontBold = bool.Parse(xmlDoc.GetElementsByTagName("fontBold")[0].InnerXml);
                int textAlign = int.Parse(xmlDoc.GetElementsByTagName("textAlign")[0].InnerXml);
                string fontColor = xmlDoc.GetElementsByTagName("fontColor")[0].InnerXml;

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemDuty", itemDuty);
                // A new GUID string becomes the StyleID. CreateDate takes the local clock of the
                // machine running this code at the time of the call.
                Bao.ParamList.Add("@StyleID", Guid.NewGuid().ToString());
                Bao.ParamList.Add("@fontName", fontName);
                Bao.ParamList.Add("@fontSize", fontSize);
                Bao.ParamList.Add("@fontUnderLine", fontUnderLine);
                Bao.ParamList.Add("@fontBold", fontBold);
                Bao.ParamList.Add("@TextAlign", textAlign);
                Bao.ParamList.Add("@fontColor", fontColor);
                Bao.ParamList.Add("@CreateDate", DateTime.Now);

                string sql = SqlUtil.GetInsertsql("格式化合同草案样式模板表", "StyleID,itemDuty,fontName,fontSize,fontUnderLine,fontBold,TextAlign,fontColor,CreateDate", "@StyleID,@itemDuty,@fontName,@fontSize,@fontUnderLine,@fontBold,@TextAlign,@fontColor,@CreateDate");

                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);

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
        /// 修改合同草案样式模板
        /// </summary>
        /// <param name="StyleID"></param>
        /// <param name="modifydataxml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateContractDraftStyleModel(string StyleID, string modifydataxml, out string errMsg)
        {
            try
            {
                System.Xml.XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.XmlResolver = null;
                // Parses the same seven elements in the same way as AddContractDraftStyleModel.
                // StyleID and CreateDate are not changed by the update.
                xmlDoc.LoadXml(modifydataxml);
                string itemDuty = xmlDoc.GetElementsByTagName("itemDuty")[0].InnerXml;
                string fontName = xmlDoc.GetElementsByTagName("fontName")[0].InnerXml;
                int fontSize = int.Parse(xmlDoc.GetElementsByTagName("fontSize")[0].InnerXml);
                bool fontUnderLine = bool.Parse(xmlDoc.GetElementsByTagName("fontUnderLine")[0].InnerXml);
                bool fontBold = bool.Parse(xmlDoc.GetElementsByTagName("fontBold")[0].InnerXml);
                int textAlign = int.Parse(xmlDoc.GetElementsByTagName("textAlign")[0].InnerXml);
                string fontColor = xmlDoc.GetElementsByTagName("fontColor")[0].InnerXml;


                Bao.ParamList.Clear();
                Bao.ParamList.Add("@itemDuty", itemDuty);
                Bao.ParamList.Add("@fontName", fontName);
                Bao.ParamList.Add("@fontSize", fontSize);
                Bao.ParamList.Add("@fontUnderLine", fontUnderLine);
                Bao.ParamList.Add("@fontBold", fontBold);
                Bao.ParamList.Add("@TextAlign", textAlign);
                Bao.ParamList.Add("@fontColor", fontColor);
                Bao.ParamList.Add("@StyleID", StyleID);

                string sql = SqlUtil.GetUpdatesql("格式化合同草案样式模板表", "itemDuty=@itemDuty,fontName=@fontName,fontSize=@fontSize,fontUnderLine=@fontUnderLine,fontBold=@fontBold,TextAlign=@TextAlign,fontColor=@fontColor", "StyleID=@StyleID");

                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);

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

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleId);
                // A style that any selection row still references cannot be deleted. The check
                // throws, and the catch turns that into false with the message.
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "StyleID=@StyleID");
                DataSet ds = Bao.DaoService.GetDBDataSet(sql, Bao.ParamList);
                if (DataSetUtil.IsEmptyRows(ds) == false)
                {
                    throw new Exception("该模板已经选用无法删除！");
                }

                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleId);

                // Reached only when no selection uses the style; then the style template row
                // itself is removed.
                sql = SqlUtil.GetDelsql("格式化合同草案样式模板表", "StyleID=@StyleID");

                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);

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
        /// 根据样式职责读取合同样式模板
        /// </summary>
        /// <param name="styleId">样式职责</param>
        /// <param name="dataXml">样式模板xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetContractDraftStyleModelByItemDuty(string styleId, out string dataXml, out string errMsg)
        {
            dataXml = "";

            try
            {
                Bao.ParamList.Clear();
                // The argument named styleId is matched against itemDuty, not against StyleID, so
                // callers pass a duty value here.
                Bao.ParamList.Add("@itemDuty", styleId);
                errMsg = "";
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "itemDuty=@itemDuty");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList));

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
        /// 根据样式编号读取合同样式模板
        /// </summary>
        /// <param name="styleId">样式编号</param>
        /// <param name="dataXml">样式模板xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetContractDraftStyleModelByStyleID(string styleId, out string dataXml, out string errMsg)
        {
            dataXml = "";

            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@styleID", styleId);
                errMsg = "";
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@styleID");
                // Matched on StyleID, the GUID assigned by AddContractDraftStyleModel.
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList));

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
        /// 读取合同样式模板
        /// </summary>
        /// <param name="dataXml">样式模板xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetAllContractDraftStyleModel(out string dataXml, out string errMsg)
        {
            dataXml = "";

            try
            {
                // Cleared even though the query takes no parameters, so leftovers from an earlier
                // call are not sent along with it.
                Bao.ParamList.Clear();
              
                errMsg = "";
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList));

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
        /// 取得合同模板条款的选用样式视图
        /// </summary>
        /// <param name="templateID">合同模板编号</param>
        /// <param name="dataXml">选用样式xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetContraftDraftStyle(string templateID, out string dataXml, out string errMsg)
        {
            FormatterDraftDA formatterDraft = new FormatterDraftDA();
            try
            {
                errMsg = "";
                // Delegates to a separate FormatterDraftDA object; this instance's Bao and its
                // parameter list are not involved.
                dataXml = DSXmlConvertor.GetXmlFromDS(formatterDraft.GetModelStyleDs(templateID));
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
        /// 取得模板条款的公共样式
        /// </summary>
        /// <param name="templateID">合同模板编号</param>
        /// <param name="dataXml">公共样式xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool GetGlobalModuleItemStyle(string templateID, out string dataXml, out string errMsg)
        {
            dataXml = "";

            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@ModuleId", templateID);

                // A NULL 条款编号 marks a style chosen for the whole template rather than for one
                // clause.
                string sql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式视图", "合同模板编号=@ModuleId and 条款编号 is null ");
                dataXml = DSXmlConvertor.GetXmlFromDS(Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList));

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
        /// 建立合同模板条款的全局样式
        /// </summary>
        /// <param name="templateID">合同模板编号</param>
        /// <param name="styleID">合同样式编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool CreateGlobalModuleItemStyle(string templateID, string styleID, out string errMsg)
        {            
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@StyleID", styleID);               

                string sql = SqlUtil.GetSelSql("*", "格式化合同草案样式模板表", "StyleID=@StyleID");
                DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text,sql, Bao.ParamList);

                // The style's duty is read first. If the StyleID does not exist, Rows[0] throws
                // and the method returns false with the exception message.
                string itemDuty = ds.Tables[0].Rows[0]["itemDuty"].ToString();               
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@ModuleCode", templateID);
                Bao.ParamList.Add("@itemDuty", itemDuty);

               

                // Only one template-wide style per duty is allowed. If the view already holds a
                // template-wide selection whose 样式职责 equals this duty, the method fails with the
                // duplicate-duty message.
                sql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式视图", "合同模板编号=@ModuleCode AND 样式职责=@itemDuty  and 条款编号 is null");
                ds = Bao.DaoService.GetDBDataSet(CommandType.Text,sql, Bao.ParamList);

                if (ds.Tables[0].Rows.Count == 0)
                {
                    //判断是否已经增加了同一样式

                    Bao.ParamList.Clear();
                    Bao.ParamList.Add("@ModuelId", templateID);
                    Bao.ParamList.Add("@StyleID", styleID);
                    // Next, the same StyleID may not already be chosen template-wide; this second
                    // check reads the table rather than the view.
                    sql = SqlUtil.GetSelSql("*", "格式化合同草案选用样式表", "合同模板编号=@ModuelId and 条款编号 is null and StyleID=@StyleID");
                    ds = Bao.DaoService.GetDBDataSet(CommandType.Text, sql, Bao.ParamList);
                    if (DataSetUtil.IsEmptyRows(ds) == true)
                    {
                        //确认插入
                        Bao.ParamList.Clear();
                        Bao.ParamList.Add("@Code", Guid.NewGuid().ToString());
                        Bao.ParamList.Add("@ModuleId", templateID);
                        Bao.ParamList.Add("@ItemId", System.DBNull.Value);
                        Bao.ParamList.Add("@StyleID", styleID);                        
                        // The new selection row gets a GUID 编号 and a NULL 条款编号, which makes it
                        // template-wide.
                        sql = SqlUtil.GetInsertsql("格式化合同草案选用样式表", "编号,合同模板编号,条款编号,StyleID", "@Code,@ModuleId,@ItemId,@StyleID");                        
                        Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);                        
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
                // errMsg takes only ex.Message, so the two duplicate messages above reach the
                // caller word for word.
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除模板条款的公共样式
        /// </summary>
        /// <param name="code">选用样式编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool DelGlobalModuleItemStyle(string code, out string errMsg)
        {
            try
            {
                Bao.ParamList.Clear();
                Bao.ParamList.Add("@Code", code); 
                // Deletes by the selection row's 编号, the GUID assigned on insert. Any single
                // selection row can be removed this way, not only template-wide ones.
                string sql = SqlUtil.GetDelsql("格式化合同草案选用样式表", "编号=@Code");
                Bao.DaoService.ExecuteNonQuery(CommandType.Text, sql, Bao.ParamList);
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
        /// 获取合同草案信息
        /// </summary>
        /// <param name="did"></param>
        /// <returns></returns>
        public DataSet GetHTDraft(string did)
        {
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@did", did);
            // Reads 合同草案视图 and returns the DataSet itself; exceptions propagate because there is
            // no try block.
            DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, "select * from 合同草案视图 where 合同草案编号=@did", Bao.ParamList);

            return ds;
        }

        /// <summary>
        /// 取得合同草案商品
        /// </summary>
        /// <param name="draftId">合同草案编号</param>
        /// <param name="fieldNameList">字段名称列表</param>
        /// <returns></returns>
        public DataSet RetrieveContractDraftGoods(string draftId,string fieldNameList)
        {
            Bao.ParamList.Clear();
            Bao.ParamList.Add("@did", draftId);
            // A column list cannot be passed as a parameter, so each requested name is bracketed
            // by QuoteFieldNameList before it is joined into the SQL. The draft id stays a
            // parameter.
            DataSet ds = Bao.DaoService.GetDBDataSet(CommandType.Text, "select " + QuoteFieldNameList(fieldNameList) + " from 合同草案商品细节视图 where 合同草案编号=@did", Bao.ParamList);

            return ds;
        }

        /// <summary>
        /// 将字段名称列表中的每个字段名称作为标识符引用
        /// </summary>
        /// <param name="fieldNameList">字段名称列表</param>
        /// <returns></returns>
        private static string QuoteFieldNameList(string fieldNameList)
        {
            // A null list is handed back as null.
            if (fieldNameList == null)
            {
                return null;
            }
            // Splits on commas and trims each name. '*' is kept bare. A name already wrapped in
            // brackets has its outer pair removed and ']]' turned back into ']'. Then every ']' is
            // doubled and the name is wrapped again. For example 'a, [b]]c], *' becomes
            // '[a],[b]]c],*'.
            string[] names = fieldNameList.Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i].Trim();
                if (name == "*")
                {
                    names[i] = name;
                    continue;
                }
                if (name.Length >= 2 && name.StartsWith("[") && name.EndsWith("]"))
                {
                    name = name.Substring(1, name.Length - 2).Replace("]]", "]");
                }
                // A dotted name such as 'x.y' ends up as the single identifier '[x.y]', and an
                // empty entry becomes '[]'.
                names[i] = "[" + name.Replace("]", "]]") + "]";
            }
            return string.Join(",", names);
        }

		/// <summary>
		/// 条款排序
		/// </summary>
		/// <param name="ItemID"></param>
		/// <param name="TemplateID"></param>
		/// <param name="MoveTo"></param>
		/// <param name="errMsg"></param>
		/// <param name="dataXml"></param>
		/// <returns></returns>
		public bool SortItem(int ItemID, string TemplateID, int MoveTo,out string errMsg,out string dataXml)
		{


			// Same renumber-then-shift scheme as SortTemplateItemPart, applied to the template's
			// clauses by 序号. With clauses at 1..4 and clause 9 at position 4 moved to 1, clause 9
			// takes 1 and the others shift to 2, 3 and 4.
			DbConnection conn = Bao.DaoService.GetTransDbConn();
			conn.Open();
			DbTransaction trans = conn.BeginTransaction();
			try
			{
				DataSet ds = new DataSet() ;
				DbDataAdapter adapter = Bao.DaoService.GetDBDataAdapter();
				// All clauses of the template are loaded, not only the one being moved, because
				// every clause's position can change.
				string strSql = SqlUtil.GetSelSql(
					"合同模板编号,条款编号,条款名称,条款类型,序号", 
					"格式化合同模板条款表", 
					"合同模板编号=@TemplateID","序号");
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@TemplateID", TemplateID);
				Bao.ParamList.Add("@ItemID", ItemID);
				DbCommand selCmd = Bao.DaoService.GetDbCommand(conn,strSql,Bao.ParamList);
				selCmd.Transaction = trans;
				adapter.SelectCommand = selCmd;
				DbCommandBuilder builder = Bao.DaoService.GetDBCommandBuilder(adapter);
				adapter.Fill(ds);
				for (int i = 1;i<=ds.Tables[0].Rows.Count ;i++)
				{
					ds.Tables[0].Rows[i-1].BeginEdit() ;
					ds.Tables[0].Rows[i-1]["序号"] = i ;
					ds.Tables[0].Rows[i-1].EndEdit() ;
				}

				// Rows are found by 条款编号. An unknown ItemID leaves Select empty, [0] throws, and
				// the transaction rolls back.
				DataRow dr = ds.Tables[0].Select("条款编号=" + ItemID)[0];

				int Rankfrom = int.Parse(dr["序号"].ToString());
				dr.BeginEdit();
				dr["序号"] = MoveTo;
				dr.EndEdit();
				if(Rankfrom > MoveTo) 
				{
					DataRow[] drs = ds.Tables[0].Select("序号>=" + MoveTo + " and 条款编号<>" + ItemID, "序号");
					int rank = MoveTo +1;
					foreach(DataRow drTmp in drs) 
					{
						drTmp.BeginEdit();
						drTmp["序号"] =rank;
						drTmp.EndEdit();
						rank ++;
					}
				}
				else
				{
					
					if(Rankfrom < MoveTo) 
					{
						DataRow[] drs = ds.Tables[0].Select("序号<=" + MoveTo + " and 条款编号<>" + ItemID, "序号 desc");
						int rank = MoveTo-1;
						foreach(DataRow drTmp in drs) 
						{
							drTmp.BeginEdit();
							drTmp["序号"] =rank;
							drTmp.EndEdit();
							rank --;
						}
					}

				}


				adapter.Update(ds);
				// The HTML list is built from the updated in-memory rows sorted by 序号, before the
				// commit. If Commit then fails, the catch clears dataXml.
				dataXml = GetItemList(ds.Tables[0].Select("1=1", "序号"));
				trans.Commit();
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				trans.Rollback();
				dataXml="";
				errMsg=ex.ToString();
				return false;
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// 修改OrderID
		/// </summary>
		/// <param name="moduleId"></param>
		/// <param name="itemId"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		private bool ModifyOrderId(string moduleId,int itemId,int orderId,out string errMsg)
		{
			bool flag=false;
			errMsg="";
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@moduleID",moduleId);
				Bao.ParamList.Add("@itemId",itemId);
				Bao.ParamList.Add("@orderId",orderId);
				string strSql=SqlUtil.GetUpdatesql(
					"格式化合同模板条款表",
					"序号=@orderId",
					"合同模板编号=@moduleID and 条款编号=@itemId");
				// The affected row count decides the result: zero rows means no clause with that
				// number exists in the template, and errMsg says so.
				if( Bao.DaoService.ExecuteNonQuery(CommandType.Text,strSql,Bao.ParamList) > 0 )
				{
					flag=true;
				}
				else
				{
					errMsg="未发现可修改的条款!";
					flag=false;
				}
			}
			catch(Exception ex)
			{
				errMsg=ex.Message;
				flag=false;
			}
			return flag;
		}

		/// <summary>
		/// 获取条款列表
		/// </summary>
		/// <param name="drs"></param>
		/// <returns></returns>
		private string GetItemList(DataRow[] drs)
		{
			StringBuilder tempContainer=new StringBuilder();
			if(drs.Length>0)
			{
				for(int i=0;i<drs.Length;i++)
				{
					// Each row becomes one <li> whose link carries clause number, template and
					// type as attributes for the GetItemPart click handler. The visible text is
					// the position in parentheses followed by the name, escaped for XML: clause 5
					// named 'A&B' at position 2 shows '(2)A&amp;B'.
					tempContainer.Append(string.Format(
						"<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\"><a href=\"javascript:void(0)\" style=\"color:blue\" ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>",
						drs[i]["条款编号"].ToString(),
						System.Security.SecurityElement.Escape(drs[i]["条款名称"].ToString()),
						drs[i]["合同模板编号"].ToString(),
						drs[i]["序号"].ToString(),
						drs[i]["条款类型"].ToString()));
				}
			}
			// An empty array leaves the builder empty, so the result is an empty string rather
			// than null.
			return tempContainer.ToString();
		}

		/// <summary>
		/// 删除条款变量
		/// </summary>
		/// <param name="tid"></param>
		/// <param name="itemID"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool DelateItemVar(string tid,int itemID,out string errMsg)
		{
			try
			{
				Bao.ParamList.Clear();
				Bao.ParamList.Add("@tid",tid);
				Bao.ParamList.Add("@itemID",itemID);
                // itemID is compared with 变量编号, so callers pass a variable number here. Part rows
                // that point at the variable are not touched by this delete.
                string sql = SqlUtil.GetDelsql("格式化模板条款变量表", "合同模板编号=@tid and 变量编号=@itemID");
				Bao.DaoService.ExecuteNonQuery(
					CommandType.Text,
                    sql,
					Bao.ParamList);
				errMsg="";
				return true;
			}
			catch(Exception ex)
			{
				errMsg=ex.ToString();
				return false;
			}
		}
	}
}
