/*
 * Shows the association entries for one relationship mode and operator so they can be reordered.
 * Page_Load reads GUID, width and hight from the query string, plus RelationshipMode and
 * RelationOperator. It loads matching rows into RelationshipCurrentDS by relation model in mode
 * "1" or by relation operator in mode "2", and adds one list-box item per row. SortGridOp then
 * renders the same rows as a grid. Any exception is caught and only logged, so the page can end up
 * partly built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DevExpress.Web.Data;
using MinoLix.Language;
using MinoLix;
using MinoLix.EMData;
using MilaVan;


public partial class SortRelationshipPage : EMSessionPage
{
    private RemSysModuleAssociateConfigServiceOp RSACS;


    private string MainPageRelationshipMode;
    private string relationOperator;

    /// <summary>
    /// Assigned only in mode "1" or "2". With any other mode it stays null, and the loop below
    /// throws into the catch block.
    /// </summary>
    private DataSet RelationshipCurrentDS;//记录当前关联配置值
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
           
            RSACS = new RemSysModuleAssociateConfigServiceOp(Application);
            this.GUID = Request.QueryString["GUID"].ToString();
            // A missing width or hight converts to 0; non-numeric text throws and ends up in the
            // catch block.
            int pageWidth = Convert.ToInt32(Request.QueryString["width"]);
            int pageHight = Convert.ToInt32(Request.QueryString["hight"]);
            base.Page_Load(sender, e);
            this.funID.Value = EMModuleInfo.FunCode.ToString();



            MainPageRelationshipMode = XmlParam.GetParamValue("RelationshipMode");
            relationOperator = XmlParam.GetParamValue("RelationOperator");

            DataSet relationshipDs = RSACS.GetRelationshipContent(EMModuleInfo.FunCode, MainPageRelationshipMode);

            if (MainPageRelationshipMode == "1")
            {
                // Doubling single quotes escapes them inside a DataTable filter string literal.
                // The same escaped text goes to the service call and to the hidden field.
                relationshipDs.Tables[0].Select("关联模式='" + relationOperator.Replace("'", "''") + "'");
                RelationshipCurrentDS = RSACS.GetRelationshipContentByRelationModel(EMModuleInfo.FunCode, int.Parse(MainPageRelationshipMode), relationOperator.Replace("'", "''"));

                hidMainPageRelationshipMode.Value = MainPageRelationshipMode;
                hidrelationOperator.Value = relationOperator.Replace("'", "''");
            }
            if (MainPageRelationshipMode == "2")
            {
                relationshipDs.Tables[0].Select("关联操作=" + relationOperator);
                // In mode "2", RelationOperator must parse as an integer; otherwise int.Parse
                // throws and the exception is only logged.
                RelationshipCurrentDS = RSACS.GetRelationshipContentByRelationOperator(EMModuleInfo.FunCode, int.Parse(MainPageRelationshipMode), int.Parse(relationOperator));

                hidMainPageRelationshipMode.Value = MainPageRelationshipMode;
                hidrelationOperator.Value = relationOperator.Replace("'", "''");

            }

            foreach (DataRow dr in RelationshipCurrentDS.Tables[0].Rows)
            {

                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();


                // Each item shows 关联功能名称 and carries 编号 as its value, so the list follows the row
                // order of RelationshipCurrentDS.
                li.Text = dr["关联功能名称"].ToString();
                li.Value = dr["编号"].ToString();

                sLstBoxRelationModelList.Items.Add(li);


            }


            SortGridOp();



        }
        catch (Exception ex)
        {

            Logger.Debug(ex);
        }
    }


    private void SortGridOp()
    {

        // Preselects the first entry. The list has just been filled in Page_Load, so this has to
        // run after the loop.
        sLstBoxRelationModelList.SelectedIndex = 0;
        EMGrid RelationGrid = new EMGrid();

        RelationSortEMGridOp RelationGridOp = new RelationSortEMGridOp();


        TranslateDataSet TranslateRelationDs = new TranslateDataSet(RelationshipCurrentDS, EMModuleInfo.FunCode, Language, Application);
        // The grid is built from the translated RelationshipCurrentDS, so it shows the same rows
        // as the list box.
        RelationGrid = RelationGridOp.GetRelationGrid(TranslateRelationDs.TranslateBaseView(), 0);
        RelationGrid.ClientScript = ClientScript;

        RelationGrid.RegScrollJs();
        // A fresh GUID key keeps this block separate from any other registered scripts, and true
        // adds the script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), RelationGrid.GetEMGridJs(), true);
        div_sortRelationConfig.Controls.Add(RelationGrid.FatherDiv);



    }


}
