/*
 * Serves the batch business-transfer page, which moves responsibility for a set of records to a
 * chosen new handler. Page_Load first runs the base page load, then reads the module's function
 * code into FunCode and calls Translate. Translate swaps the public caption fields for localized
 * text. It also emits the confirm, success and failure prompts as client-side script variables,
 * which the page's script can show around the transfer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Util.Xml;
using MinoLix.Language;

public partial class WebPage_BatchRemove_BatchRemove : EMSessionPage
{
    /// <summary>
    /// Holds the module function code as text. It is set on every load, and being public it can be
    /// read from the page markup.
    /// </summary>
    public string FunCode;//获取session中screenfuncode

    /// <summary>
    /// These public captions start with Chinese defaults. Translate may overwrite each one through
    /// its ref arguments.
    /// </summary>
    public string strRemove = "批量业务移交";                        //批量移交
    public string strBroswe = "浏览要移交的数据";                        //浏览要移交的数据
    public string strPageOneRemindPanel = "BatchRemove";            //说明panel
    public string strExportRemoveBefore = "导出移交前数据";            //导出移交前数据
    public string strExportRemoveAfter = "导出移交后数据";             //导出移交后数据
    public string strClose = "关闭";                         //关闭
    public string strHandPepole = "接手人";                    //接手人
    public string strDescription1 = "批量业务移交说明：";                  //说明
    public string strDescription2 = "1、功能说明：批量数据责任人的移交，在此页面，您可以查看、导出移交前、后的数据。";
    public string strDescription3 = "2、注意事项：数据来源为调用该窗口所在的页面，数据筛选在调用页面进行。一旦移交完成则不能恢复。";
    public string strDescription4 = "3、操作方法：选择一个接手人，点击批量移交按钮，提示成功则移交完成。";
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The base load runs before EMModuleInfo is read and before translation starts.
        base.Page_Load(sender, e);
        FunCode = EMModuleInfo.FunCode.ToString();

        Translate(); 
    }

    private void Translate()
    {
        // The same field is passed as both ref arguments. Whatever the lookup writes to the
        // caption slot or the title slot ends up in this one string.
        GetEMLanguageRef(142, ref strRemove, ref strRemove);
        GetEMLanguageRef(109010, ref strBroswe, ref strBroswe);
        GetEMLanguageRef(109009, ref strPageOneRemindPanel, ref strPageOneRemindPanel);
        GetEMLanguageRef(667, ref strExportRemoveBefore, ref strExportRemoveBefore);
        GetEMLanguageRef(668, ref strExportRemoveAfter, ref strExportRemoveAfter);
        GetEMLanguageRef(124, ref strClose, ref strClose);
        GetEMLanguageRef(666, ref strHandPepole, ref strHandPepole);

        // Texts the client script needs are gathered here under numeric keys, each with a default.
        // They are then turned into JavaScript variables.
        MinoLix.Language.LanguageBase l = new MinoLix.Language.LanguageBase();
        l.Add(120, "导出文件");
        l.Add(105, "数据浏览");
        l.Add(140001,"选择员工");
        //"确定进行批量业务移交?"
        l.Add(109005, "确定进行批量业务移交?");
        //"批量业务移交成功！"
        l.Add(109004, "批量业务移交成功！");
        //"批量业务移交失败！"
        l.Add(109003, "批量业务移交失败！");

        RegisterLanguageVariableOperator regOp = new RegisterLanguageVariableOperator(l,this.UILanguageEntity,Language);
        // A fresh GUID key on each load means this block never shares a key with another
        // registration. This three-argument overload adds no script tags itself.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), regOp.GetJsVarList());
        
    }

}
