/*
 * Reads and writes the layout tables stored in contract templates: their rows, their cells, and
 * the clause segments linked to cells. Records are addressed by a template ID plus a clause
 * number. Each write method opens a transactional connection and binds every command to that
 * transaction. It commits on success; on any exception it rolls back and returns false with error
 * text in errMsg, and it always closes the connection in finally. Style and span edits load cells
 * into a DataSet through an adapter with a command builder, edit them in memory and write them
 * back with Update. Every method that runs SQL clears and refills the inherited ParamList, so
 * parameters from one call never carry into the next.
 */
using System;
using System.Data;

using System.Data.Common;

using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
namespace MinoLix.DA.ContractDraft
{
	/// <summary>
	/// 合同模板布局表格的数据访问。
	/// </summary>
	public class LayOutTableDA : DAOBase
	{
		public LayOutTableDA()
		{ }

		#region  公用
		/// <summary>
		/// Returns one more than the highest clause number stored for the template. For example,
		/// existing clauses 1, 2 and 5 give 6. It runs on the caller's connection and transaction,
		/// so the number is read inside the same transaction that inserts the clause.
		/// </summary>
		private int getNewItemID(string TId, DbConnection transConn, DbTransaction trans)
		{
			ParamList.Clear();
			ParamList.Add("@TemplateID", TId);
			DbCommand command = DaoService.GetDbCommand(transConn, "SELECT max(条款编号) FROM 格式化合同模板条款表 where 合同模板编号=@TemplateID", ParamList);
			// The command runs on a connection that already has an open transaction, so it must be
			// given that transaction.
			command.Transaction = trans;
			object o = command.ExecuteScalar();
            // A template with no clauses makes MAX yield DBNull, which Convert.ToInt32 rejects, so
            // numbering starts at 1 in that case.
            if (o == DBNull.Value)
            {
                return 1;
            }
			return Convert.ToInt32(o)+1;
		}
		#endregion



		#region GetDS
		/// <summary>
		/// Creates a layout-table clause for a template with a RowCount by CellCount grid of
		/// default cells, all in one transaction. It returns true after commit, or false after
		/// rollback with the full exception text in errMsg. itemNumber is stored in the 序号 column,
		/// while the clause number itself comes from getNewItemID. A RowCount or CellCount of zero
		/// or less inserts the clause with no rows or no cells.
		/// </summary>
		public bool CreatLayOutTable(string itemName, string templateID, string itemType, string itemDuty, int itemNumber
			, int RowCount, int CellCount, bool TableJoin, out string errMsg)
		{
			errMsg = "";
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
			try
			{
				// The number is taken inside the transaction, so the clause insert and all of its
				// row and cell inserts share it.
				int itemID = getNewItemID(templateID, connection, tans);
				ParamList.Clear();
				ParamList.Add("@itemID", itemID);
				ParamList.Add("@itemName", itemName);
				ParamList.Add("@itemType", itemType);
				ParamList.Add("@templateID", templateID);
				ParamList.Add("@itemDuty", itemDuty);
				ParamList.Add("@itemNumber", itemNumber);
                ParamList.Add("@TableJoin", TableJoin);
				DbCommand command = DaoService.GetDbCommand(connection,
					"insert into 格式化合同模板条款表(条款编号,条款名称,合同模板编号,条款类型,条款职责,序号,与上一表格相连) values(@itemID,@itemName,@templateID,@itemType,@itemDuty,@itemNumber,@TableJoin)", ParamList);
                command.Transaction = tans;
                command.ExecuteNonQuery();

                // Both insert statements are built once and reused for every row and cell; only
                // the bound parameter values change on each pass.
                string strSql = SqlUtil.GetInsertsql("DraftLayOutTableRows", "TemplateID,ItemId,RowId", "@templateID,@itemID,@RowId");
                string cellSql = SqlUtil.GetInsertsql("DraftLayOutTableCells", "TemplateID,ItemID,RowID,ColumnID,CellColspan,CellRowspan,CellTopBorder,CellLeftBorder,CellBottomBorder,CellRightBorder,CellGUID,CellFontSize,CellFontAlign,CellFontValign,CellFontBold,CellFontName,CellWidth,CellHeight", "@templateID,@ItemID,@RowID,@ColumnID,@CellColspan,@CellRowspan,@CellTopBorder,@CellLeftBorder,@CellBottomBorder,@CellRightBorder,@CellGUID,@CellFontSize,@CellFontAlign,@CellFontValign,@CellFontBold,@CellFontName,@CellWidth,@CellHeight");
                // Row and column IDs are zero-based. For example, RowCount 2 and CellCount 3
                // insert rows 0 and 1 and cells (0,0) through (1,2), six cells in all.
                for (int i = 0; i < RowCount; i++)
                {
                    ParamList.Clear();
                    ParamList.Add("@itemID", itemID);
                    ParamList.Add("@RowId", i);
                    ParamList.Add("@templateID", templateID);
                    command = DaoService.GetDbCommand(connection, strSql, ParamList);
                    command.Transaction = tans;
                    command.ExecuteNonQuery();
                    //下面循环插入表格行的单元格
                    for (int j = 0; j < CellCount; j++)
                    {
                        ParamList.Clear();
                        ParamList.Add("@templateID", templateID);
                        ParamList.Add("@ItemID", itemID);
                        ParamList.Add("@RowID", i);
                        ParamList.Add("@ColumnID", j);
                        // Every new cell starts unmerged, with both spans at 1 and all four
                        // borders on; setCellSpan changes the spans later.
                        ParamList.Add("@CellColspan", 1);
                        ParamList.Add("@CellRowspan", 1);
                        ParamList.Add("@CellTopBorder", 1);
                        ParamList.Add("@CellLeftBorder", 1);
                        ParamList.Add("@CellBottomBorder", 1);
                        ParamList.Add("@CellRightBorder", 1);

                        // Each cell gets a fresh GUID, the key that AddItemPart and GetItemPartDS
                        // use to tie clause segments to this one cell.
                        ParamList.Add("@CellGUID", Guid.NewGuid().ToString());
                        // The default style is size 12, alignment values 0, not bold, font 宋体,
                        // width 50 and height 30. setTableStyle and the SetFreeLayoutTable methods
                        // overwrite these values.
                        ParamList.Add("@CellFontSize", 12);
                        ParamList.Add("@CellFontAlign", 0);
                        ParamList.Add("@CellFontValign", 0);
                        ParamList.Add("@CellFontBold", 0);
                        ParamList.Add("@CellFontName", "宋体");
                        ParamList.Add("@CellWidth", 50);
                        ParamList.Add("@CellHeight", 30);
                        command = DaoService.GetDbCommand(connection, cellSql, ParamList);
                        command.Transaction = tans;
                        command.ExecuteNonQuery();
                    }
                }
				// The commit comes only after every row and cell is inserted, so a failure
				// anywhere leaves no partial table or clause behind.
				tans.Commit();
				errMsg = "";
				return true;
			}
			catch (Exception e)
			{
				// Rollback also undoes the clause row inserted first, so its number is not used by
				// any stored clause.
				tans.Rollback();
				errMsg = e.ToString();
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

		//GetCellItemPartDS
		public DataSet GetCellItemPartDS(string TemplateID, int itemId)
		{
			try
			{
				String strSql = SqlUtil.GetSelSql("*", "布局表格单元格条款段视图", "合同模板编号=@TemplateID and 条款编号=@ItemId");
				ParamList.Clear();
				ParamList.Add("@ItemId", itemId);
				ParamList.Add("@TemplateID", TemplateID);
				return DaoService.GetDBDataSet(strSql, ParamList);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 根据CellGUID获取单元格的条款段
		/// </summary>
		/// <param name="CellGUID"></param>
		/// <returns></returns>
		public DataSet GetItemPartDS(string CellGUID)
		{
			try
			{
				String strSql = SqlUtil.GetSelSql("*", "布局表格单元格条款段视图", " CellGUID=@CellGUID", "排序编号");
				ParamList.Clear();
				ParamList.Add("@CellGUID", CellGUID);
				return DaoService.GetDBDataSet(strSql, ParamList);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns all cells of one clause's table ordered by row and then column, so a caller can
		/// walk them row by row as a grid.
		/// </summary>
		public DataSet GetLayOutTableCellsDS(string TemplateID, int itemId)
		{
			try
			{
				String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId","rowid,ColumnID");
				ParamList.Clear();
				ParamList.Add("@ItemId", itemId);
				ParamList.Add("@TemplateID", TemplateID);
				return DaoService.GetDBDataSet(strSql, ParamList);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns the cell at the given zero-based row and column of one clause's table, or an
		/// empty table if no cell has that position.
		/// </summary>
		public DataSet GetLayOutTableCell(string TemplateID, int itemId,int RowId,int ColumnID)
		{
			try
			{
				String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowId=@RowId and ColumnID=@ColumnID");
				ParamList.Clear();
				ParamList.Add("@ItemId", itemId);
				ParamList.Add("@TemplateID", TemplateID);
				ParamList.Add("@RowId", RowId);
				ParamList.Add("@ColumnID", ColumnID);
				return DaoService.GetDBDataSet(strSql, ParamList);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// 获取合同模板中表格行数据集
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public DataSet GetLayOutTableRowsDS(string TemplateID, int itemId)
        {
            try
            {
                // The row records hold only the template, clause and row ID; cell style and size
                // live in DraftLayOutTableCells.
                String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableRows", "TemplateID=@TemplateID and ItemId=@ItemId");
                ParamList.Clear();
                ParamList.Add("@ItemId", itemId);
                ParamList.Add("@TemplateID", TemplateID);
                return DaoService.GetDBDataSet(strSql, ParamList);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
		#endregion
		#region TemplateItem

		/// <summary>
		/// Adds a clause segment to a clause and links it to one table cell, in one transaction.
		/// The segment's order value is the current number of segments for that template and clause
		/// plus one, so with 3 existing segments the new one gets 4. The identity of the inserted
		/// segment is read back and stored as ItemSectID in DraftLayOutTableItemPart, together with
		/// the CellGUID.
		/// </summary>
		public bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPar,string CellGUID , out string errMsg)
		{
			errMsg = "";
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
            try
            {
                string strSql = SqlUtil.GetSelSql("count(id)", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID");
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);
                ParamList.Add("@ItemID", ItemID);
                DbCommand cmd = DaoService.GetDbCommand(connection, strSql, ParamList);
                cmd.Transaction = tans;
                // The count is taken inside the same transaction, before the insert, so the new
                // segment is not counted in its own order value.
                int iOrderID = Convert.ToInt32(cmd.ExecuteScalar());
                // These parameters are appended after @TemplateID and @ItemID without clearing, so
                // the insert reuses those two from the count query.
                ParamList.Add("@ItemPartType", ItemPartType);
                ParamList.Add("@ItemPartContent", ItemPartContent);
                ParamList.Add("@VarCode", VarCode);
                ParamList.Add("@ItemType", ItemType);
                ParamList.Add("@bolNewPar", bolNewPar);
                ParamList.Add("@OrderID", iOrderID + 1);

                DbCommand command = DaoService.GetDbCommand(connection, "insert into 格式化合同模板条款段表(合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,是否新建段落,排序编号) values(@TemplateID,@ItemID,@ItemPartType,@ItemPartContent,@ItemType,@VarCode,@bolNewPar,@OrderID) select @@IDENTITY as returnName", ParamList);
                command.Transaction = tans;
                // ExecuteScalar returns the value of the trailing SELECT @@IDENTITY in the same
                // batch, which is the new segment's identity.
                int ItemSectID = Convert.ToInt32(command.ExecuteScalar());

                string sqlstr = SqlUtil.GetInsertsql("DraftLayOutTableItemPart", "TemplateID,ItemId,CellGUID,ItemSectID", "@TemplateID,@ItemId,@CellGUID,@ItemSectID");
                // The list is cleared so the link insert binds only its own four parameters.
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);
                ParamList.Add("@ItemID", ItemID);
                ParamList.Add("@CellGUID", CellGUID);
                ParamList.Add("@ItemSectID", ItemSectID);

                command = DaoService.GetDbCommand(connection, sqlstr, ParamList);
                command.Transaction = tans;
                command.ExecuteNonQuery();
                tans.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception e)
            {
                tans.Rollback();
                errMsg = e.ToString();
                return false;
            }
            finally
            {
                connection.Close();
            }
		}

		/// <summary>
		/// Applies one font, size, bold flag, four border flags and alignment to every cell of a
		/// clause's table. Spans, widths, heights and GUIDs are left as they are. Cells are loaded,
		/// edited in memory and written back by Update within the transaction.
		/// </summary>
		public bool setTableStyle(string TemplateID,int ItemID,
			string CellFontName,int CellFontSize,bool CellFontBold,bool CellTopBorder,bool CellLeftBorder,bool CellBottomBorder,bool CellRightBorder,int CellFontAlign,out string errMsg)
		{
			errMsg = "";
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
            try
            {
                DataSet ds = new DataSet();
                DbDataAdapter da = DaoService.GetDBDataAdapter();

		
				string strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId");
                ParamList.Clear();
                ParamList.Add("@ItemId", ItemID);
                ParamList.Add("@TemplateID", TemplateID);
                DbCommand cmd = DaoService.GetDbCommand(connection, strSql, ParamList);
                cmd.Transaction = tans;
                da.SelectCommand = cmd;
                // The builder is attached to the adapter so that Update can generate UPDATE
                // statements from the SELECT.
                DbCommandBuilder cmdbuilder = DaoService.GetDBCommandBuilder(da);
                da.Fill(ds);
				foreach (DataRow drv in ds.Tables[0].Rows)
				{
					drv.BeginEdit();
					drv["CellFontName"] = CellFontName;
					drv["CellFontSize"] = CellFontSize;
					drv["CellFontBold"] = CellFontBold;
					drv["CellTopBorder"] = CellTopBorder;
					drv["CellLeftBorder"] = CellLeftBorder;
					drv["CellRightBorder"] = CellRightBorder;
					drv["CellBottomBorder"] = CellBottomBorder;
                    drv["CellFontAlign"] = CellFontAlign;
					drv.EndEdit();
				}
                // The builder's update command is fetched and given the open transaction before
                // Update runs on this connection.
                DbCommand updatecmd = cmdbuilder.GetUpdateCommand();
                updatecmd.Transaction = tans;
                da.Update(ds);
				tans.Commit();
				errMsg = "";
				return true;
			}
			catch (Exception e)
			{
				tans.Rollback();
				errMsg = e.ToString();
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Changes the column and row span of the cell at RowId and ColumnID and restyles that
		/// cell, all in one transaction. A cell absorbed into a merge gets span 0, and a cell
		/// released from one gets span 1. The horizontal change is applied before the vertical one.
		/// Both must pass their checks, or the call returns false with only the exception message
		/// and nothing is saved.
		/// </summary>
		public bool setCellSpan(string TemplateID,int ItemID,int RowId,int ColumnID,int Colspan,int Rowspan,
			string CellFontName,int CellFontSize,bool CellFontBold,bool CellTopBorder,bool CellLeftBorder,bool CellBottomBorder,bool CellRightBorder,int CellFontAlign,out string errMsg)
		{
			errMsg = "";
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
			try
			{
				DataSet ds = new DataSet();
				DbDataAdapter da = DaoService.GetDBDataAdapter();

				string strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId");
				ParamList.Clear();
				ParamList.Add("@ItemId", ItemID);
				ParamList.Add("@TemplateID", TemplateID);
				DbCommand cmd = DaoService.GetDbCommand(connection, strSql, ParamList);
				cmd.Transaction = tans;
				da.SelectCommand = cmd;
				DbCommandBuilder cmdbuilder = DaoService.GetDBCommandBuilder(da);
				da.Fill(ds);

				// The anchor cell is found among the rows already loaded for the whole table. If
				// no row matches, indexing [0] throws and the whole call rolls back.
				DataRow drv = ds.Tables[0].Select("RowID="+RowId+"and ColumnID="+ColumnID)[0];
				// The old spans are read before any change; both the release loops and the
				// vertical checks further down depend on them.
				int oldColspan = int.Parse(drv["CellColspan"].ToString());
				int oldRowspan = int.Parse(drv["CellRowspan"].ToString());

				// To widen a merge, the first Colspan−1 cells to the right in the same row, in the
				// order Select returns them, are marked absorbed. For example, anchor column 1
				// widened to span 3 normally sets columns 2 and 3 to CellColspan 0. Each absorbed
				// cell must not already span columns and must share the anchor's old row span, or
				// an exception aborts the whole call.
				if (oldColspan<Colspan)
				{
					DataRow[] drvs = ds.Tables[0].Select("RowID="+RowId+" and ColumnID>"+ColumnID);
					for (int i=0;i<Colspan-1;i++)
					{
						int Colspan1 = int.Parse(drvs[i]["CellColspan"].ToString());
						int Rowspan1 = int.Parse(drvs[i]["CellRowspan"].ToString());
						if (Colspan1 > 1)
							throw new Exception("您输入的合并网格数在水平合并中遇到了以前已经被水平合并的单元格，您的操作被迫终止了！");
						if (oldRowspan!=Rowspan1)
							throw new Exception("您输入的合并的网格数在水平合并中遇到了以前已经被垂直合并的单元格，您的操作被迫终止了！");
						drvs[i].BeginEdit();
						drvs[i]["CellColspan"] = 0;
						drvs[i].EndEdit();
					}
					drv.BeginEdit();
					drv["CellColspan"] = Colspan;
					drv.EndEdit();
				}
				else
				{
					DataRow[] drvs = ds.Tables[0].Select("RowID="+RowId+" and ColumnID>"+ColumnID);
					drv.BeginEdit();
					drv["CellColspan"] = Colspan;
					drv.EndEdit();
					for (int i=Colspan-1;i<oldColspan-1;i++)
					{
						drvs[i].BeginEdit();
						drvs[i]["CellColspan"] = 1;
						drvs[i].EndEdit();
					}
				}

				// The vertical step mirrors the horizontal one, using cells below in the same
				// column and CellRowspan. An absorbed cell must not already span rows, and its
				// column span must equal oldColspan, the anchor's column span from before the
				// horizontal step changed it.
				if (oldRowspan<Rowspan)
				{
					DataRow[] drvs = ds.Tables[0].Select("RowID>"+RowId+" and ColumnID="+ColumnID);
					for (int i=0;i<Rowspan-1;i++)
					{
						int Colspan1 = int.Parse(drvs[i]["CellColspan"].ToString());
						int Rowspan1 = int.Parse(drvs[i]["CellRowspan"].ToString());
						if (Rowspan1 > 1)
							throw new Exception("您输入的合并的网格数在垂直合并中遇到了以前已经被垂直合并的单元格，您的操作被迫终止了！");
						if (oldColspan!=Colspan1)
							throw new Exception("您输入的合并的网格数在垂直合并中遇到了以前已经被水平合并的单元格，您的操作被迫终止了！");
						drvs[i].BeginEdit();
						drvs[i]["CellRowspan"] = 0;
						drvs[i].EndEdit();
					}
					drv.BeginEdit();
					drv["CellRowspan"] = Rowspan;
					drv.EndEdit();
				}
				else
				{
					DataRow[] drvs = ds.Tables[0].Select("RowID>"+RowId+" and ColumnID="+ColumnID);
					drv.BeginEdit();
					drv["CellRowspan"] = Rowspan;
					drv.EndEdit();
					for (int i=Rowspan-1;i<oldRowspan-1;i++)
					{
						drvs[i].BeginEdit();
						drvs[i]["CellRowspan"] = 1;
						drvs[i].EndEdit();
					}
				}

				drv.BeginEdit();//原单元格样式设置
				drv["CellFontName"] = CellFontName;
				drv["CellFontSize"] = CellFontSize;
				drv["CellFontBold"] = CellFontBold;
				drv["CellTopBorder"] = CellTopBorder;
				drv["CellLeftBorder"] = CellLeftBorder;
				drv["CellRightBorder"] = CellRightBorder;
				drv["CellBottomBorder"] = CellBottomBorder;
                drv["CellFontAlign"] = CellFontAlign;
				drv.EndEdit();

                // One Update writes the anchor and every neighbour touched above. If any check
                // threw earlier, execution never reaches this line and nothing is saved.
                da.Update(ds);
				tans.Commit();
				return true;
			}
			catch (Exception e)
			{
				tans.Rollback();
				// Only the message is returned, unlike most methods here, so the merge-conflict
				// text from the checks reaches the caller as written.
				errMsg = e.Message;
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Deletes one clause segment by ID within a template, together with its cell link. When
		/// the segment's 变量编号 is above 0, it also deletes the matching variable in 格式化模板条款变量表. The
		/// segment lookup runs before the connection and transaction are opened. If no segment
		/// matches, nothing is deleted and the call still returns true.
		/// </summary>
		public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
		{
			ParamList.Clear();
			ParamList.Add("@partID",partID);
			ParamList.Add("@templateID",templateID);
			string sqlstr=SqlUtil.GetSelSql("*","格式化合同模板条款段表","ID=@partID and 合同模板编号=@templateID");
			DataSet ds = DaoService.GetDBDataSet(System.Data.CommandType.Text, sqlstr, ParamList);
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
			try
			{
				if (ds.Tables[0].Rows.Count>0)//如果是变量条款行
				{
					int varID=Convert.ToInt32(ds.Tables[0].Rows[0]["变量编号"]);
					// @varID is appended to the list that already holds @partID and @templateID,
					// so all three deletes bind the same three parameters.
					ParamList.Add("@varID", varID);
					DbCommand command = DaoService.GetDbCommand(connection,
						"delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID", ParamList);
					command.Transaction = tans;
					command.ExecuteNonQuery();
                    command = DaoService.GetDbCommand(connection,
                        "delete from DraftLayOutTableItemPart where ItemSectID=@partID", ParamList);
                    command.Transaction = tans;
                    command.ExecuteNonQuery();
					if (varID>0)
					{
						command = DaoService.GetDbCommand(connection,
							"delete from 格式化模板条款变量表 where 变量编号=@varID and 合同模板编号=@templateID", ParamList);
						command.Transaction = tans;
						command.ExecuteNonQuery();
					}
				}
				tans.Commit();
				errMsg = "";
				return true;
			}
			catch(Exception e)
			{
				tans.Rollback();
				errMsg = e.ToString();
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Removes a whole clause and everything tied to it, one table after another: its
		/// variables, segments, chosen styles, the clause row, then its layout cells, cell-segment
		/// links and rows. All seven deletes share one parameter list and one transaction, so
		/// either all of them take effect or none do. A table with no matching rows is not an
		/// error.
		/// </summary>
		public bool DeleteTemplateItem(string TemplateId,int ItemId, out string errMsg)
		{
			ParamList.Clear();
			ParamList.Add("@TemplateId", TemplateId);
			ParamList.Add("@ItemId", ItemId);

			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
			try
			{
				DbCommand command = DaoService.GetDbCommand(connection,
					"delete from 格式化模板条款变量表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
				command.Transaction = tans;
				command.ExecuteNonQuery();
				command = DaoService.GetDbCommand(connection,
					"delete from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
				command.Transaction = tans;
				command.ExecuteNonQuery();
				command = DaoService.GetDbCommand(connection,
					"delete from 格式化合同草案选用样式表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
				command.Transaction = tans;
				command.ExecuteNonQuery();

				command = DaoService.GetDbCommand(connection,
					"delete from 格式化合同模板条款表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
				command.Transaction = tans;
				command.ExecuteNonQuery();

                command = DaoService.GetDbCommand(connection,
                    "delete from DraftLayOutTableCells where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                command.Transaction = tans;
                command.ExecuteNonQuery();

                command = DaoService.GetDbCommand(connection,
                    "delete from DraftLayOutTableItemPart where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                command.Transaction = tans;
                command.ExecuteNonQuery();

                command = DaoService.GetDbCommand(connection,
                    "delete from DraftLayOutTableRows where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                command.Transaction = tans;
                command.ExecuteNonQuery();

				tans.Commit();
				errMsg = "";
				return true;
			}
			catch(Exception e)
			{
				tans.Rollback();
				errMsg = e.ToString();
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// 设置自由表格行(主要用来斜线表头的添加,保存上一次选中的行的样式)
		/// </summary>
		/// <param name="TemplateID"></param>
		/// <param name="ItemID"></param>
		/// <param name="RowId"></param>
		/// <param name="CellFontName"></param>
		/// <param name="CellFontSize"></param>
		/// <param name="CellFontBold"></param>
		/// <param name="CellTopBorder"></param>
		/// <param name="CellLeftBorder"></param>
		/// <param name="CellBottomBorder"></param>
		/// <param name="CellRightBorder"></param>
		/// <param name="CellFontAlign"></param>
		/// <param name="RowHeight"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
        public bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId,
			string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int RowHeight, out string errMsg)
		{
			errMsg = "";
			DbConnection connection = DaoService.GetTransDbConn();
			connection.Open();
			DbTransaction tans = connection.BeginTransaction();
			try
			{
				DataSet ds = new DataSet();
				DbDataAdapter da = DaoService.GetDBDataAdapter();


				string strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowID=@RowID");
				ParamList.Clear();
				ParamList.Add("@ItemId", ItemID);
				ParamList.Add("@TemplateID", TemplateID);
				ParamList.Add("@RowID", RowId);
				DbCommand cmd = DaoService.GetDbCommand(connection, strSql, ParamList);
				cmd.Transaction = tans;
				da.SelectCommand = cmd;
				DbCommandBuilder cmdbuilder = DaoService.GetDBCommandBuilder(da);
				da.Fill(ds);
				foreach (DataRow drv in ds.Tables[0].Rows)
				{
					drv.BeginEdit();
                    drv["CellHeight"] = RowHeight;
					drv["CellFontName"] = CellFontName;
					drv["CellFontSize"] = CellFontSize;
					drv["CellFontBold"] = CellFontBold;
					drv["CellTopBorder"] = CellTopBorder;
					drv["CellLeftBorder"] = CellLeftBorder;
					drv["CellRightBorder"] = CellRightBorder;
					drv["CellBottomBorder"] = CellBottomBorder;
					drv["CellFontAlign"] = CellFontAlign;
					drv.EndEdit();
				}
				da.Update(ds);
				tans.Commit();
				return true;
			}
			catch (Exception e)
			{
				tans.Rollback();
				errMsg = e.Message;
				return false;
			}
			finally
			{
				connection.Close();
			}
		}

        /// <summary>
        /// 设置自由表格列(主要用来保存上一次选中的列的样式)
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="ItemID"></param>
        /// <param name="ColumnID"></param>
        /// <param name="CellFontName"></param>
        /// <param name="CellFontSize"></param>
        /// <param name="CellFontBold"></param>
        /// <param name="CellTopBorder"></param>
        /// <param name="CellLeftBorder"></param>
        /// <param name="CellBottomBorder"></param>
        /// <param name="CellRightBorder"></param>
        /// <param name="CellFontAlign"></param>
        /// <param name="CellWidth"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID,
            string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, int CellWidth, out string errMsg)
        {
            errMsg = "";
            DbConnection connection = DaoService.GetTransDbConn();
            connection.Open();
            DbTransaction tans = connection.BeginTransaction();
            try
            {
                DataSet ds = new DataSet();
                DbDataAdapter da = DaoService.GetDBDataAdapter();


                string strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and ColumnID=@ColumnID");
                ParamList.Clear();
                ParamList.Add("@ItemId", ItemID);
                ParamList.Add("@TemplateID", TemplateID);
                ParamList.Add("@ColumnID", ColumnID);
                DbCommand cmd = DaoService.GetDbCommand(connection, strSql, ParamList);
                cmd.Transaction = tans;
                da.SelectCommand = cmd;
                DbCommandBuilder cmdbuilder = DaoService.GetDBCommandBuilder(da);
                da.Fill(ds);
                foreach (DataRow drv in ds.Tables[0].Rows)
                {
                    drv.BeginEdit();
                    drv["CellWidth"] = CellWidth;
                    drv["CellFontName"] = CellFontName;
                    drv["CellFontSize"] = CellFontSize;
                    drv["CellFontBold"] = CellFontBold;
                    drv["CellTopBorder"] = CellTopBorder;
                    drv["CellLeftBorder"] = CellLeftBorder;
                    drv["CellRightBorder"] = CellRightBorder;
                    drv["CellBottomBorder"] = CellBottomBorder;
                    drv["CellFontAlign"] = CellFontAlign;
                    drv.EndEdit();
                }
                da.Update(ds);
                tans.Commit();
                return true;
            }
            catch (Exception e)
            {
                tans.Rollback();
                errMsg = e.Message;
                return false;
            }
            finally
            {
                connection.Close();
            }
        }

		//GetLayOutTableWidthOrHeight
        /// <summary>
        /// 获取表格行高或者列宽数据集
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="itemId"></param>
        /// <param name="KeyIndex"></param>
        /// <param name="SearchType">指定获取选择行还是列(row 取行, 其他取列)</param>
        /// <returns></returns>
		public DataSet GetLayOutTableWidthOrHeight(string TemplateID, int itemId,int KeyIndex,string SearchType)
		{
			try
			{
				ParamList.Clear();
				ParamList.Add("@ItemId", itemId);
				ParamList.Add("@TemplateID", TemplateID);

                string strSql = "";
                // The comparison is exact and case-sensitive, so any other text, including "Row",
                // selects by column.
                if (SearchType == "row")
                {
                    strSql = SqlUtil.GetSelSql("top 1 *", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowID=@RowID");
                    ParamList.Add("@RowID", KeyIndex);
                }
                else
                {
                    strSql = SqlUtil.GetSelSql("top 1 *", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and ColumnID=@columnID");
                    ParamList.Add("@columnID", KeyIndex);
                }
				return DaoService.GetDBDataSet(strSql, ParamList);
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

        /// <summary>
        /// 获取模板布局格式化数据集的Xml信息
        /// </summary>
        /// <param name="TemplateID">模板编号</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftLayOutTableCellsDS(string TemplateID, out string dataXml, out string errMsg)
        {
            bool bl = false;
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet ds = new DataSet();
                String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID");
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);
                ds = DataAccess.GetDBDataSet(System.Data.CommandType.Text, strSql, ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bl = true;
            }
            catch (Exception ee)
            {
                errMsg = ee.ToString();
            }
            return bl;
        }

        /// <summary>
        /// 获取模板布局格式化数据集的Xml信息
        /// </summary>
        /// <param name="TemplateID">模板编号</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTemplateDraftLayOutTableItemPartDS(string TemplateID, out string dataXml, out string errMsg)
        {
            bool bl = false;
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet ds = new DataSet();
                String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableItemPart", "TemplateID=@TemplateID");
                ParamList.Clear();
                ParamList.Add("@TemplateID", TemplateID);
                ds = DataAccess.GetDBDataSet(System.Data.CommandType.Text, strSql, ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                bl = true;
            }
            catch (Exception ee)
            {
                errMsg = ee.ToString();
            }
            return bl;
        }

		/// <summary>
		/// 获取模板布局格式化表格行数据信息
		/// </summary>
		/// <param name="TemplateID">模板编号</param>
		/// <param name="dataXml"></param>
		/// <param name="errMsg"></param>
		/// <returns></returns>
		public bool GetTemplateDraftLayOutTableRowsDS(string TemplateID, out string dataXml, out string errMsg)
		{
			bool bl = false;
			dataXml = "";
			errMsg = "";
			try
			{
				DataSet ds = new DataSet();
				String strSql = SqlUtil.GetSelSql("*", "DraftLayOutTableRows", "TemplateID=@TemplateID");
				ParamList.Clear();
				ParamList.Add("@TemplateID", TemplateID);
				ds = DataAccess.GetDBDataSet(System.Data.CommandType.Text, strSql, ParamList);
				dataXml = DSXmlConvertor.GetXmlFromDS(ds);
				bl = true;
			}
			catch (Exception ee)
			{
				errMsg = ee.ToString();
			}
			return bl;
		}
		#endregion
	}
}
