/*
 * Lets the user pick a target table for importing history data. Page_Load fetches the item list
 * for the current module, language and user, and fills importTableList with it. If the list is
 * empty or the fetch failed, the page instead writes a three-second countdown message, asks the
 * parent window to hide it, and ends the response. Otherwise the first item is preselected, and
 * Translate localizes the button and title strings and registers one client-side message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.Language;

public partial class ContractSoftWare_OtherModule_ImportHistoryData_ImportHistoryData : EMSessionPage
{
    /// <summary>
    /// 引用主网格数据 文件名
    /// </summary>
    public string strcmdImportMasterDataName = "引用主网格数据";

    /// <summary>
    /// 引用主网格数据 图片和提示信息
    /// </summary>
    public string strcmdImportMasterDataTitle = "引用主网格数据";

    /// <summary>
    /// 引用明细网格数据 文件名
    /// </summary>
    public string strcmdImportDeltailDataName = "引用明细网格数据";

    /// <summary>
    /// 引用明细网格数据 图片和提示信息
    /// </summary>
    public string strcmdImportDeltailDataTitle = "引用明细网格数据";

    /// <summary>
    /// 关闭 文件名
    /// </summary>
    public string strcmdCloseName = "关闭";

    /// <summary>
    /// 关闭 图片和提示信息
    /// </summary>
    public string strcmdCloseTitle = "关闭";

    /// <summary>
    /// 网页标题
    /// </summary>
    public string strFormTitle = "导入历史数据";

    /// <summary>
    /// 目标模块FunCode
    /// </summary>
    public string targetMainFunCode;

    /// <summary>
    /// 目标明细模块FunCode
    /// </summary>
    public string targetSubFunCode;

    public string currentUserId;

    public int Width;

    public int Height;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //获取数据信息
        DataSet ds = GetDataInfo(EMModuleInfo.FunCode, Language, this.UserID);

        targetMainFunCode = EMModuleInfo.FunCode.ToString();
        // The detail module's code comes from the page parameter SubFunCode, while the main code
        // is the current module's own.
        targetSubFunCode = XmlParam.GetParamValue("SubFunCode");
        // Sizes come from the host page size. For example, PageHeight 600 gives Height 564 and a
        // list height of 564 - 76 = 488px.
        Width = PageWidth - 10;
        Height = PageHeight - 36;
        importTableList.Style.Add("height", (Height - 76) + "px");
        currentUserId = UserID;
        
        //判断列表是否有模块
        MinoLix.Javascript.JavaScriptAdapter javascript = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        javascript.Initiator = Response;

        // Covers both the table-less DataSet from a failed call and a successful call that
        // returned no rows.
        if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
        {
            Response.Write("该模块没有配置<br>此窗口将在<span id='spanCount'>3</span>秒钟自动关闭...");
            // The script counts the span down once per second and calls parent.HideYM after three
            // seconds. Response.End stops the page, so nothing below runs.
            Response.Write("<script type=\"text/javascript\">"
                               + "setInterval(showTxt,1000);"
                               + "setTimeout(closeThis, 3000);"
                               + "function closeThis(){parent.HideYM();};"
                               + "function showTxt(){var count=document.getElementById('spanCount').innerHTML;document.getElementById('spanCount').innerHTML=parseInt(count)-1;}"
                               + "</script>");
            Response.Flush();
            Response.End();
            return;
        }

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // Column 0 is the item text and column 1 the item value.
            ListItem li = new ListItem(dr[0].ToString(), dr[1].ToString());
            importTableList.Items.Add(li);
        }
        
        if (importTableList.Items.Count > 0)
        {
            this.importTableList.SelectedIndex = 0;
        }

        Translate();
    }
    
    private void Translate()
    {
        //网页标题
        GetEMLanguageRef(203, ref strcmdImportMasterDataName, ref strcmdImportMasterDataTitle);
        GetEMLanguageRef(204, ref strcmdImportDeltailDataName, ref strcmdImportDeltailDataTitle);
        GetEMLanguageRef(124, ref strcmdCloseName, ref strcmdCloseTitle);
        GetEMLanguageRef(205, ref strFormTitle, ref strFormTitle);
        //国际化通用变量的转换 (json方式注册变量)
        MinoLix.Language.LanguageBase languageBase = new MinoLix.Language.LanguageBase();

        // Message 984 is registered as a client-side variable, with its Chinese text as the
        // default.
        languageBase.Add(984, "操作失败!");

        RegisterLanguageVariableOperator registerLanguage =
            new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerLanguage.GetJsVarList());
    }

    /// <summary>
    /// 读取目标模块项目列表信息
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="Language"></param>
    /// <param name="UserID"></param>
    /// <returns></returns>
    private DataSet GetDataInfo(int funCode, string Language, string UserID)
    {
        DataSet ds = new DataSet();

        AccessROServer acServer = new AccessROServer();

        string result;
        string error;

        // A failed call logs its error and returns an empty DataSet with no tables, which Page_Load treats as an empty list.
        if (acServer.GetImportHistoryDataService().GetDataItem(funCode, Language, UserID, out result, out error))
        {
            // The result string is parsed into the DataSet that Page_Load reads.
            ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(result);
        }
        else
        {
            Logger.Error(error);
        }
        return ds;
    }
}
