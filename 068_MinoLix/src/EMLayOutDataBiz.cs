/*
 * Loads and saves a user's dashboard layout: containers, the widgets placed in them, and rendered
 * widget HTML. Reads go through the LayOutWidgetBL service. Its results arrive as XML strings, are
 * turned into DataSets and are copied column by column into EMLayOutContainer or EMLayOutWidget
 * objects. Widgets built by GetWidget and GetUserWidget also receive the cache container given to
 * the constructor. RefreshWidget and ApendWidget render a widget to an HTML string. Save and
 * delete methods return the service's error text instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;

using System.IO;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;

public class EMLayOutDataBiz
{
    /// <summary>
    /// Service used by every read and by the layout save and delete; SaveWidgetsConfig goes to
    /// LayOutWidgetDal instead.
    /// </summary>
    LayOutWidgetBL layoutSer;
    /// <summary>
    /// Object handed on as DataCacheContainer to widgets built by GetWidget and GetUserWidget.
    /// GetWidgetList does not set it.
    /// </summary>
    object CacheContainer;
    public EMLayOutDataBiz(object container)
    {
        layoutSer = new LayOutWidgetBL();
        CacheContainer = container;
    }

    public List<EMLayOutContainer> GetContainerList()
    {
        List<EMLayOutContainer> rtList = new List<EMLayOutContainer>();
        string strInfo = "";
        string strErrMsg = "";
        // A failed call raises the service's error text as an Exception. On success, every row
        // needs non-DBNull DivIndex, DivWidth and DivDisplay values, because Convert throws on
        // DBNull.
        if (layoutSer.GetLayOutContainers(out strInfo, out strErrMsg))
        {
            DataSet containersDS = OperateDataSet.ToDataSet(strInfo);

            foreach (DataRow dr in containersDS.Tables[0].Rows)
            {
                EMLayOutContainer cont = new EMLayOutContainer();
                cont.ContainerId = dr["ContainerId"].ToString();
                cont.DivIndex = Convert.ToInt32(dr["DivIndex"]);
                cont.DivWidth = Convert.ToDecimal(dr["DivWidth"]);                
                cont.DivClass = dr["DivClass"].ToString();
                cont.DivDisplay = Convert.ToBoolean(dr["DivDisplay"]);
                rtList.Add(cont);
            }
            return rtList;
        }
        else
            throw new Exception(strErrMsg);
    }

    public List<EMLayOutWidget> GetWidgetList(string UserID)
    {
        List<EMLayOutWidget> rtlist = new List<EMLayOutWidget>();

        string strInfo = "";
        string strErrMsg = "";
        // On failure the error text is dropped and the empty list is returned, the same result as
        // a user with no widgets.
        if (layoutSer.GetUserWidgets(UserID, out strInfo, out strErrMsg))
        {
            DataSet widgetDS = OperateDataSet.ToDataSet(strInfo);
            foreach (DataRow dr in widgetDS.Tables[0].Rows)
            {
                EMLayOutWidget widget = new EMLayOutWidget();
                widget.Widgetid = dr["Widgetid"].ToString();
                widget.ContainerId = dr["ContainerId"].ToString();
                widget.Closeenable = Convert.ToBoolean(dr["Closeenable"]);
                widget.Datarowcount = Convert.ToInt32(dr["DataRowCount"]);
                widget.Dragsortenable = Convert.ToBoolean(dr["Dragsortenable"]);
                widget.GNID = Convert.ToInt32(dr["GNID"]);
                widget.HeadImgUrl = dr["HeadImgUrl"].ToString();
                widget.Iframeurl = dr["Iframeurl"].ToString();
                widget.Ishtml = Convert.ToBoolean(dr["Ishtml"]);
                widget.Isiframe = Convert.ToBoolean(dr["Isiframe"]);
                widget.Titletext = dr["TitleText"].ToString();
                widget.Widgetclass = dr["Widgetclass"].ToString();
                widget.WidgetIndex = Convert.ToInt32(dr["WidgetIndex"]);
                widget.XmlSearchGroup = dr["XmlSearchGroup"].ToString();
                widget.InstanceName = dr["InstanceName"].ToString();
                widget.WidgetUserStyle = dr["WidgetUserStyle"].ToString();
                // Only EMInfoSequenceBuilderID and IsAsync accept DBNull, becoming null and false.
                // DBNull in a ToString column becomes an empty string. In a Convert column it
                // throws.
                widget.EMInfoSequenceBuilderID = dr["EMInfoSequenceBuilderID"]==DBNull.Value?null:dr["EMInfoSequenceBuilderID"].ToString();
                widget.IsAsync = dr["IsAsync"]==DBNull.Value?false:Convert.ToBoolean(dr["IsAsync"]);
                rtlist.Add(widget);
            }
        }
        return rtlist;
    }

    public string SaveLayOutConfig(string UserId, string strXMLConfig)
    {
        string strInfo = "";
        string strErrMsg = "";
        // The bool result and strInfo are discarded; only the error text reaches the caller.
        layoutSer.SaveLayOutConfig(UserId, strXMLConfig, out strInfo, out strErrMsg);
        return strErrMsg;
    }

    public string SaveWidgetsConfig(string UserId, string widgetIds)
    {
        string strErrMsg = "";
        LayOutWidgetDal dal = new LayOutWidgetDal();
        // Writes through the data-access layer directly rather than through layoutSer. widgetIds
        // is passed on unchanged.
        dal.SaveUserWidget(UserId,widgetIds, out strErrMsg);
        return strErrMsg;
    }

    public string SetDefaultLayOut(string UserId)
    {
        string strErrMsg = "";
        // Deletes the user's stored layout through the service and returns its error text as is.
        layoutSer.DeleteLayOut(UserId, out strErrMsg);
        return strErrMsg;
    }

    public string ApendWidget(string WidgetId, string SessionXml)
    {
        string errMsg = "";
        EMLayOutWidget widget = GetWidget(WidgetId, out errMsg);
        if (widget != null)
        {
            // The widget gets the parsed session XML before PreSetData. Its div is then built with
            // argument 0 and rendered into a string through HtmlTextWriter.
            widget.SessionXml = XmlOperator.Load(SessionXml);
            widget.PreSetData();
            HtmlGenericControl div = widget.CreateWidgetDiv(0);
            StringWriter strWT = new StringWriter();
            HtmlTextWriter htmlWT = new HtmlTextWriter(strWT);
            div.RenderControl(htmlWT);
            return strWT.ToString();
        }
        return errMsg;
    }

    public string RefreshWidget(string WidgetId, string WidgetWidth, string SessionXml, string GUID, int MoreRows = 1)
    {
        string errMsg = "";
        int width = 0;
        // An unparsable or empty width leaves width at 0, because TryParse writes 0 on failure.
        int.TryParse(WidgetWidth, out width);

        XmlDocument xmlDocument = XmlOperator.Load(SessionXml);
        // SessionXml must contain a CurrentUser element. Without one, the indexer yields null and
        // reading InnerText throws.
        string UserID = xmlDocument.GetElementsByTagName("CurrentUser")[0].InnerText;
        
        // Looks up the widget as stored for the user named in the session XML.
        EMLayOutWidget widget = GetUserWidget(UserID, WidgetId,out errMsg);
        if (widget == null)
        {
            widget = GetWidget(WidgetId, out errMsg);

            // 加载多行数据
            if (MoreRows > 1)
            {
                widget.Datarowcount = widget.Datarowcount * MoreRows;
            }
        }

        if (widget != null)
        {
            // SessionXml is parsed again, so the widget gets its own document. GUID and the parsed
            // width are set before PreSetData.
            widget.SessionXml = XmlOperator.Load(SessionXml);
            widget.GUID = GUID;
            widget.Width = width;
            widget.PreSetData();

            
            // 加载多行数据
            if (MoreRows > 1)
            {
                widget.Datarowcount = widget.Datarowcount * MoreRows;
            }

            // WidgetContentBuilder builds only the content control, not the outer widget div that
            // ApendWidget renders, and that control is rendered to an HTML string.
            HtmlControl Content = WidgetContentBuilder.CreatContent(widget);
            StringWriter strWT = new StringWriter();
            HtmlTextWriter htmlWT = new HtmlTextWriter(strWT);
            Content.RenderControl(htmlWT);
            return strWT.ToString();
        }

        return errMsg;
    }

    public EMLayOutWidget GetWidget(String WidgetId,out string errMsg)
    {
        string strInfo = "";

        EMLayOutWidget widget = new EMLayOutWidget();

        // If the service call fails, the blank widget is returned with errMsg holding the reason.
        // On success only the first row is copied, so an empty table throws.
        if (layoutSer.GetWidget(WidgetId, out strInfo, out errMsg))
        {
            DataSet widgetDS = OperateDataSet.ToDataSet(strInfo);
            DataRow dr = widgetDS.Tables[0].Rows[0];
                widget.Widgetid = dr["Widgetid"].ToString();
                widget.ContainerId = dr["ContainerId"].ToString();
                widget.Closeenable = Convert.ToBoolean(dr["Closeenable"]);
                widget.Datarowcount = Convert.ToInt32(dr["DataRowCount"]);
                widget.Dragsortenable = Convert.ToBoolean(dr["Dragsortenable"]);
                widget.GNID = Convert.ToInt32(dr["GNID"]);
                widget.HeadImgUrl = dr["HeadImgUrl"].ToString();
                widget.Iframeurl = dr["Iframeurl"].ToString();
                widget.Ishtml = Convert.ToBoolean(dr["Ishtml"]);
                widget.Isiframe = Convert.ToBoolean(dr["Isiframe"]);
                widget.Titletext = dr["TitleText"].ToString();
                widget.Widgetclass = dr["Widgetclass"].ToString();
                widget.WidgetIndex = Convert.ToInt32(dr["WidgetIndex"]);
                widget.XmlSearchGroup = dr["XmlSearchGroup"].ToString();
                widget.InstanceName = dr["InstanceName"].ToString();
                // Unlike GetWidgetList, this method does not read WidgetUserStyle.
                widget.EMInfoSequenceBuilderID = dr["EMInfoSequenceBuilderID"]==DBNull.Value?null:dr["EMInfoSequenceBuilderID"].ToString();
                widget.IsAsync = dr["IsAsync"]==DBNull.Value?false:Convert.ToBoolean(dr["IsAsync"]);
                widget.DataCacheContainer = this.CacheContainer;
        }
        return widget;
    }

    public EMLayOutWidget GetUserWidget(string userID, string widgetID, out string errMsg)
    {
        string strInfo = "";

        EMLayOutWidget widget = new EMLayOutWidget();

        // Uses the same column mapping as GetWidget, but the row comes from the copy of the widget
        // stored for that user.
        if (layoutSer.GetUserWidget(userID,widgetID, out strInfo, out errMsg))
        {
            DataSet widgetDS = OperateDataSet.ToDataSet(strInfo);
            DataRow dr = widgetDS.Tables[0].Rows[0];
            
            widget.Widgetid = dr["Widgetid"].ToString();
            widget.ContainerId = dr["ContainerId"].ToString();
            widget.Closeenable = Convert.ToBoolean(dr["Closeenable"]);
            widget.Datarowcount = Convert.ToInt32(dr["DataRowCount"]);
            widget.Dragsortenable = Convert.ToBoolean(dr["Dragsortenable"]);
            widget.GNID = Convert.ToInt32(dr["GNID"]);
            widget.HeadImgUrl = dr["HeadImgUrl"].ToString();
            widget.Iframeurl = dr["Iframeurl"].ToString();
            widget.Ishtml = Convert.ToBoolean(dr["Ishtml"]);
            widget.Isiframe = Convert.ToBoolean(dr["Isiframe"]);
            widget.Titletext = dr["TitleText"].ToString();
            widget.Widgetclass = dr["Widgetclass"].ToString();
            widget.WidgetIndex = Convert.ToInt32(dr["WidgetIndex"]);
            widget.XmlSearchGroup = dr["XmlSearchGroup"].ToString();
            widget.InstanceName = dr["InstanceName"].ToString();
            widget.IsAsync = dr["IsAsync"]==DBNull.Value?false:Convert.ToBoolean(dr["IsAsync"]);
            widget.EMInfoSequenceBuilderID = dr["EMInfoSequenceBuilderID"]==DBNull.Value?null:dr["EMInfoSequenceBuilderID"].ToString();

            widget.DataCacheContainer = this.CacheContainer;
        }
        return widget;
    }

    public string GetRemindSearchGUID(string dataXml, EMDataCache.EMClientDataCache clientCache)
    {
        string errMsg = "";
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(dataXml);
        // Every field is read by tag name from dataXml. strGNID must hold an integer, or the
        // Int32.Parse below throws.
        string widgetID = XmlOperator.GetInnerText(doc, "WidgetID");
        string strFieldVal = XmlOperator.GetInnerText(doc, "strFiledVal");
        string strLanguage = XmlOperator.GetInnerText(doc, "strLanguage");
        string strGUID = XmlOperator.GetInnerText(doc, "strGUID");
        string strGNID = XmlOperator.GetInnerText(doc, "strGNID");

        string userID = XmlOperator.GetInnerText(doc, "UserID");

        EMLayOutWidget widget = this.GetWidget(widgetID, out errMsg);

        XmlDocument doc1 = new XmlDocument();

        // The widget's XmlSearchGroup must be well-formed XML. The inner XML of each XMLCondition
        // element is joined, in document order, into one condition string.
        doc1.LoadXml(widget.XmlSearchGroup);
        XmlNodeList nodelist1 = doc1.GetElementsByTagName("XMLCondition");
        string ConditionStr = "";
        foreach (XmlNode node in nodelist1)
        {
            ConditionStr += node.InnerXml;
        }
        int remindDay = this.GetMyRemindDay(userID);
        // Placeholders are filled by plain text replacement. @strZrrCode becomes the user ID,
        // @Count+ becomes today plus the remind days, and @Fill becomes today. Both dates are
        // short date strings in the current culture. With the default of 7 days, @Count+ becomes
        // the date one week ahead.
        ConditionStr = ConditionStr.Replace("@strZrrCode", userID);
        ConditionStr = ConditionStr.Replace("@Count+", DateTime.Now.AddDays(remindDay).ToShortDateString());
        ConditionStr = ConditionStr.Replace("@Fill", DateTime.Now.ToShortDateString());

        {
            MinoLix.CreateSearchDataXml.EMGetSearchDataXml searchData = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
            // The finished condition goes to EMGetSearchDataXml together with the client cache,
            // language, GUID and GNID. The GUID it returns is passed back to the caller.
            string filterGuid = searchData.GetSearchXmlGuid(clientCache, "", strLanguage, strGUID, Int32.Parse(strGNID), ConditionStr);
            return filterGuid;
        }

       
    }

    private int GetMyRemindDay(string userID)
    {
        // The value 7 survives only when the config call fails or returns no rows. Once a row
        // exists, TryParse writes 0 into days if the first cell is not a number.
        int days = 7;
        AccessROServer acc = new AccessROServer();
        string strInfo = "";
        string strErrMsg = "";
        if (acc.GetPersonalityConfig().GetPersonalityConfig(userID, "DefaultRemindAheadDateNumber", out strInfo, out strErrMsg))
        {
            System.Data.DataSet dTmp = new System.Data.DataSet();
            dTmp = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strInfo);
            if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dTmp) && !MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dTmp))
            {
                int.TryParse(dTmp.Tables[0].Rows[0][0].ToString(), out days);
            }
        }
        return days;
    }
}
