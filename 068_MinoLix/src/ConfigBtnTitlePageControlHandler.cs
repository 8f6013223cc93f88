/*
 * Answers a posted XML request that names an action in its ExecMode element, and only the
 * GetEMGridData action is handled. That action loads one page of button title configuration and
 * writes it back as the HTML of a grid table. ProcessRequest reads the page number and grid size
 * from the packet. GetGridData fetches that page and the total page count, and UseEMGrid builds
 * the grid and writes its markup to the response. When the load throws, an empty body is written
 * instead.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Xml;

using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.BaseBusiness;
using MinoLix.Handler;
using MinoLix.EMDBDControl;
using MinoLix.OperateDataSet;

public class ConfigBtnTitlePageControlHandler : HandlerBaseClass
{
    private string _GUID;

    public ConfigBtnTitlePageControlHandler()
    {
    }

    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(System.Web.HttpContext context)
    {
        HttpRequest m_request = context.Request;
        HttpResponse m_response = context.Response;
        HttpApplicationState m_application = context.Application;

        // The GUID query value must be present, because ToString is called on it directly; the
        // value is kept on the instance.
        this._GUID = m_request["GUID"].ToString();
        StreamReader read = new StreamReader(m_request.InputStream);
        string mPostdata = read.ReadToEnd();

        XmlDocument xmlData = XmlOperator.Load(mPostdata);

        //从数据包中获取要执行的方法
        string execMode = XmlOperator.GetInnerText(xmlData, "ExecMode");

        // Any other ExecMode, or none, matches no case and the response body stays empty.
        switch (execMode)
        {
            case "GetEMGridData":

                //当前页码
                int iCurrentPage = int.Parse(XmlOperator.GetInnerText(xmlData, "CurrentPage"));

                //GRID实际显示宽
                int iGridWidth = int.Parse(XmlOperator.GetInnerText(xmlData, "GridWidth"));

                // int.Parse throws on a missing or non-numeric value, so CurrentPage, GridWidth
                // and GridHeight must all arrive as integers.
                int iGridH = int.Parse(XmlOperator.GetInnerText(xmlData, "GridHeight"));

                //分页总数
                int iPageCount = 1;

                // The initial 1 is always overwritten, since GetGridData assigns its out parameter
                // on every path.
                DataSet result = GetGridData(iCurrentPage, out iPageCount);

                // Null only comes from an exception in GetGridData. A load that returns false
                // still yields an empty DataSet, so a grid is rendered for it.
                if (result != null)
                {
                    this.UseEMGrid(context, result, iGridWidth, iGridH,iPageCount);
                }
                else
                {
                    m_response.Write("");
                }
                break;
        }
    }

    /// <summary>
    /// 获取grid的数据。
    /// </summary>
    /// <param name="curPage">当前界面显示的页码</param>
    /// <param name="PageCount">返回总页数</param>
    /// <returns>dataset对象</returns>
    private DataSet GetGridData(int curPage, out int PageCount)
    {
        // Assigned first so the out parameter has a value even when the catch path returns.
        PageCount = 0;

        try
        {
            AccessROServer or=new AccessROServer();
            DataSet Fname = new DataSet();
            string strHead, strbody;
            // On success only the head string is turned into the DataSet, and PageCount comes
            // straight from LoadPagination.
            if (or.GetButtonTileConfig().LoadPagination(curPage, out PageCount, out strHead, out strbody))
            {
                Fname = OperateDataSet.ToDataSet(strHead);
                return Fname;
            }
            else
                return Fname;
        }

        catch
        {
            // Any exception, from the server call or from the conversion, becomes null, and the
            // caller then writes an empty body.
            return null;
        }
    }

    /// <summary>
    /// 设置EMGrid的相关属性
    /// </summary>
    private void UseEMGrid(HttpContext context, DataSet ds, int gridWidth, int gridh,int PageCount)
    {
        EMGrid m_grd = new EMGrid();
        m_grd.ID = "grd";
        m_grd.ClientInstanceName = "grd";
        m_grd.SourceData = ds;
        m_grd.Width = gridWidth;
        m_grd.ContentHeight = gridh;
        m_grd.IsEditGrid = false;
        m_grd.IsAppendDbClick = true;
        m_grd.PageCount = PageCount;

        // The AutoID column gets a hidden style, so it stays in the data but is not displayed.
        ControlStyle aControlStyle = new ControlStyle();
        aControlStyle.Visible = false;
        m_grd.AddControlStyleSet("AutoID", aControlStyle);

        // Create runs after every property is set and before the markup is read, so the settings
        // above take effect.
        m_grd.Create();

        context.Response.Write(m_grd.GetContentTableHtml());
    }
}
