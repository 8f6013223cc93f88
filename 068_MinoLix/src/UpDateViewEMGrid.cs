/*
 * Builds a read-only, zebra-striped EMGrid called UpViewGrid over the given DataSet. It centers
 * the 序号 and GNID headers, hides 编号 and 显示名称, and, depending on the language, hides the other two
 * language columns so only the chosen one shows.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MilaVan;
using System.Collections.Generic;
using MinoLix.ZalvoTra;


public class UpDateViewEMGrid
{
    public UpDateViewEMGrid()
    { }

    public MilaVan.EMGrid CreatUpViewEMGrid(System.Data.DataSet ds, int EmWith, int EmGHeidth, string language)
    {
        MilaVan.EMGrid tblMenu = new MilaVan.EMGrid();
        tblMenu.ID = "UpViewGrid";
        tblMenu.SourceData = ds;
        tblMenu.Width = EmWith;
        // The content area is 50 less than the height passed in; for example, 600 gives 550.
        tblMenu.ContentHeight = EmGHeidth - 50;
        tblMenu.IsEditGrid = false;
        tblMenu.ClientInstanceName = "UpViewGrid";
        tblMenu.ZebraCrossing = true;
        // The key field is the caption of the first column of the first table, so ds needs at
        // least one table with one column.
        tblMenu.KeyFieldName = ds.Tables[0].Columns[0].Caption.ToString();
        ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["序号"].CellAlign = "center";
        ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["GNID"].CellAlign = "center";

        ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["编号"].Visible = false;
        ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["显示名称"].Visible = false;
        // Any other language value hides none of the Chinese, English and FanTi columns, so all
        // three stay visible.
        switch (language)
        {
            case "Chinese":
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["English"].Visible = false;
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["FanTi"].Visible = false;
                break;
            case "English":
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["Chinese"].Visible = false;
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["FanTi"].Visible = false;
                break;
            case "FanTi":
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["English"].Visible = false;
                ((Dictionary<string, MilaVan.ControlStyle>)tblMenu.ControlHeadStyleSet)["Chinese"].Visible = false;
                break;
            default:
                break;
        }
        // Create runs last, after the source data and every style change have been set.
        tblMenu.Create();

        return tblMenu;

    }
}
