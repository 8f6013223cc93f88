/*
 * Renders the flow-navigation view for one tab as absolutely positioned HTML div elements.
 * CreateControl fetches the flow view XML from Navigation_Ser, converts it to a DataSet and passes
 * each row whose TabId matches the requested page to CreateMutilControl, which appends a div built
 * from the row's position, size, image and id. Rows whose EMGNID matches a module in the cached
 * SysModuleList become function tiles titled in the chosen language by FunTitle; the rest become
 * plain labelled boxes. The iPre fields are overwritten with each drawn control's geometry, so
 * after a call they describe the last one drawn.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MinoLix.EMData;
using EMDataCache;

/// <summary>
/// FlowNavCreator 得概要说明
/// </summary>
public class FlowNavCreator
{
    /// <summary>
    /// 表示搜索窗口的创建时输入框的默认宽度
    /// </summary>
    private const int iconDefaultTextControlwidth = 150;

    /// <summary>
    /// 表示搜索窗口的创建时的label的默认宽度
    /// </summary>
    private const int iconDefaultlabelwidth = 100;

    /// <summary>
    /// 表示搜索窗口的创建时的label的默认高度
    /// </summary>
    private const int iconDefaultlabelHeight = 20;

    /// <summary>
    /// 表示搜索窗口的创建时输入框的默认高度
    /// </summary>
    private const int iconDefaultTextControlheight = 100;

    /// <summary>
    /// 表示搜索窗口的创建时备注或图片框的默认高度
    /// </summary>
    private const int iconDefaultMemoOrImageControlheight = 60;

    /// <summary>
    /// 表示搜索窗口的创建时备注或图片框的默认宽度
    /// </summary>
    private const int iconDefaultMemoOrImageControlwidth = 510;

    /// <summary>
    /// 在控件创建时指定的控件的缺省位置-左右
    /// </summary>
    private const int iconDefaultTextControlFirstLeft = 120;

    /// <summary>
    /// 在控件创建时指定的控件的缺省位置-左右
    /// </summary>
    private const int iconDefaultTextControlSecontLeft = 300;

    /// <summary>
    /// 在控件创建时指定的控件的缺省位置-行与行之间位置
    /// </summary>
    private const int iconDefaultRowGap = 10;

    /// <summary>
    /// Set from the language argument on each CreateControl call.
    /// </summary>
    public string strLanguage = "";

    /// <summary>
    /// 存储前一次创建的控件的左位置
    /// </summary>
    ///
    public int iPreLeft = 340;

    /// <summary>
    /// 存储前一次创建的控件的上位置
    /// </summary>
    public int iPreTop = 20;

    /// <summary>
    /// 存储前一次创建的控件的高度
    /// </summary>
    public int iPreHeight = 100;

    /// <summary>
    /// 存储前一次创建的控件的宽度
    /// </summary>
    public int iPreWidth = 150;

    public string ControlType="";

    /// <summary>
    /// 用于给Key赋值
    /// </summary>
    public string strKeyFieldName="";

    /// <summary>
    /// 输出创建的控件
    /// </summary>
    /// <param name="EMGNID">功能编号</param>
    /// <param name="iCurrentPage">当前页面状态</param>
    /// <param name="strCurrentPage">当前页面(活动页)</param>
    /// <param name="strControlXml">输出创建的控件</param>
    /// <param name="sErrMessage">输出错误讯息</param>
    /// <returns>布尔值</returns>
    public bool CreateControl(Int32 EMGNID, string sLanguge, Int32 iCurrentPage, string strCurrentPage, out string strControlXml, out string sErrMessage, System.Web.HttpApplicationState Application)
    {
        StringBuilder sbControl = new StringBuilder();

        // Resets the shared position fields at the start of every call so values from a previous
        // call do not carry over; each matched row then replaces them.
        iPreLeft = 340;
        iPreTop = 20;
        iPreHeight = 20;
        iPreWidth = 200;
        
        // The method returns bResult, which is set to true once the flow view has been rendered
        // into strControlXml.
        bool bResult = false;

        strLanguage = sLanguge;

        // Both out parameters are assigned before the try block, so they hold empty strings even
        // when an exception is caught.
        sErrMessage = string.Empty;

        strControlXml = string.Empty;

        try
        {
            // The cache reads its data from the application state passed in; CreateMutilControl
            // uses it to look up modules by function ID.
            EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
            clientCache.DataCacheContainer = Application;

            System.Data.DataSet dsRetult = null;

            //创建页签信息
            Navigation_Ser UIPerson = new Navigation_Ser();

            string strXMLData;
            string errMessage;

            //读取数据
            if (UIPerson.GetEMFlowView(out strXMLData, out errMessage))
            {
                dsRetult = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXMLData);

                 int icount=0;
                 foreach (System.Data.DataRow dr in dsRetult.Tables[0].Rows)
                    {
                        // Only rows of the current tab are drawn, chosen by an exact string match
                        // against the TabId column.
                        if (dr["TabId"].ToString() == strCurrentPage)
                        {
                            CreateMutilControl(sLanguge, sbControl, dr, icount,clientCache);

                            icount++;
                        }
                    }
                    // The markup is copied to the out parameter only after every row has been
                    // drawn, so a failure partway through leaves strControlXml empty and bResult
                    // false.
                    strControlXml = sbControl.ToString();
                    bResult = true;

            }

        }

        catch (Exception ex)
        {
            // Any exception, such as a geometry value that int.Parse cannot read, ends up here as
            // a message and a false result.
            sErrMessage = ex.Message;
        }
        return bResult;
    }

    /// <summary>
    /// 在此函数中创建以DataRow形式存在 的一个控件
    /// </summary>
    /// <param name="sb">控件容器</param>
    /// <param name="dr">创建控件的数据</param>
    /// <param name="i">i</param>
    /// <param name="clientCache">数据缓存</param>
    private void CreateMutilControl(string language,StringBuilder sb, DataRow dr, int i, EMDataCache.EMClientDataCache clientCache)
    {
        // A null row adds nothing to the output.
        if (dr==null)
            return;

        
        // The four geometry columns must hold integer text; anything else throws, and
        // CreateControl catches it.
        int top = int.Parse(dr["ControlTop"].ToString());
        int left = int.Parse(dr["ControlLeft"].ToString());
        int width = int.Parse(dr["ControlWidth"].ToString());
        int height = int.Parse(dr["ControlHeight"].ToString());
        string controlId = dr["ControlID"].ToString();


        //初始默认值
        iPreLeft = left;
        iPreTop = top;
        iPreHeight = height;
        iPreWidth = width;

        //EMGridNavigator
        MinoLix.EMData.SysModuleList sysModuleList = clientCache.SysModuleList.FindFirst("FunctionID", int.Parse(dr["EMGNID"].ToString()));

        if (sysModuleList != null)
        {
            // Function tiles carry px units, z-index 1, a hand cursor, the localized title as
            // tooltip and a background image from the FlowNavFunction folder.
            sb.Append("<div title=\"" + FunTitle(language, sysModuleList) + "\"  id=\"" + controlId + "\" name=\"SaveControls\" class=\"drsElement drsMoveHandle\"  oncontextmenu=\"return false\"  style=\"" +
                "BORDER-RIGHT:#8ba7b6 1px solid; BORDER-TOP:#8ba7b6 1px solid;  BORDER-LEFT:#8ba7b6 1px solid;BORDER-BOTTOM:#8ba7b6 1px solid;" +
                "z-index:1;Height:" + height + "px;Width:" + width + "px;POSITION: absolute;LEFT: " + left + "px; TOP: " + top + "px;cursor:hand;" +
                " background-image: url(./../Images/FlowNavFunction/"+dr["ImgURL"].ToString()+"); background-repeat:no-repeat;background-position: center top; text-align: center;\">");

            // A caption strip pinned to the bottom edge repeats the localized title.
            sb.Append("<div style=\"position:absolute;BORDER-TOP:#8ba7b6 1px solid; left:0px; bottom:0px; margin:0px; padding:0px; width:100%;\">"+FunTitle(language,sysModuleList)+"</div>");

            sb.Append("</div>");

            return;
        }

        //不是EMGridNavigator
        sb.Append("<div  id=\"" + controlId + "\"  name=\"SaveControls\" oncontextmenu=\"return false\" class=\"drsElement drsMoveHandle\" nowrap style=\"" +
                    "BORDER-RIGHT:#8ba7b6 1px solid; BORDER-TOP:#8ba7b6 1px solid;  BORDER-LEFT:#8ba7b6 1px solid;BORDER-BOTTOM:#8ba7b6 1px solid;" +
                    "Height:" + height + ";Width:" + width + ";POSITION: absolute;LEFT: " + left + "; TOP: " + top + ";z-index:0; background-image: url(./../Images/FlowNavOther/" + dr["ImgURL"].ToString() + "); background-repeat:no-repeat;" +
                    "background-position: center top; color:blue; font-weight:bold;\">");
        
        sb.Append(dr["功能名称"].ToString());
        sb.Append("</div>");
    }


    /// <summary>
    /// 功能条的显示名称
    /// </summary>
    /// <param name="sLanguage"></param>
    /// <param name="moduleList"></param>
    /// <returns></returns>
    private string FunTitle(string sLanguage, MinoLix.EMData.SysModuleList moduleList)
    {
        // Only "English" and "FanTi" select other columns; any other value, the empty string
        // included, returns the Chinese name.
        switch (sLanguage)
        {
            case "English":
                return moduleList.English;
            case "FanTi":
                return moduleList.FanTi;
            default:
                return moduleList.Chinese;
        }
    }
}
