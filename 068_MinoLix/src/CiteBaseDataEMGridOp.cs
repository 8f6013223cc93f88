/*
 * Builds a non-editable EMGrid over a caller-supplied DataSet, sized by Width and Height and keyed
 * by KeyFieldName, with double-click enabled.
 */
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.EMGeneral;
using OpenFlashChart;
using MilaVan;

/// <summary>
/// 查询基础地址信息表的操作
/// </summary>
public class CiteBaseDataEMGridOp
{
    public CiteBaseDataEMGridOp()
    {
    }

   public EMGrid GetEMGridIns(ClientScriptManager csm, DataSet ds, string KeyFieldName, int Height, int Width)
   {
      EMGrid oEMGrid = new EMGrid();
      oEMGrid.ClientScript = csm;
      oEMGrid.ID = "citeBaseDataGrid";
      oEMGrid.SourceData = ds;
      oEMGrid.Width = Width;
      oEMGrid.ContentHeight = Height;
      oEMGrid.IsEditGrid = false;
      oEMGrid.KeyFieldName = KeyFieldName;
      oEMGrid.ClientInstanceName = "citeBaseDataGrid";
      oEMGrid.IsAppendDbClick = true;
      // Create runs after every property is set, and the grid is returned already created. Every
      // grid from this method gets the same ID and client name.
      oEMGrid.Create();
      return oEMGrid;
    }
}
