/*
 * Reads and writes the desktop layout tables: layout containers, widget definitions and the
 * placement of widgets for each user. Query results come back as XML built from a DataSet. Every
 * public method works the same way: its outputs start empty, its work runs in a try block, and any
 * exception becomes a logged message in errMsg with a false result. GetUserWidgets, GetUserWidget,
 * SaveLayOutConfig and GetWidget clear the inherited paraList before adding their own parameters.
 * SaveLayOutConfig calls DeleteLayOut before inserting the new rows, and GetUserWidget falls back
 * to GetWidget when the user has no stored row.
 */
using System;
using System.Data;
using System.Data.Common;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.Logic.MyDeskTopServer
{
  /// <summary>
  /// EMLayOutDal 。
  /// </summary>
  public class EmLayOutDal : DataAccessBase
  {
    /// <summary>
    /// Used only by DeleteLayOut to run its delete statement; the other methods query through the
    /// inherited dataAccessIntf.
    /// </summary>
    private DataServer dataServer;

    public EmLayOutDal()
    {
      dataServer = new DataServer();
    }
    /// <summary>
    /// Returns the rows of EMLayOutContainers whose DivDisplay is 1 as XML; the query has no
    /// parameters, so paraList is not touched.
    /// </summary>
    public bool GetLayOutContainers(out string dataXml, out string errMsg)
    {
      bool result = false;
      dataXml = "";
      errMsg = "";
      try
      {
        string layOutSql = SqlUtil.GetSelSql("*", "EMLayOutContainers", "DivDisplay=1");
        DataSet dsTabSheet = base.dataAccessIntf.GetDBDataSet(layOutSql);
        dataXml = DSXmlConvertor.GetXmlFromDS(dsTabSheet);
        result = true;
      }
      catch (Exception e)
      {
        // A failure in either the query or the XML conversion is logged here, its message is
        // returned, and dataXml stays empty.
        errMsg = ExceptionHandler.GetMessageAndLogByException(e);
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Returns the user's widget placement joined with each widget's definition, ordered by
    /// container and then by position within it.
    /// </summary>
    public bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
    {
      bool result = false;
      dataXml = "";
      errMsg = "";
      try
      {
        string userWidgetSql = SqlUtil.GetSelSql(@"W.GNID, W.IsIframe, W.IframeURL, W.IsHtml, W.DragSortEnable, W.CloseEnable,C.UserID, C.WidgetId, C.ContainerId, C.WidgetIndex, C.WidgetClass, C.IsAsync,
      W.XmlSearchGroup,W.InstanceName, C.TitleText, C.DataRowCount, C.HeadImgUrl,C.WidgetUserStyle", @"EMLayOutWidgets W INNER JOIN EMLayOutUserConfig C ON W.WidgetId = C.WidgetId", "C.UserID=@UserId", "C.ContainerId,C.WidgetIndex");
        paraList.Clear();
        paraList.Add("@UserId", UserID);
        DataSet ds = new DataSet();
        ds = base.dataAccessIntf.GetDBDataSet(userWidgetSql, paraList);
        // The user has no stored layout, so the method falls back to every widget whose IsEnable
        // is '1', ordered the same way, and the caller still gets a layout. This result has the
        // widget table's columns rather than the joined column list.
        if (ds.Tables[0].Rows.Count == 0)
        {
          ds = base.dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMLayOutWidgets", "IsEnable='1'", "ContainerId, WidgetIndex"), paraList);
        }
        dataXml = DSXmlConvertor.GetXmlFromDS(ds);
        result = true;
      }
      catch (Exception e)
      {
        errMsg = ExceptionHandler.GetMessageAndLogByException(e);
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Uses the same join as GetUserWidgets, narrowed to one widget of one user.
    /// </summary>
    public bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg)
    {
      bool result = false;
      dataXml = "";
      errMsg = "";
      try
      {
        string userWidgetSql = SqlUtil.GetSelSql(@"W.GNID, W.IsIframe, W.IframeURL, W.IsHtml, W.DragSortEnable, W.CloseEnable,C.UserID, C.WidgetId, C.ContainerId, C.WidgetIndex, C.WidgetClass, C.IsAsync,
      W.XmlSearchGroup,W.InstanceName, C.TitleText, C.DataRowCount, C.HeadImgUrl,C.WidgetUserStyle", @"EMLayOutWidgets W INNER JOIN EMLayOutUserConfig C ON W.WidgetId = C.WidgetId", "C.UserID=@UserId and C.WidgetId=@WidgetId", "C.ContainerId,C.WidgetIndex");
        paraList.Clear();
        paraList.Add("@WidgetId", widgetID);
        paraList.Add("@UserId", userID);
        DataSet ds = new DataSet();
        ds = base.dataAccessIntf.GetDBDataSet(userWidgetSql, paraList);
        // The user has not placed this widget, so the method returns the widget's default
        // definition from GetWidget and passes on its result and message.
        if (ds.Tables[0].Rows.Count == 0)
        {
          string widgetDataXml = "", widgetErrMsg="";
          if (GetWidget(widgetID, out widgetDataXml, out widgetErrMsg))
          {
             dataXml = widgetDataXml;
             result = true;
          }
          else
          {
            errMsg = widgetErrMsg;
            result = false;
          }
        }
        else
        {
          dataXml = DSXmlConvertor.GetXmlFromDS(ds);
          result = true;
        }
      }
      catch (Exception e)
      {
        errMsg = ExceptionHandler.GetMessageAndLogByException(e);
        result = false;

      }
      return result;
    }

    /// <summary>
    /// Replaces the user's whole layout: it deletes the stored rows, then inserts one row for each
    /// widget in the XML. The XML must yield a DataSet whose first table holds the widget rows and
    /// whose second table holds the style parts, paired by row position.
    /// </summary>
    public bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
    {
      // These two calls run before the try block, so an exception from them is not turned into
      // errMsg.
      DataSet FormXml = DSXmlConvertor.GetDSFromXml(strXMLConfig);
      DbConnection cn = base.dataAccessIntf.GetDbConn();
      bool result = false;
      dataXml = "";
      errMsg = "";
      try
      {
        // A false result with an empty errMsg does not stop the save; only a delete that reports a
        // message aborts it.
        if (!DeleteLayOut(UserId, out errMsg) && errMsg != "")
        {
          return false;
        }
        paraList.Clear();
        paraList.Add("@UserId", UserId);
        // The user's rows have just been deleted, so this select gives an empty table whose schema
        // the new rows are built on.
        string strSql = "select * from EMLayOutUserConfig where UserId=@UserId";
        DbCommand cmd = base.dataAccessIntf.GetDbCommand(cn, strSql, paraList);
        DbDataAdapter da = base.dataAccessIntf.GetDBDataAdapter();
        da.SelectCommand = cmd;
        // The command builder attached to the adapter generates the INSERT statement that
        // da.Update needs for the added rows.
        DbCommandBuilder cb = base.dataAccessIntf.GetDBCommandBuilder(da);
        DataSet ds = new DataSet();
        da.Fill(ds);
        int nRow = 0;
        foreach (DataRow dr in FormXml.Tables[0].Rows)
        {
          // Row nRow of the second table supplies the style for row nRow of the first. If the
          // second table has fewer rows, the indexer throws and the catch returns false before
          // da.Update has written anything.
          DataRow paraDr = FormXml.Tables[1].Rows[nRow];
          // Example: Widget a, WidgetHead b and WidgetContent c give
          // <root><Widget>a</Widget><WidgetHead>b</WidgetHead><WidgetContent>c</WidgetContent></root>.
          string WidgetUserStyle="<root><Widget>"+paraDr["Widget"].ToString()+"</Widget><WidgetHead>"
            +paraDr["WidgetHead"].ToString()+"</WidgetHead><WidgetContent>"+paraDr["WidgetContent"].ToString()
            +"</WidgetContent></root>";//将<Widget,<WidgetHead,<WidgetContent三个标记拼接一下保存
          DataRow NewRow = ds.Tables[0].NewRow();
          NewRow["UserID"] = dr["UserID"];
          NewRow["ContainerID"] = dr["ContainerID"];
          NewRow["WidgetID"] = dr["WidgetID"];
          NewRow["WidgetIndex"] = dr["WidgetIndex"];
          NewRow["WidgetClass"] = dr["WidgetClass"];
          NewRow["TitleText"] = dr["TitleText"];
          NewRow["DataRowCount"] = dr["DataRowCount"];
          NewRow["HeadImgUrl"] = dr["HeadImgUrl"];
          NewRow["WidgetUserStyle"] = WidgetUserStyle;
          ds.Tables[0].Rows.Add(NewRow);
          nRow++;
        }
        // Sends every added row to the database through the generated INSERT command.
        da.Update(ds);
        result = true;
      }
      catch (Exception e)
      {
        errMsg = ExceptionHandler.GetMessageAndLogByException(e);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Deletes every EMLayOutUserConfig row of the user through dataServer; the result and errMsg
    /// come straight from ExcuteSQL.
    /// </summary>
    public bool DeleteLayOut(string UserId, out string errMsg)
    {
      bool result = false;
      errMsg = "";
      try
      {
        paraList.Add("@UserId", UserId);
        string strSql = SqlUtil.GetDelsql("EMLayOutUserConfig", "UserId=@UserId");
        result = dataServer.ExcuteSQL(strSql, paraList, out errMsg);
      }
      catch (Exception e)
      {
        errMsg = ExceptionHandler.GetMessageAndLogByException(e);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Returns one widget's definition, and only if its IsEnable is '1'. An unknown or disabled id
    /// still gives true, with XML built from an empty table.
    /// </summary>
    public bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
    {
      bool result = false;
      dataXml = "";
      errMsg = "";
      try
      {
        paraList.Clear();
        paraList.Add("@WidgetId", WidgetId);
        DataSet ds0 = base.dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("*", "EMLayOutWidgets", "WidgetId=@WidgetId and IsEnable='1'"), paraList);
        dataXml = DSXmlConvertor.GetXmlFromDS(ds0);
        result = true;
      }
      catch (Exception ex)
      {
        errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
        result = false;
      }
      return result;
    }


  }
}
