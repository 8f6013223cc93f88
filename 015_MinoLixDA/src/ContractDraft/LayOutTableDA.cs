/*
 * Stores and edits the grid layout of contract template items: it creates an item together with a
 * grid of row and cell records, reads cells, rows and paragraphs back as DataSets, merges and
 * splits cells, restyles the whole grid, one row or one column, adds and deletes paragraphs, and
 * deletes a whole item. Each writing method opens its own connection from DaoService, begins a
 * transaction, binds every command to it, and then commits, or rolls back and returns false with
 * errMsg filled. Each statement's parameters go through the shared ParamList, which is cleared
 * before it is rebuilt. Cells are keyed by template, item, row and column, and each cell's
 * CellGUID links it to its paragraphs through DraftLayOutTableItemPart.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.DA.ContractDraft;

namespace MinoLix.DA.ContractDraft
{
    /// <summary>
    /// ParamList is used by every method here but is not declared in this class; it comes through
    /// DAOBase. All methods of one instance therefore share that single list.
    /// </summary>
    public class LayOutTableDA : DAOBase
    {
        public LayOutTableDA()
        { 
        }
        /// <summary>
        /// Reads the highest item number stored for the template and returns the next one. With
        /// items 1, 2 and 5 present it returns 6; gaps are not reused. It runs on the caller's
        /// connection and transaction, so the read and the following insert happen in the same unit
        /// of work.
        /// </summary>
        private int getNewItemID(string TId, DbConnection transConn, DbTransaction trans)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@TemplateID", TId);
            string ExistsSql = "SELECT max(条款编号) FROM 格式化合同模板条款表 where 合同模板编号=@TemplateID";
            DbCommand ExistsCmd = DaoService.GetDbCommand(transConn, ExistsSql,
               ParamList);
            // The command is bound to the open transaction so it runs inside it, on the same
            // connection as the caller's later statements.
            ExistsCmd.Transaction = trans;
            Object obj = ExistsCmd.ExecuteScalar();
            // MAX over zero rows gives SQL NULL, which comes back as DBNull.Value, so the first
            // item of a template gets number 1.
            if (obj == DBNull.Value)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj) + 1;
            }
        }
        /// <summary>
        /// Inserts one item row, then RowCount row records, then RowCount × CellCount cell records,
        /// all in one transaction. A 3 × 4 grid costs 1 + 3 + 12 = 16 inserts. If RowCount or
        /// CellCount is zero or negative, the loops do not run and the item is stored with no rows
        /// or no cells. On any failure nothing is kept, the full exception text goes to errMsg, and
        /// the method returns false.
        /// </summary>
        public bool CreatLayOutTable(string itemName, string templateID, string itemType,
            string itemDuty, int itemNumber, int RowCount, int CellCount, out string errMsg)
        {
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            // The transaction starts before the new item number is computed, so the MAX read and
            // every insert commit or roll back together.
            DbTransaction trans = conn.BeginTransaction();

            try
            {
                int itemID = getNewItemID(templateID, conn, trans);

                // getNewItemID left @TemplateID in the shared list, so the list is emptied before
                // this insert's parameters are added.
                this.ParamList.Clear();
                this.ParamList.Add("@itemID", itemID);
                this.ParamList.Add("@itemName", itemName);
                this.ParamList.Add("@itemType", itemType);
                this.ParamList.Add("@templateID", templateID);
                this.ParamList.Add("@itemDuty", itemDuty);
                this.ParamList.Add("@itemNumber", itemNumber);

                string sql = "insert into 格式化合同模板条款表(条款编号,条款名称,合同模板编号,条款类型,条款职责,序号)" +
                    " values(@itemID,@itemName,@templateID,@itemType,@itemDuty,@itemNumber)";

                DbCommand cmd = DaoService.GetDbCommand(conn, sql, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                //插入DraftLayOutTableRows，DraftLayOutTableCells表
                string sqlRow = SqlUtil.GetInsertsql("DraftLayOutTableRows",
                    "TemplateID,ItemId,RowId", "@templateID,@itemID,@RowId");

                // The cell insert text is built once and reused for every cell. Only the parameter
                // values change on each pass of the inner loop.
                string sqlColumn = SqlUtil.GetInsertsql("DraftLayOutTableCells",
                    "TemplateID,ItemID,RowID,ColumnID,CellColspan,CellRowspan,CellTopBorder,"
                                + "CellLeftBorder,CellBottomBorder,CellRightBorder,CellGUID,CellFontSize,"
                                + "CellFontAlign,CellFontValign,CellFontBold,CellFontName,CellWidth,CellHeight",
                                "@templateID,@ItemID,@RowID,@ColumnID,@CellColspan,@CellRowspan,@CellTopBorder,"
                                + "@CellLeftBorder,@CellBottomBorder,@CellRightBorder,@CellGUID,@CellFontSize,"
                                + "@CellFontAlign,@CellFontValign,@CellFontBold,@CellFontName,@CellWidth,@CellHeight");

                // Row and column indexes start at zero. A 3 × 4 grid gets RowId 0 to 2 and
                // ColumnID 0 to 3, and the span logic in setCellSpan relies on these coordinates.
                for (int row = 0; row < RowCount; row++)
                {
                    // The parameters are rebuilt for every row because the inner cell loop clears
                    // the shared list on each pass.
                    this.ParamList.Clear();
                    this.ParamList.Add("@itemID", itemID);
                    this.ParamList.Add("@RowId", row);
                    this.ParamList.Add("@templateID", templateID);

                    cmd = DaoService.GetDbCommand(conn, sqlRow, ParamList);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    for (int cell = 0; cell < CellCount; cell++)
                    {
                        this.ParamList.Clear();

                        this.ParamList.Add("@templateID", templateID);
                        this.ParamList.Add("@ItemID", itemID);
                        this.ParamList.Add("@RowID", row);

                        this.ParamList.Add("@ColumnID", cell);
                        // Every new cell starts unmerged, with span 1 in both directions and all
                        // four borders set to 1. It also gets the fixed font, alignment, width and
                        // height values below.
                        this.ParamList.Add("@CellColspan", 1);
                        this.ParamList.Add("@CellRowspan", 1);

                        this.ParamList.Add("@CellTopBorder", 1);
                        this.ParamList.Add("@CellLeftBorder", 1);
                        this.ParamList.Add("@CellBottomBorder", 1);
                        this.ParamList.Add("@CellRightBorder", 1);
                        // A fresh GUID per cell is the key that AddItemPart stores and
                        // GetItemPartDS filters on to find the paragraphs of that cell.
                        this.ParamList.Add("@CellGUID", System.Guid.NewGuid().ToString());

                        this.ParamList.Add("@CellFontSize", 12);
                        this.ParamList.Add("@CellFontAlign", 0);
                        this.ParamList.Add("@CellFontValign", 0);
                        this.ParamList.Add("@CellFontBold", 0);
                        this.ParamList.Add("@CellFontName", "宋体");
                        this.ParamList.Add("@CellWidth", 50);
                        this.ParamList.Add("@CellHeight", 30);

                        cmd = DaoService.GetDbCommand(conn, sqlColumn, ParamList);
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                    }
                }

                // The commit is reached only after every insert has succeeded. An exception in any
                // row or cell insert rolls back the item row as well.
                trans.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();
                // errMsg receives ToString(), with the stack trace. setCellSpan and the row and
                // column setters return only Message.
                errMsg = ee.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every row of 布局表格单元格条款段视图 for one template and item. The DataSet contains an
        /// empty table when nothing matches.
        /// </summary>
        public DataSet GetCellItemPartDS(string TemplateID, int itemId)
        {
            try
            {
                // SqlUtil builds the SELECT from a column list, a source name and a filter. The
                // filter's @ names match the parameters added below.
                string sql = SqlUtil.GetSelSql("*", "布局表格单元格条款段视图", "合同模板编号=@TemplateID and 条款编号=@ItemId");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", itemId);
                this.ParamList.Add("@TemplateID", TemplateID);

                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the paragraphs linked to one cell through its CellGUID, passing 排序编号 as the
        /// ordering argument. AddItemPart fills 排序编号 when a paragraph is added.
        /// </summary>
        public DataSet GetItemPartDS(string CellGUID)
        {
            try
            {
                string sql = SqlUtil.GetSelSql("*", "布局表格单元格条款段视图", " CellGUID=@CellGUID", "排序编号");

                this.ParamList.Clear();
                this.ParamList.Add("@CellGUID", CellGUID);

                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns every cell of one item's grid, with rowid,ColumnID as the ordering argument, so
        /// a caller can walk the cells row by row.
        /// </summary>
        public DataSet GetLayOutTableCellsDS(string TemplateID, int itemId)
        {
            try
            {
                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId", "rowid,ColumnID");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", itemId);
                this.ParamList.Add("@TemplateID", TemplateID);
                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Looks up one cell by template, item and zero-based row and column. The returned table is
        /// empty if those coordinates do not exist.
        /// </summary>
        public DataSet GetLayOutTableCell(string TemplateID, int itemId, int RowId, int ColumnID)
        {
            try
            {
                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowId=@RowId and ColumnID=@ColumnID");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", itemId);
                this.ParamList.Add("@TemplateID", TemplateID);
                this.ParamList.Add("@RowId", RowId);
                this.ParamList.Add("@ColumnID", ColumnID);

                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the row records that CreatLayOutTable inserted for one item, one per grid row.
        /// </summary>
        public DataSet GetLayOutTableRowsDS(string TemplateID, int itemId)
        {
            try
            {
                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableRows", "TemplateID=@TemplateID and ItemId=@ItemId");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", itemId);
                this.ParamList.Add("@TemplateID", TemplateID);
                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 表格新增段落
        /// </summary>
        /// <param name="ItemID"></param>
        /// <param name="TemplateID"></param>
        /// <param name="ItemPartType"></param>
        /// <param name="ItemPartContent"></param>
        /// <param name="VarCode"></param>
        /// <param name="ItemType"></param>
        /// <param name="bolNewPar"></param>
        /// <param name="CellGUID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool AddItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent,
            int VarCode, string ItemType, bool bolNewPar, string CellGUID, out string errMsg)
        {
            // The count query, the paragraph insert and the link insert share one transaction, so
            // a paragraph is never kept without its cell link.
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // The new paragraph's order number is the count of existing paragraphs of the
                // whole item plus one; with 3 already stored it gets 4. The count is taken over
                // the item, not over the target cell.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("count(id)", "格式化合同模板条款段表", "合同模板编号=@TemplateID and 条款编号=@ItemID");

                this.ParamList.Clear();
                this.ParamList.Add("@TemplateID", TemplateID);
                this.ParamList.Add("@ItemID", ItemID);

                DbCommand myCmd = DaoService.GetDbCommand(conn, sql, ParamList);
                myCmd.Transaction = trans;
                Object obj = myCmd.ExecuteScalar();

                int ItemIDNo = Convert.ToInt32(obj);

                // These parameters are appended to @TemplateID and @ItemID from the count query,
                // which the insert reuses, so the list is not cleared here.
                this.ParamList.Add("@ItemPartType", ItemPartType);
                this.ParamList.Add("@ItemPartContent", ItemPartContent);
                this.ParamList.Add("@VarCode", VarCode);
                this.ParamList.Add("@ItemType", ItemType);
                this.ParamList.Add("@bolNewPar", bolNewPar);
                this.ParamList.Add("@OrderID", ItemIDNo + 1);

                // The INSERT is followed by select @@IDENTITY in the same batch, so ExecuteScalar
                // returns the ID generated for the new paragraph row.
                DbCommand cmd = DaoService.GetDbCommand(conn, "insert into 格式化合同模板条款段表(合同模板编号,条款编号,条款段类型,条款段内容,条款类型,变量编号,是否新建段落,排序编号)" +
                    " values(@TemplateID,@ItemID,@ItemPartType,@ItemPartContent,@ItemType,@VarCode,@bolNewPar,@OrderID) select @@IDENTITY as returnName", ParamList);

                cmd.Transaction = trans;
                int ItemPartID = Convert.ToInt32(cmd.ExecuteScalar());

                // The link row ties the cell's GUID to the new paragraph ID.
                // DeleteTemplateItemPart later removes it by ItemSectID.
                string sql2 = SqlUtil.GetInsertsql("DraftLayOutTableItemPart", "TemplateID,ItemId,CellGUID,ItemSectID", "@TemplateID,@ItemId,@CellGUID,@ItemSectID");

                // The link insert uses a different parameter set, so the list is rebuilt from
                // scratch.
                this.ParamList.Clear();
                this.ParamList.Add("@TemplateID", TemplateID);
                this.ParamList.Add("@ItemID", ItemID);
                this.ParamList.Add("@CellGUID", CellGUID);
                this.ParamList.Add("@ItemSectID", ItemPartID);

                cmd = DaoService.GetDbCommand(conn, sql2, ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                trans.Commit();

                errMsg = "";
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Loads every cell of the item into a DataSet through a data adapter and sets the same
        /// font, borders and alignment on each cell. It then writes all changed rows back with
        /// adapter.Update inside the transaction. Spans, widths and heights are left unchanged. An
        /// item with no cells commits nothing and still returns true.
        /// </summary>
        public bool setTableStyle(string TemplateID, int ItemID, string CellFontName, int CellFontSize,
            bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder,
            int CellFontAlign, out string errMsg)
        {
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                DataSet dstemp = new DataSet();
                DbDataAdapter adapter = DaoService.GetDBDataAdapter();

                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", ItemID);
                this.ParamList.Add("@TemplateID", TemplateID);

                // The SELECT command carries the transaction because the adapter runs it on the
                // connection that already has a pending transaction.
                DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
                cmd.Transaction = trans;

                adapter.SelectCommand = cmd;
                // The command builder derives UPDATE statements from the adapter's SelectCommand.
                // This works only if the selected columns include a primary key or unique column.
                DbCommandBuilder cmdBuilder = DaoService.GetDBCommandBuilder(adapter);
                adapter.Fill(dstemp);

                foreach (DataRow row in dstemp.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["CellFontName"] = CellFontName;
                    row["CellFontSize"] = CellFontSize;
                    // The boolean arguments are written into the border and bold columns, which
                    // CreatLayOutTable filled with the integers 0 and 1. The DataTable converts
                    // each value to the column type.
                    row["CellFontBold"] = CellFontBold;
                    row["CellTopBorder"] = CellTopBorder;
                    row["CellLeftBorder"] = CellLeftBorder;
                    row["CellRightBorder"] = CellRightBorder;
                    row["CellBottomBorder"] = CellBottomBorder;
                    row["CellFontAlign"] = CellFontAlign;
                    row.EndEdit();
                }
                // Fetching the builder's UPDATE command and setting its transaction enlists the
                // generated statement in the open transaction before Update runs it.
                cmd = cmdBuilder.GetUpdateCommand();
                cmd.Transaction = trans;
                adapter.Update(dstemp);
                trans.Commit();
                errMsg = "";
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Changes the column and row span of one anchor cell and applies the given style to that
        /// cell. All cells of the item are loaded, edited in memory and saved with one Update, so a
        /// thrown check leaves the stored grid untouched. A cell covered by an anchor holds span 0
        /// in that direction, and a cell that is neither anchor nor covered holds span 1.
        /// </summary>
        public bool setCellSpan(string TemplateID, int ItemID, int RowId, int ColumnID, int Colspan,
            int Rowspan, string CellFontName, int CellFontSize, bool CellFontBold, bool CellTopBorder, bool CellLeftBorder,
            bool CellBottomBorder, bool CellRightBorder, int CellFontAlign, out string errMsg)
        {
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                DataSet dstemp = new DataSet();

                DbDataAdapter adapter = DaoService.GetDBDataAdapter();

                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", ItemID);
                this.ParamList.Add("@TemplateID", TemplateID);

                DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
                cmd.Transaction = trans;

                adapter.SelectCommand = cmd;

                DbCommandBuilder cmdBuilder = DaoService.GetDBCommandBuilder(adapter);

                adapter.Fill(dstemp);

                DataTable tmp = dstemp.Tables[0];

                // Takes the first cell matching the coordinates. If none matches, [0] throws, and
                // the catch reports the failure and rolls back.
                DataRow row = tmp.Select("RowID=" + RowId + "and ColumnID=" + ColumnID)[0];

                // The current spans are read once here. The vertical step below compares against
                // nowColspan, the anchor's column span from before this call.
                int nowColspan = int.Parse(row["CellColspan"].ToString());
                int nowRowspan = int.Parse(row["CellRowspan"].ToString());
                // The widening branch takes drs[i] as the cell i + 1 columns right of the anchor.
                // Example: the anchor is at column 1 with span 1 and Colspan = 3, so drs[0] and
                // drs[1] (columns 2 and 3) are checked, set to 0, and the anchor becomes 3.
                if (nowColspan < Colspan)//往右扩张
                {
                    DataRow[] drs = dstemp.Tables[0].Select("RowID=" + RowId + " and ColumnID>" + ColumnID);
                    for (int i = 0; i < Colspan - 1; i++)//这里也决定了输入的Colspan不可以超过每行的最大单元格数
                    {
                        int tempCellCol = int.Parse(drs[i]["CellColspan"].ToString());
                        int tempCellRow = int.Parse(drs[i]["CellRowspan"].ToString());
                        //检查是否可以合并

                        if (tempCellCol > 1)
                            throw new Exception("您输入的合并网格数在水平合并中遇到了以前已经被水平合并的单元格，您的操作被迫终止了！");

                        // A cell is absorbed only if its row span equals the anchor's, so a
                        // horizontal merge cannot cut through an existing vertical merge.
                        if (nowRowspan != tempCellRow)
                            throw new Exception("您输入的合并的网格数在水平合并中遇到了以前已经被垂直合并的单元格，您的操作被迫终止了！");

                        drs[i].BeginEdit();
                        drs[i]["CellColspan"] = 0;
                        drs[i].EndEdit();
                    }
                    row.BeginEdit();
                    row["CellColspan"] = Colspan;
                    row.EndEdit();
                }
                else//往左收缩（收缩的时候，原来的内容总是应该按收缩前的保留，而不是收缩后覆盖的）
                {
                    DataRow[] drs = dstemp.Tables[0].Select("RowID=" + RowId + " and ColumnID>" + ColumnID);

                    row.BeginEdit();
                    row["CellColspan"] = Colspan;
                    row.EndEdit();

                    // A Colspan of 0 or less starts i below zero, so drs[i] throws and the whole
                    // call is rolled back.
                    for (int i = Colspan - 1; i < nowColspan - 1; i++)
                    {
                        drs[i].BeginEdit();
                        drs[i]["CellColspan"] = 1;
                        drs[i].EndEdit();
                    }
                }


                //同理设置CellRowSpan          


                if (nowRowspan < Rowspan)//往下扩张
                {
                    // Same scheme vertically: drs[i] is taken as the cell i + 1 rows below the
                    // anchor in the same column. A request reaching past the last row throws on
                    // drs[i].
                    DataRow[] drs = dstemp.Tables[0].Select("RowID>" + RowId + " and ColumnID=" + ColumnID);
                    for (int i = 0; i < Rowspan - 1; i++)//这里也决定了输入的Rowspan不可以超过每列的最大单元格数
                    {
                        int tempCellCol = int.Parse(drs[i]["CellColspan"].ToString());
                        int tempCellRow = int.Parse(drs[i]["CellRowspan"].ToString());
                        //检查是否可以合并

                        if (tempCellRow > 1)
                            throw new Exception("您输入的合并的网格数在垂直合并中遇到了以前已经被垂直合并的单元格，您的操作被迫终止了！");

                        // A cell below is absorbed only if its column span equals the anchor's
                        // original span, read before the horizontal change above.
                        if (nowColspan != tempCellCol)
                            throw new Exception("您输入的合并的网格数在垂直合并中遇到了以前已经被水平合并的单元格，您的操作被迫终止了！");

                        drs[i].BeginEdit();
                        drs[i]["CellRowspan"] = 0;
                        drs[i].EndEdit();
                    }
                    row.BeginEdit();
                    row["CellRowspan"] = Rowspan;
                    row.EndEdit();
                }
                else//往上收缩（收缩的时候，原来的内容总是应该按收缩前的保留，而不是收缩后覆盖的）
                {
                    DataRow[] drs = dstemp.Tables[0].Select("RowID>" + RowId + " and ColumnID=" + ColumnID);

                    row.BeginEdit();
                    row["CellRowspan"] = Rowspan;
                    row.EndEdit();

                    // Example: row span 3 reduced to 1 makes i run from 0 to 1, so the two cells
                    // below are marked uncovered again.
                    for (int i = Rowspan - 1; i < nowRowspan - 1; i++)
                    {
                        drs[i].BeginEdit();
                        drs[i]["CellRowspan"] = 1;
                        drs[i].EndEdit();
                    }
                }

                //设置其他样式
                row.BeginEdit();
                // The style is written only to the anchor cell. Covered cells keep their own
                // values.
                row["CellFontName"] = CellFontName;
                row["CellFontSize"] = CellFontSize;
                row["CellFontBold"] = CellFontBold;
                row["CellTopBorder"] = CellTopBorder;
                row["CellLeftBorder"] = CellLeftBorder;
                row["CellRightBorder"] = CellRightBorder;
                row["CellBottomBorder"] = CellBottomBorder;
                row["CellFontAlign"] = CellFontAlign;
                row.EndEdit();

                // A single Update writes the anchor and every covered or uncovered cell that
                // changed, and the transaction commits them together.
                adapter.Update(dstemp);

                trans.Commit();
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();
                // Only the message is returned, so the merge-check texts thrown above reach the
                // caller as written.
                errMsg = ee.Message;
                return false;
            }
            finally
            {
                conn.Close();
            }

        }
        /// <summary>
        /// Reads the paragraph by ID and template before the transaction starts. Inside the
        /// transaction it deletes the paragraph, its cell link, and its variable row when 变量编号 is
        /// above 0. If the paragraph does not exist, nothing is deleted, the empty transaction
        /// commits, and the method returns true.
        /// </summary>
        public bool DeleteTemplateItemPart(int partID, string templateID, out string errMsg)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@partID", partID);
            this.ParamList.Add("@templateID", templateID);

            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*",
                "格式化合同模板条款段表", "ID=@partID and 合同模板编号=@templateID");
            DataSet ds = DaoService.GetDBDataSet(CommandType.Text,
                 sql, ParamList);

            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A paragraph whose 变量编号 is 0 or less is not tied to a variable row, so the
                    // third delete is skipped for it.
                    int varID = Convert.ToInt32(ds.Tables[0].Rows[0]["变量编号"]);

                    // @varID is appended to the list holding @partID and @templateID, so all three
                    // deletes share one parameter list.
                    this.ParamList.Add("@varID", varID);

                    DbCommand cmd = DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where ID=@partID and 合同模板编号=@templateID", ParamList);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    cmd = DaoService.GetDbCommand(conn, "delete from DraftLayOutTableItemPart where ItemSectID=@partID", ParamList);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    if (varID > 0)
                    {
                        cmd = DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 变量编号=@varID and 合同模板编号=@templateID", ParamList);
                        cmd.Transaction = trans;
                        cmd.ExecuteNonQuery();
                    }
                }

                trans.Commit();

                errMsg = "";
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }

        }
        /// <summary>
        /// Deletes everything stored for one item in a single transaction: variables, paragraphs,
        /// the rows of 格式化合同草案选用样式表, the item row, grid cells, cell-paragraph links and grid rows.
        /// If any delete fails, all of them are rolled back. A missing item deletes zero rows and
        /// still returns true.
        /// </summary>
        public bool DeleteTemplateItem(string TemplateId, int ItemId, out string errMsg)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@TemplateId", TemplateId);
            this.ParamList.Add("@ItemId", ItemId);

            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // All seven deletes filter on template and item number alone. Every paragraph and
                // variable of the item goes, whichever cell it was linked to.
                DbCommand cmd = DaoService.GetDbCommand(conn, "delete from 格式化模板条款变量表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款段表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from 格式化合同草案选用样式表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from 格式化合同模板条款表 where 合同模板编号=@templateID and 条款编号=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from DraftLayOutTableCells where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from DraftLayOutTableItemPart where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmd = DaoService.GetDbCommand(conn, "delete from DraftLayOutTableRows where TemplateID=@templateID and ItemID=@ItemId", ParamList);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                trans.Commit();

                errMsg = "";
                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.ToString();
                return false;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Applies style and a height to every cell of one grid row. Height lives on each cell
        /// record, so the row's height is the CellHeight value repeated on each of its cells. Spans
        /// are not changed. A row index with no cells updates nothing and returns true.
        /// </summary>
        public bool SetFreeLayoutTableRow(string TemplateID, int ItemID, int RowId, string CellFontName, int CellFontSize,
            bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder,
            int CellFontAlign, int RowHeight, out string errMsg)
        {
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                DataSet dstemp = new DataSet();
                DbDataAdapter adapter = DaoService.GetDBDataAdapter();

                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowID=@RowID");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", ItemID);
                this.ParamList.Add("@TemplateID", TemplateID);
                this.ParamList.Add("@RowID", RowId);

                DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
                cmd.Transaction = trans;

                adapter.SelectCommand = cmd;
                DbCommandBuilder cmdBuilder = DaoService.GetDBCommandBuilder(adapter);
                adapter.Fill(dstemp);

                foreach (DataRow row in dstemp.Tables[0].Rows)
                {
                    row.BeginEdit();

                    // Writing the same height to every cell of the row keeps
                    // GetLayOutTableWidthOrHeight consistent, since it reads only one cell of the
                    // row.
                    row["CellHeight"] = RowHeight;
                    row["CellFontName"] = CellFontName;
                    row["CellFontSize"] = CellFontSize;
                    row["CellFontBold"] = CellFontBold;
                    row["CellTopBorder"] = CellTopBorder;
                    row["CellLeftBorder"] = CellLeftBorder;
                    row["CellRightBorder"] = CellRightBorder;
                    row["CellBottomBorder"] = CellBottomBorder;
                    row["CellFontAlign"] = CellFontAlign;
                    row.EndEdit();
                }

                adapter.Update(dstemp);
                trans.Commit();

                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.Message;
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// The column counterpart of SetFreeLayoutTableRow. It writes the same width and style to
        /// every cell whose ColumnID matches, in one transaction, and leaves spans alone.
        /// </summary>
        public bool SetFreeLayoutTableColumn(string TemplateID, int ItemID, int ColumnID, string CellFontName, int CellFontSize,
            bool CellFontBold, bool CellTopBorder, bool CellLeftBorder, bool CellBottomBorder, bool CellRightBorder,
            int CellFontAlign, int CellWidth, out string errMsg)
        {
            errMsg = "";
            DbConnection conn = DaoService.GetTransDbConn();

            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                DataSet dstemp = new DataSet();

                DbDataAdapter adapter = DaoService.GetDBDataAdapter();

                string sql = SqlUtil.GetSelSql("*", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and ColumnID=@ColumnID");

                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", ItemID);
                this.ParamList.Add("@TemplateID", TemplateID);
                this.ParamList.Add("@ColumnID", ColumnID);

                DbCommand cmd = DaoService.GetDbCommand(conn, sql, this.ParamList);
                cmd.Transaction = trans;

                adapter.SelectCommand = cmd;

                DbCommandBuilder cmdBuilder = DaoService.GetDBCommandBuilder(adapter);

                adapter.Fill(dstemp);

                foreach (DataRow row in dstemp.Tables[0].Rows)
                {
                    row.BeginEdit();
                    row["CellWidth"] = CellWidth;
                    row["CellFontName"] = CellFontName;
                    row["CellFontSize"] = CellFontSize;
                    row["CellFontBold"] = CellFontBold;
                    row["CellTopBorder"] = CellTopBorder;
                    row["CellLeftBorder"] = CellLeftBorder;
                    row["CellRightBorder"] = CellRightBorder;
                    row["CellBottomBorder"] = CellBottomBorder;
                    row["CellFontAlign"] = CellFontAlign;
                    row.EndEdit();
                }

                adapter.Update(dstemp);
                trans.Commit();

                return true;
            }
            catch (Exception ee)
            {
                trans.Rollback();

                errMsg = ee.Message;
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns at most one cell, top 1, from the given row or column, from which a caller reads
        /// the height or width that the row and column setters write to every cell of it.
        /// SearchType must equal "row" exactly to filter by row; any other value, null included,
        /// filters by column. No ordering argument is given, so which cell of the row or column
        /// comes back is not fixed.
        /// </summary>
        public DataSet GetLayOutTableWidthOrHeight(string TemplateID, int itemId, int KeyIndex, string SearchType)
        {
            try
            {
                this.ParamList.Clear();
                this.ParamList.Add("@ItemId", itemId);
                this.ParamList.Add("@TemplateID", TemplateID);
                string sql = "";
                if (SearchType == "row")
                {
                    sql = SqlUtil.GetSelSql("top 1 *", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and RowID=@RowID");
                    this.ParamList.Add("@RowID", KeyIndex);
                }
                else
                {
                    sql = SqlUtil.GetSelSql("top 1 *", "DraftLayOutTableCells", "TemplateID=@TemplateID and ItemId=@ItemId and ColumnID=@columnID");
                    this.ParamList.Add("@columnID", KeyIndex);
                }
                return DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
