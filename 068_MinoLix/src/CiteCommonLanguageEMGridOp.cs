/*
 * Builds a non-editable EMGrid with double-click enabled over a caller-supplied DataSet. It hides
 * the EMGuid column and gives the EMRemark and EMBZ columns equal shares of the width.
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
/// 查询基础信息通用语言设置导出
/// </summary>
public class CiteCommonLanguageEMGridOp
{
    public CiteCommonLanguageEMGridOp()
    {
    }

   public EMGrid GetEMGridIns(ClientScriptManager csm,DataSet ds,string KeyFieldName,int Height,int Width)
   {
      EMGrid oEMGrid = new EMGrid();
      oEMGrid.ClientScript = csm;
      oEMGrid.ID = "citeCommonLanguageGrid";
      oEMGrid.SourceData = ds;
      oEMGrid.ControlHeadStyleSet["EMGuid"].Visible = false;
      oEMGrid.Width = Width;
      oEMGrid.ContentHeight = Height;
      oEMGrid.IsEditGrid = false;
      oEMGrid.KeyFieldName = KeyFieldName;
      oEMGrid.ClientInstanceName = "citeCommonLanguageGrid";
      oEMGrid.IsAppendDbClick = true;
      // Integer division splits Width minus 20 in half: Width 420 gives 200 for each column, and
      // Width 421 also gives 200 because the remainder is dropped.
      oEMGrid.ControlHeadStyleSet["EMRemark"].Width = (Width-20)/2;
      oEMGrid.ControlHeadStyleSet["EMBZ"].Width = (Width - 20) / 2;
      oEMGrid.Create();
      return oEMGrid;
    }
}
