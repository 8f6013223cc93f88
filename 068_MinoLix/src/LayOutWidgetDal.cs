/*
 * Reads and writes page-layout data: layout containers, widget definitions in EMLayOutWidgets and
 * each user's placements in EMLayOutUserConfig. Query results come back as XML strings, with a
 * bool success flag and an out error message. Each method that takes parameters clears and refills
 * the ParamList inherited from DAOBase before querying, so one instance must not run two of these
 * methods at once. Reads fall back to default data when a user has none: GetUserWidgets to all
 * enabled widgets, GetUserWidget to GetWidget. SaveLayOutConfig calls DeleteLayOut and then
 * inserts fresh rows through a data adapter, while SaveUserWidget merges a list of widget ids and
 * row counts into the user's existing rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using MinoLix.DA;
using MinoLix.DataBaseClient;

/// <summary>
/// 文档名:   LayOutWidgetDal.cs
/// 功能描述: 页面布局DAL类
/// </summary>

public class LayOutWidgetDal : DAOBase
{
    /// <summary>
    /// DaoService, ParamList and DbConn, used throughout, are inherited from DAOBase; the
    /// constructor sets up nothing of its own.
    /// </summary>
    public LayOutWidgetDal()
    {
    }

    #region 获取页面布局定义容器列表
    //获取页面布局定义容器列表
    public bool GetLayOutContainers(out string dataXml, out string errMsg)
    {
        bool retVal = false;
        dataXml = "";
        errMsg = "";
        try
        {
            // Only containers flagged DivDisplay=1 are returned; the query takes no parameters, so
            // null is passed instead of ParamList.
            string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMLayOutContainers", "DivDisplay=1");
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(DaoService.GetDBDataSet(selectSql, null));
            retVal = true;
        }
        catch (Exception ex)
        {
            // On any exception the message from the exception handler is returned in errMsg, and
            // dataXml stays empty.
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        return retVal;
    }
    #endregion

    #region 获取用户自定义构件
    //获取用户自定义构件
    public bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
    {
        bool retVal = false;
        dataXml = "";
        errMsg = "";
        try
        {
            // Joins each of the user's config rows to its widget definition, so the rows of one
            // container come out grouped and in WidgetIndex order.
            string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql(
                      "W.GNID, W.IsIframe, W.IframeURL, W.IsHtml, W.DragSortEnable, W.CloseEnable,W.EMInfoSequenceBuilderID," +
                       "C.UserID, C.WidgetId, C.ContainerId, C.WidgetIndex, C.WidgetClass, C.IsAsync,\r\n      W.XmlSearchGroup,W.InstanceName," +
                       " C.TitleText, C.DataRowCount, C.HeadImgUrl,C.WidgetUserStyle",
                      "EMLayOutWidgets W INNER JOIN EMLayOutUserConfig C ON W.WidgetId = C.WidgetId",
                         "C.UserID=@UserId", "C.ContainerId,C.WidgetIndex");
            ParamList.Clear();
            this.ParamList.Add("@UserId", UserID);
            DataSet ds = new DataSet();
            ds = DaoService.GetDBDataSet(selectSql, this.ParamList);
            // A user with no saved rows gets every enabled widget from EMLayOutWidgets instead, in
            // its default container and index order. These rows carry all of EMLayOutWidgets'
            // columns rather than the joined column list, so callers see a different column set on
            // this path. The @UserId still in ParamList is passed along but is not referenced by
            // this query.
            if (ds.Tables[0].Rows.Count == 0)
            {
                ds = DaoService.GetDBDataSet(
                      MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMLayOutWidgets",
                      "IsEnable='1'", "ContainerId, WidgetIndex"), ParamList);
            }
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
            retVal = true;
        }
        catch (Exception ex)
        {
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        return retVal;
    }
    #endregion

    #region 获取当个构建对象
    /// <summary>
    /// Returns one widget as the user configured it; if the user has no config row for it, the
    /// result and error of GetWidget are passed through instead, giving the widget's default
    /// definition.
    /// </summary>
    public bool GetUserWidget(string userID,string widgetID, out string dataXml, out string errMsg)
    {
        bool retVal = false;
        dataXml = "";
        errMsg = "";
        try
        {
            string selectSql = MinoLix.Util.Str.SqlUtil.GetSelSql(
                      "W.GNID, W.IsIframe, W.IframeURL, W.IsHtml, W.DragSortEnable, W.CloseEnable,W.EMInfoSequenceBuilderID," +
                       "C.UserID, C.WidgetId, C.ContainerId, C.WidgetIndex, C.WidgetClass, C.IsAsync,\r\n      W.XmlSearchGroup,W.InstanceName," +
                       " C.TitleText, C.DataRowCount, C.HeadImgUrl,C.WidgetUserStyle",
                      "EMLayOutWidgets W INNER JOIN EMLayOutUserConfig C ON W.WidgetId = C.WidgetId",
                         "C.UserID=@UserId and C.WidgetId=@WidgetId", "C.ContainerId,C.WidgetIndex");
            ParamList.Clear();
            this.ParamList.Add("@WidgetId", widgetID);
            this.ParamList.Add("@UserId", userID);
            DataSet ds = new DataSet();
            ds = DaoService.GetDBDataSet(selectSql, this.ParamList);
            if (ds.Tables[0].Rows.Count == 0)
            {
                string widgetXml = "";
                string err = "";
                // GetWidget clears ParamList itself and returns true even when the widget is
                // missing or disabled; in that case dataXml holds a DataSet with no rows.
                if (GetWidget(widgetID, out widgetXml, out err))
                {
                    dataXml = widgetXml;
                    retVal = true;
                }
                else
                {
                    errMsg = err;
                    retVal = false;
                }
            }
            else
            {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                retVal = true;
            }
        }
        catch (Exception ex)
        {
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        return retVal;
    }
    #endregion

    #region  个性化页面布局定义保存
    //个性化页面布局定义保存
    public bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
    {
       // The incoming XML must yield two tables whose rows pair up by position: table 0 holds the
       // per-widget column values and table 1 holds the Widget, WidgetHead and WidgetContent style
       // parts. Parsing here and getting the connection below happen before the try, so their
       // exceptions reach the caller instead of errMsg.
       DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXMLConfig);
       // This local connection, not the inherited DbConn field, is the one the adapter's select
       // command is built on.
       DbConnection DbConn = DaoService.GetDbConn();
        bool retVal = false;
        dataXml = "";
        errMsg = "";
        try
        {
            //删除原有数据
            if (!DeleteLayOut(UserId, out errMsg) && errMsg != "")
            {
                // DeleteLayOut returns false with an empty errMsg when the user had no rows, which
                // is normal on a first save. Only a false that comes with a message stops the
                // save.
                return false;
            }

            // DeleteLayOut leaves its @UserId in the list, so the list is cleared here before
            // adding it again.
            ParamList.Clear();
            ParamList.Add("@UserId", UserId);

            // After the delete this select normally finds no rows; it runs so that the adapter
            // fills dsAll with the table's schema and holds a select command to build on.
            string sqlStr = "select * from EMLayOutUserConfig where UserId=@UserId";

            DbCommand dbCommand = DaoService.GetDbCommand(DbConn, sqlStr, ParamList);
            DbDataAdapter sqlDataAdapter = DaoService.GetDBDataAdapter();
            sqlDataAdapter.SelectCommand = dbCommand;
            // GetDBCommandBuilder is called only for its effect on the adapter; its return value
            // is not kept.
            DaoService.GetDBCommandBuilder(sqlDataAdapter);

            DataSet dsAll = new DataSet();
            sqlDataAdapter.Fill(dsAll);

            int i = 0;//这个只是为了取下面的每一行ds.Tables[1]的数据
            //数据集Ds成两个表格，ds的第一个表格是用户的相关数据。第二个表格ds.Tables[1]是容器的相关数据。
            foreach  (DataRow dr in ds.Tables[0].Rows)
            {
                //数据集Ds成两个表格，ds的第一个表格是用户的相关数据。第二个表格ds.Tables[1]是容器的相关数据。
                DataRow drNew =ds.Tables[1].Rows[i];
                //一:容器的相关数据：

                string strSqlWidgetUserStyle = "<root><Widget>" +
                                drNew["Widget"].ToString() + "</Widget><WidgetHead>" +
                                drNew["WidgetHead"].ToString() + "</WidgetHead><WidgetContent>" +
                                drNew["WidgetContent"].ToString() + "</WidgetContent></root>";

                //二:表格数据的赋值：
                  DataRow dataRow = dsAll.Tables[0].NewRow();

                  // Each new row copies the user-level columns from table 0; a table 0 row lacking
                  // one of these columns makes the indexer throw, and the message ends up in
                  // errMsg.
                  dataRow["UserID"] = dr["UserID"];
                  dataRow["ContainerID"] = dr["ContainerID"];
                  dataRow["WidgetID"] = dr["WidgetID"];
                  dataRow["WidgetIndex"] = dr["WidgetIndex"];
                  dataRow["WidgetClass"] = dr["WidgetClass"];
                  dataRow["TitleText"] = dr["TitleText"];                         
                  dataRow["DataRowCount"] = dr["DataRowCount"];                
                  dataRow["HeadImgUrl"] = dr["HeadImgUrl"];
                  // WidgetUserStyle wraps the three style parts in a root element. For parts a, b
                  // and c it becomes a root holding Widget, WidgetHead and WidgetContent elements
                  // with text a, b and c, in that order.
                  dataRow["WidgetUserStyle"] = strSqlWidgetUserStyle;

         
                  dsAll.Tables[0].Rows.Add(dataRow);
                // i moves in step with the foreach, so table 1 needs at least as many rows as
                // table 0. A shorter table 1 throws before Update runs, and nothing is inserted,
                // although the earlier delete has already taken effect.
                i++;
            }

            // Update sends every row added in the loop to the database; with no rows in table 0
            // nothing is inserted and the user is left with no layout rows.
            sqlDataAdapter.Update(dsAll);
            retVal = true;
        }
        catch (Exception ex)
        {
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        // retVal is true only when the save completes; on failure errMsg holds the message.
        return retVal;

     }
    #endregion

    #region 保存用户构件
    //保存用户构件
    public bool SaveUserWidget(string UserId,string widgetIds,out string errMsg)
    {
        // widgetIds is a comma-separated list of widgetId^dataRowCount pairs, for example
        // W1^5,W2^10, and it becomes the user's full widget set: listed widgets are updated or
        // added, and all others are removed.
        string sqlStr;
        bool retVal = false;
        errMsg = "";

        string[] widgetIdArray = widgetIds.Split(',');

        sqlStr = MinoLix.Util.Str.SqlUtil.GetSelSql("*","EMLayOutUserConfig","UserId=@UserId");

        ParamList.Clear();
        // The inherited connection is opened here if needed. This setup runs outside the try, so a
        // failure to open the connection or build the command reaches the caller.
        if(this.DbConn.State != ConnectionState.Open)
            this.DbConn.Open();

        DbDataAdapter dbadapt=this.DaoService.GetDBDataAdapter();
        this.ParamList.Add("@UserId",UserId);
        DbCommand dbCommand=this.DaoService.GetDbCommand(this.DbConn,sqlStr,ParamList);
        dbadapt.SelectCommand = dbCommand;
        DaoService.GetDBCommandBuilder(dbadapt);

        DataSet ds = new DataSet();

        try
        {
            dbadapt.Fill(ds);
            DataTable srcTable = ds.Tables[0];
            //生成数据条件

            string condition = "";
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (string s in widgetIdArray)
            {
                string widgetId = s.Split('^')[0];
                // Each item needs a '^', and each id may appear only once. An item without '^'
                // throws on index 1; an empty widgetIds gives a single empty item and throws the
                // same way. A repeated id makes dict.Add throw. In every such case the message
                // goes to errMsg and nothing is saved.
                string dataRowCount = s.Split('^')[1];
                // Ids are quoted with their single quotes doubled, so ids W1 and O'K give
                // 'W1','O''K', — the trailing comma is trimmed when the query is built.
                condition = condition + "'" + widgetId.Replace("'", "''") + "',";
                dict.Add(widgetId, dataRowCount);
            }
            sqlStr = MinoLix.Util.Str.SqlUtil.GetSelSql("WidgetId,ContainerId,WidgetIndex,WidgetClass,XmlSearchGroup,TitleText,DataRowCount,HeadImgUrl,WidgetUserStyle,IsAsync,IsEnable", "EMLayOutWidgets", "WidgetId in(" + condition.TrimEnd(',') + ")");
            DataSet widgetDS = this.DaoService.GetDBDataSet(sqlStr, null);
            DataTable distTable = widgetDS.Tables[0];

            foreach (KeyValuePair<string, string> kv in dict)
            {
                string escapedKey = kv.Key.Replace("'", "''");
                DataRow[] srcRows = srcTable.Select("WidgetId='" + escapedKey + "'");
                if (srcRows.Length > 0)
                {
                    srcRows[0].BeginEdit();
                    // A count that is not a valid integer makes int.Parse throw, which aborts the
                    // whole save before Update.
                    srcRows[0]["DataRowCount"] = int.Parse(kv.Value);
                    srcRows[0].EndEdit();
                }
                else
                {
                    DataRow drw = srcTable.NewRow();
                    // The id must exist in EMLayOutWidgets: for an unknown id Select returns an
                    // empty array, index 0 throws, and nothing is saved.
                    DataRow distRow = distTable.Select("WidgetId='" + escapedKey + "'")[0];
                    drw["UserId"] = UserId;
                    drw["WidgetId"] = distRow["WidgetId"];
                    drw["ContainerId"] = distRow["ContainerId"];
                    drw["WidgetIndex"] = distRow["WidgetIndex"];
                    drw["DataRowCount"] = int.Parse(kv.Value);
                    drw["IsAsync"] = distRow["IsAsync"];
                    drw["IsEnable"] = distRow["IsEnable"];
                    drw["XmlSearchGroup"] = distRow["XmlSearchGroup"];
                    drw["TitleText"] = distRow["TitleText"];
                    drw["WidgetClass"] = distRow["WidgetClass"];
                    drw["HeadImgUrl"] = distRow["HeadImgUrl"];

                    srcTable.Rows.Add(drw);
                }
            }

            //删除处理
            foreach (DataRow dr in srcTable.Rows)
            {
                // Delete only marks loaded rows as deleted and keeps them in Rows, so the loop can
                // go on. The rows added above are all in dict and are never deleted here.
                if (!dict.ContainsKey(dr["WidgetId"].ToString()))
                {
                    dr.Delete();
                }
            }

            // One Update call writes the changed counts, the new rows and the deletions.
            dbadapt.Update(ds);
            retVal = true;
        }
        catch (Exception ex)
        {
            // Unlike the other methods, this one returns the raw exception message, without
            // passing it through the shared exception handler.
            errMsg =ex.Message;
        }
        
        // retVal is true only when the save completes; on failure errMsg holds the message.
        return retVal;
    }

    #endregion

    #region 删除布局页面
    //删除布局页面
    public bool DeleteLayOut(string UserId, out string errMsg)
    {
        bool retVal = false;
        errMsg = "";
        try
        {
            ParamList.Clear();
            ParamList.Add("@UserId", UserId);
            string sqlDeleteStatementStr = MinoLix.Util.Str.SqlUtil.GetDelsql("EMLayOutUserConfig", "UserId=@UserId");
            int rowsAffected = DaoService.ExecuteNonQuery(CommandType.Text, sqlDeleteStatementStr, ParamList);
            // True only when at least one row was removed. A user with no rows gives false with an
            // empty errMsg, a case SaveLayOutConfig lets through.
            if (rowsAffected > 0)
            {
                retVal = true;
            }
        }
        catch (Exception ex)
        {
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        return retVal;
    }
    #endregion

    #region 获取构件
    //获取构件
    public bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
    {
        bool retVal = false;
        dataXml = "";
        errMsg = "";
        try
        {
            this.ParamList.Clear();
            this.ParamList.Add("@WidgetId", WidgetId);
            // Only an enabled widget is found; a missing or disabled id still returns true, with a
            // DataSet of no rows in dataXml.
            DataSet ds = DaoService.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMLayOutWidgets", "WidgetId=@WidgetId and IsEnable='1'"), ParamList);
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
            retVal = true;
        }
        catch (Exception ex)
        {
            errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            retVal = false;
        }
        return retVal;
    }

    /// <summary>
    /// Returns the DataSet directly from the table named by DBTableName.TB_EMSLWC, with no enabled
    /// filter and no exception handling, so errors reach the caller.
    /// </summary>
    public DataSet GetWidget(string WidgetId)
    {
        this.ParamList.Clear();
        this.ParamList.Add("@WidgetID", WidgetId);
        return DaoService.GetDBDataSet(MinoLix.Util.Str.SqlUtil.GetSelSql("*", DBTableName.TB_EMSLWC, "WidgetID=@WidgetID"), ParamList);
    }
    #endregion
}
