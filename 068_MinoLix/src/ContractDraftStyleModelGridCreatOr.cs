/*
 * Builds read-only EMGrid controls that list contract draft styles. Style rows arrive as XML from
 * services reached through AccessROServer and are turned into a DataSet.
 * GetAllContractDraftStyleDS applies the column captions itself, while the template-specific grid
 * applies them after loading. The two all-styles grids share the same data and column widths and
 * differ in ID, size and whether double click is hooked up; every grid is fully configured before
 * Create() is called.
 */
using System.Data;

public class ContractDraftStyleModelGridCreatOr
{
    /// <summary>
    /// One service accessor per instance, shared by both data-loading methods.
    /// </summary>
    private AccessROServer ARS;
    public ContractDraftStyleModelGridCreatOr()
    {
        ARS = new AccessROServer();
    }
    //获取选择条款参考样式Grid
    public MilaVan.EMGrid GetContractItemStyleEMGrid()
    {
        DataSet ds = GetAllContractDraftStyleDS();
        MilaVan.EMGrid creator = new MilaVan.EMGrid();
        creator.SourceData = ds;
        SetColumnWidth(creator);
        creator.ID = "DraftStyleModel";
        creator.ClientInstanceName = "DraftStyleModel";
        creator.Width = 510;
        creator.ContentHeight = 135;
        creator.KeyFieldName = "StyleID";
        creator.IsEditGrid = false;
        creator.IsAppendDbClick = true;
        creator.Create();

        return creator;
    }

    //设定选择条款参考样式页面的Grid列宽
    private static void SetColumnWidth(MilaVan.EMGrid eGrid)
    {
        //样式ID
        eGrid.ControlHeadStyleSet["StyleID"].Width = 120;
        // StyleID gets a width but stays hidden; the widths below cover only the columns listed
        // here, and the indent columns are not touched.
        eGrid.ControlHeadStyleSet["StyleID"].Visible = false;
        //条款职责
        eGrid.ControlHeadStyleSet["itemDuty"].Width = 80;
        //字体名称
        eGrid.ControlHeadStyleSet["fontName"].Width = 80;
        //字体大小
        eGrid.ControlHeadStyleSet["fontSize"].Width = 80;
        //是否加下划线
        eGrid.ControlHeadStyleSet["fontUnderLine"].Width = 80;
        //是否加粗
        eGrid.ControlHeadStyleSet["fontBold"].Width = 80;
        //字体颜色
        eGrid.ControlHeadStyleSet["fontColor"].Width = 80;
        //字体位置
        eGrid.ControlHeadStyleSet["TextAlign"].Width = 80;
        //创建日期
        eGrid.ControlHeadStyleSet["CreateDate"].Width = 120;
    }


    private DataSet GetAllContractDraftStyleDS()
    {
        DataSet ds = new DataSet();
        string xmlStr;
        string errMsg;
        // When the call returns false, ds stays an empty DataSet with no tables, and the Tables[0]
        // lookup in DisposeDSCaption then throws.
        if (ARS.GetDraftStyleModelService().GetAllContractDraftStyleModel(out xmlStr, out errMsg))
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlStr);
        }
        DisposeDSCaption(ds);

        return ds;
    }

    /// <summary>
    /// Sets captions on thirteen columns of the first table, so that table must contain every named
    /// column; StyleID keeps its own name as its caption.
    /// </summary>
    public static void DisposeDSCaption(DataSet ds)
    {
        DataTable dtContract = ds.Tables[0];
        //样式ID
        dtContract.Columns["StyleID"].Caption = "StyleID";
        //条款职责
        dtContract.Columns["itemDuty"].Caption = "条款职责";
        //字体名称
        dtContract.Columns["fontName"].Caption = "字体名称";
        //字体大小
        dtContract.Columns["fontSize"].Caption = "字体大小";
        //是否加下划线
        dtContract.Columns["fontUnderLine"].Caption = "是否加下划线";
        //是否加粗
        dtContract.Columns["fontBold"].Caption = "是否加粗";
        //字体颜色
        dtContract.Columns["fontColor"].Caption = "字体颜色";
        //字体位置
        dtContract.Columns["TextAlign"].Caption = "字体位置";
        //创建日期
        dtContract.Columns["CreateDate"].Caption = "创建日期";
        //特殊缩进值
        dtContract.Columns["SpecialIndent"].Caption = "特殊缩进值";
        //特殊缩进样式
        dtContract.Columns["SpecialStyle"].Caption = "特殊缩进样式";
        //左缩进
        dtContract.Columns["LeftIndent"].Caption = "左缩进";
        //右缩进
        dtContract.Columns["RightIndent"].Caption = "右缩进";
    }

    /// <summary>
    /// Same data and widths as GetContractItemStyleEMGrid, but larger (640 by 265) and without
    /// IsAppendDbClick.
    /// </summary>
    public MilaVan.EMGrid GetItemStyleManageGrid()
    {
        DataSet ds = GetAllContractDraftStyleDS();
        MilaVan.EMGrid creator = new MilaVan.EMGrid();
        creator.SourceData = ds;
        SetColumnWidth(creator);
        creator.ID = "ItemStyleManageGrid";
        creator.ClientInstanceName = "ItemStyleManageGrid";
        creator.Width = 640;
        creator.ContentHeight = 265;
        creator.KeyFieldName = "StyleID";
        creator.IsEditGrid = false;
        creator.Create();

        return creator;
    }

    private DataSet GetGlobalSelectionItemStyleDS(string templateId)
    {
        DataSet ds = new DataSet();
        string xmlStr;
        string errMsg;
        // Unlike GetAllContractDraftStyleDS, no captions are set here; the caller sets them.
        if (ARS.GetSelectionStyleService().GetGlobalModuleItemStyle(templateId, out xmlStr, out errMsg))
        {
            ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlStr);
        }
        return ds;
    }

    public MilaVan.EMGrid GetGlobalSelectionItemStyleGrid(string templateId, string width, string height)
    {
        DataSet ds = GetGlobalSelectionItemStyleDS(templateId);
        DisposeDSCaption(ds);
        MilaVan.EMGrid creator = new MilaVan.EMGrid();
        creator.SourceData = ds;
        creator.ID = "GlobalStyleGrid";
        creator.ClientInstanceName = "GlobalStyleGrid";
        // Width and height arrive as strings, so a value such as "510" becomes 510, and a
        // non-numeric one makes int.Parse throw.
        creator.Width = int.Parse(width);
        creator.ContentHeight = int.Parse(height);
        // Rows are keyed by the "编号" column, which is hidden along with StyleID, "条款编号" and
        // itemDuty. SetColumnWidth below hides StyleID again but only sets a width on itemDuty, so
        // itemDuty stays hidden.
        creator.KeyFieldName = "编号";
        creator.IsEditGrid = false;
        creator.IsAppendDbClick = true;
        creator.ControlHeadStyleSet["编号"].Visible = false;
        creator.ControlHeadStyleSet["StyleID"].Visible = false;
        creator.ControlHeadStyleSet["条款编号"].Visible = false;
        creator.ControlHeadStyleSet["itemDuty"].Visible = false;

        #region 在公共选择页设置列宽和列属性
        SetColumnWidth(creator);
        #endregion
        creator.Create();
        return creator;
    }
}
