/*
 * Builds a read-only grid listing the advanced-search schemes saved for one user and view. The
 * constructor gets a service proxy from AccessROServer, and each grid request goes through
 * GetSchemeList. That method asks the service for the scheme list as a string and turns it into a
 * DataSet, and the grid is then set up on that DataSet. The same DataSet is also handed back
 * through the out parameter, including when it is null.
 */
using MinoLix.BL.ROService.AdvanceSearchServer;
using MinoLix.EMData;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;
using System.Data;
using MilaVan;
using System.Web;

public class AdvSearchSchemeListBiz
{
    public IAdvanceSearchService advSearchInvk;
    public AdvSearchSchemeListBiz()
    {
        advSearchInvk = new AccessROServer().GetAdvSerService();
    }

    //选择高级查询方案 带入高级查询方案名 返回表格
    public EMGrid GetAdvSerchSchemeListGrid(string userId, string viewName,HttpResponse Response,int height, int width,out DataSet otschemeList)
    {
        DataSet schemeList = null;
        schemeList = GetSchemeList(userId, viewName, Response);
        otschemeList = schemeList;
        // GetSchemeList returns null when the server call failed or no scheme exists; the grid
        // cannot be built without a list, so none is returned then.
        if (schemeList == null)
            return null;
        // Needs a first table with a 方案名称 column; only its caption shown in the grid changes, not
        // the column name used as a key below.
        schemeList.Tables[0].Columns["方案名称"].Caption = "高级查询方案名称";

        EMGrid grid = new EMGrid();
        grid.ID = "AdvSearchSchemeEMGrid";
        grid.ClientInstanceName = "AdvSearchSchemeEMGrid";
        grid.SourceData = schemeList;
        grid.IsEditGrid = false;
        // 编号 identifies rows for the grid even though control3 below hides that column from view.
        grid.KeyFieldName = "编号";
        grid.ContentHeight = height;
        grid.Width = width;
        grid.IsAppendDbClick = true;

        ControlStyle control1 = new ControlStyle();
        control1.Visible = false;
        grid.AddControlStyleSet("公开标志", control1);

        ControlStyle control2 = new ControlStyle();
        control2.Visible = true;
        control2.Width = 310;
        grid.AddControlStyleSet("说明", control2);

        ControlStyle control3 = new ControlStyle();
        control3.Visible = false;
        grid.AddControlStyleSet("编号", control3);

        ControlStyle control4 = new ControlStyle();
        control4.Width = 150;
        grid.AddControlStyleSet("方案名称", control4);

        grid.Create();
       
        return grid;
    }

    private DataSet GetSchemeList(string UserId, string ViewName,HttpResponse Response)
    {
        System.Data.DataSet elements = null;
        string data = "";
        string message = "";
        bool exit = false;
        // A false result returns null, whatever data holds; only a true result is converted.
        exit = advSearchInvk.GetExistMethod(UserId, ViewName, out data, out message);
        if (exit == false)
        {
            return null;
        }
        else
        { 
            elements = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(data);
        }
        return elements;
    }
}
