/*
 * Passes layout, widget and user-widget requests straight through to one LayOutWidgetDal created
 * in the constructor, adding no logic of its own. Each method returns the data layer's success
 * flag, with results as XML and failures as a message in out parameters; only the single-argument
 * GetWidget returns a DataSet instead.
 */
using System.Data;

public class LayOutWidgetBL
{
    private LayOutWidgetDal dal;

    public LayOutWidgetBL()
    {
        dal = new LayOutWidgetDal();
    }

    public bool GetLayOutContainers(out string dataXml, out string errMsg)
    {
        return dal.GetLayOutContainers(out dataXml, out errMsg);
    }

    public bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
    {
        return dal.GetUserWidgets(UserID, out dataXml, out errMsg);
    }

    public bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg)
    {
        return dal.GetUserWidget(userID, widgetID, out dataXml, out errMsg);
    }

    public bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
    {
        return dal.SaveLayOutConfig(UserId, strXMLConfig, out dataXml, out errMsg);
    }


    /// <summary>
    /// 保存用户选择的窗口标识
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="widgetIds"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool SaveUserWidget(string UserId, string widgetIds, out string errMsg)
    {
        // widgetIds is a single string handed on unchanged.
        return dal.SaveUserWidget(UserId, widgetIds, out errMsg);
    }

    public bool DeleteLayOut(string UserId, out string errMsg)
    {
        return dal.DeleteLayOut(UserId, out errMsg);
    }

    public bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
    {
        return dal.GetWidget(WidgetId, out dataXml, out errMsg);
    }

    /// <summary>
    /// 得到窗口数据集
    /// </summary>
    /// <param name="WidgetId"></param>
    public DataSet GetWidget(string WidgetId)
    {
        // This GetWidget overload returns the data layer's DataSet directly, with no success flag
        // or error message.
        return dal.GetWidget(WidgetId);
    }
}
