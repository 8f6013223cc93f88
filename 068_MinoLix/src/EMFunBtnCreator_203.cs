/*
 * Appends the related-data button for function 203 to the shared button HTML buffer, but only in
 * browse mode and never for one configured company code.
 */
using System.Configuration;
using MinoLix.DBQuery;
using MinoLix.EMGeneral;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using MilaVan;

public class EMFunBtnCreator_203 : EMCreateBtnBaseClass
{
    public EMFunBtnCreator_203()
    {
    }

    public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
    {
        if (ConfigurationManager.AppSettings["UserCompanyCode"] == "ALNELIO")
        {
            return;
        }

        // Other open types append nothing. The cell's click handler passes '203' back to the page
        // script.
        if (funBtn.OpenType == "Browse")
        {
            EMDataVinditionButtonCreator btnCreator = new EMDataVinditionButtonCreator();

            btnCreator.Language = funBtn.Language;

            string xCc1 = " display:block; ";
            funBtn.StrAppend.Append("<td>" + btnCreator.EMCreateControls("186", "cmd_RelationDataInfo", "EspeciallyButtonOnclick('203','')", xCc1, "fjdocument.gif", funBtn.EMLanguageOp, "") + "</td>");
        }
    }
}
