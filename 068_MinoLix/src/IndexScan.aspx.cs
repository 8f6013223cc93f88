/*
 * Shows the number of logged-in users, as the row count of the first table returned by
 * GetAllLoginUsers followed by a unit word from language id 9810058.
 */
using System;
using System.Data;

public partial class Contract_Main_IndexScan : EMAssistPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        MinoLix.MainPage.EMMainPageService mainPageServer = new MinoLix.MainPage.EMMainPageService();
        string strDataXml, strException;
        mainPageServer.GetAllLoginUsers(out strDataXml, out strException);

        DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strDataXml);

        // For example, 12 rows produce "12人" when the default unit text is kept.
        int count = ds.Tables[0].Rows.Count;

        string strMessage = "人";
        GetEMLanguageRef(9810058, ref strMessage, ref strMessage);

        div_online.InnerText = count + strMessage;
    }
}
