using System.Web;
using MinoLix.EntityClass;
using System.Web.UI.WebControls;
using System.Web.UI;
using MinoLix.Translate;

/// <summary>
/// 自定义回调WorkFlow流程的运转方法
/// </summary>
public class ContidionSoaWorkFlow
{
    /// <summary>
    /// 返回至Client端，以便执行回调的函数
    /// </summary>
    public void ExectueContidionSOA(HttpContext context, string alertMsg)
    {
        // Picks the page according to the workflow translation setting: the non-SOA setting goes to
        // the older prompt page, and any other value goes to the conditional page.
        if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.NotSOATransfer)
        {
            //老版本

            PageUtil.GoPromptPage(context, alertMsg);
        } 
        else
        {
            //翻译版本。
            PageUtil.GoPageContidion(context, alertMsg);
        }

    }
}
