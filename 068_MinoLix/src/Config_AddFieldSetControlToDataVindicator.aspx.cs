/*
 * Shows the group box records of the current module in a grid, with localized button captions and
 * prompt texts. Page_Load runs the base session load, stores the GUID, page size, function code
 * and language in fields, then calls page_cmdSetControlTitle and BindData in that order. BindData
 * needs strCurrentFunCode and strLanguage already set. It parses the code to ask EMGroupBoxServer
 * for the records as XML, then renames column captions through EditDsCaption. It then builds the
 * grid with AddGroupEMGrid, registers the grid's script and places its FatherDiv inside
 * AddGroupEMGridDiv. When no XML comes back, the server's message is shown as a client alert
 * instead.
 */
#region ***系统头文件说明***

using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using System.Data;
using System.Data.SqlClient;
using MinoLix.OperateDataSet;
using MinoLix.EMData;
using MinoLix.EMGroupBox;
using MinoLix.CommonService;
using MilaVan;

#endregion
#region ***自定义类说明***
/// <summary>
/// 主要用于增加GroupBox控件上去
/// </summary> 
#endregion
public class EMSoft_Configure_ConfigAddFieldSetControlToDataVindicator : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    //新的GridView显示用到
    protected HtmlInputHidden HidGridWidth;
    protected HtmlInputHidden HidGridHeight;
    protected HtmlGenericControl AddGroupEMGridDiv;

    //增加网页控件声明
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Gives every caption field a Chinese default or an empty string, so each one holds a value
    /// before page_cmdSetControlTitle passes it by ref.
    /// </summary>
    public EMSoft_Configure_ConfigAddFieldSetControlToDataVindicator()
        : base()
    {
        strGUID = "";
        strFormTitle = " 增加GroupBox控件 ";

        strcmdAddName = "增加";
        strcmdAddTitle = "";
        strcmdEditName = "修改";
        strcmdEditTitle = "";
        strcmdDeleteName = "删除";
        strcmdDeleteTitle = "";
        strcmdCloseName = "关闭";
        strcmdCloseTitle = "";
        strLanguage = "";

        strAddGroupBox = "增加控件";
        strAmendGroupBox = "修改控件";
        strCurrentFunCode = "";

        StrDelfailed = "";
        StrDelSucces = ""; SeleChangeData = ""; SeleDelData = "";
    }
    /// <summary>
    /// Casts Context.Profile to DefaultProfile; the cast throws InvalidCastException if the profile
    /// has another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    public string strGUID;
    public string strFormTitle;

    public string strcmdAddName;
    public string strcmdAddTitle;
    public string strcmdEditName;
    public string strcmdEditTitle;
    public string strcmdDeleteName;
    public string strcmdDeleteTitle;

    public string strcmdCloseName;
    public string strcmdCloseTitle;
    public string strLanguage;

    public string strAddGroupBox;
    public string strAmendGroupBox;
    public string strCurrentFunCode;

    public string StrDelfailed;
    public string StrDelSucces;
    public string SeleChangeData;
    public string SeleDelData;
    public string PWidth, PHeight;
    #region ***自定义方法***

    #region --页面加载处理--
    //--页面加载处理--
    new protected void Page_Load(object sender, EventArgs e)
    {
        /*-------------- 基础设置 -------------*/

        base.Page_Load(sender, e);

        this.strGUID = this.GUID;
        PWidth = this.PageWidth.ToString();
        PHeight = this.PageHeight.ToString();

        HidGridWidth.Value = PWidth;
        // The grid height is the page height less 30, the same value BindData passes to
        // CreatAddGroupBoxGrid; with a PageHeight of 600 both get 570.
        HidGridHeight.Value = (this.PageHeight - 30).ToString();

        // Must be set before BindData, which parses it with int.Parse; a non-numeric value throws
        // FormatException there.
        this.strCurrentFunCode = this.EMModuleInfo.FunCode.ToString();
        string iUserID = this.EMSessionBaseInfo.CurrentUserID;
        this.strLanguage = this.EMSessionBaseInfo.Language;
        // Captions are looked up and the client language variables registered on every request,
        // postbacks included, because the markup reads the captions and a page's scripts are
        // registered anew each time; the constructor's Chinese defaults stay in place until
        // GetEMLanguageRef replaces them.
        page_cmdSetControlTitle();

        BindData();       
    }
    #endregion

    #region --设置窗体按钮标题--
    //设置窗体按钮标题
    public void page_cmdSetControlTitle()
    {

        // Each id fills a caption and a title by ref; where the same field is passed twice, both
        // outputs land in that one field.
        this.GetEMLanguageRef(102, ref this.strcmdAddName, ref this.strcmdAddTitle);
        this.GetEMLanguageRef(104, ref this.strcmdEditName, ref this.strcmdEditTitle);
        this.GetEMLanguageRef(106, ref this.strcmdDeleteName, ref this.strcmdDeleteTitle);
        this.GetEMLanguageRef(190006, ref this.strFormTitle, ref this.strFormTitle);
        this.GetEMLanguageRef(124, ref this.strcmdCloseName, ref this.strcmdCloseTitle);
        this.GetEMLanguageRef(190001, ref this.strAddGroupBox, ref this.strAddGroupBox);
        this.GetEMLanguageRef(190002, ref this.strAmendGroupBox, ref this.strAmendGroupBox);
        this.GetEMLanguageRef(506, ref this.StrDelfailed, ref this.StrDelfailed);
        this.GetEMLanguageRef(213, ref this.StrDelSucces, ref this.StrDelSucces);
        this.GetEMLanguageRef(261, ref this.SeleChangeData, ref this.SeleChangeData);
        this.GetEMLanguageRef(262, ref this.SeleDelData, ref this.SeleDelData);


        //设置js全局变量
        MinoLix.Language.LanguageBase js = new MinoLix.Language.LanguageBase();
        // Chinese default texts for the same ids as the delete and selection messages looked up
        // above, handed to RegisterLanguageVariableOperator to build the client-side variables.
        js.Add(506, "删除失败！");
        js.Add(213, "删除成功");
        js.Add(261, "请选择要修改的数据");
        js.Add(262, "请选择要删除的数据");

        RegisterLanguageVariableOperator LanguageJs = new RegisterLanguageVariableOperator(js, this.UILanguageEntity, this.Language);
        // A new Guid key on each call keeps this block from being dropped as a repeated type and
        // key pair; this overload adds no script tags, unlike the grid script in BindData, which
        // passes true.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), LanguageJs.GetJsVarList());
    }
    #endregion

    #region --绑定GroupBox数据--


    public void BindData()


    {


        DataSet ds = null;


        string xml1 = "";


        EMGroupBoxServer dserver = new EMGroupBoxServer();


        string msg;


        // The records come back as XML in xml1 and a message in msg; a null or empty xml1 sends
        // control to the alert branch.
        dserver.GetData(int.Parse(strCurrentFunCode), out xml1, out msg);


        if (!string.IsNullOrEmpty(xml1))


        {


            ds = OperateDataSet.ToDataSet(xml1);


            // Column captions are replaced before the DataSet is handed to the grid builder.
            EditDsCaption(ds, "EMUIOtherControl", strLanguage);


            AddGroupEMGrid creatgrd = new AddGroupEMGrid();
            EMGrid grd_MyGrid = creatgrd.CreatAddGroupBoxGrid(ds,this.PageWidth,this.PageHeight-30);

            grd_MyGrid.ClientScript = this.ClientScript;
            grd_MyGrid.RegScrollJs();

            this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grd_MyGrid.GetEMGridJs(), true);
            // The grid is built and added again on every request, postbacks included, because
            // ASP.NET does not keep controls added in code between requests.
            this.AddGroupEMGridDiv.Controls.Add(grd_MyGrid.FatherDiv);




        }


        else


        {


            MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;


            js.Initiator = this.Response;


            js.Alert(msg);


        }


    }


    #endregion


    #region --编辑字段标题--
    /// <summary>
    /// Fetches caption rows for the view and language, then for each column of the first table
    /// scans every caption row. It sets Caption from column 1 of any row whose column 0 equals the
    /// column name exactly, so if several rows match, the last one wins. For example, rows (GNID,
    /// Code) and (GNID, No.) leave GNID captioned No. A failed or empty lookup returns at once and
    /// leaves the captions as they were.
    /// </summary>
    private void EditDsCaption(DataSet ds, string m_ViewName, string strLanguage)
    {
        CalnoTro srv = new CalnoTro();
        bool bResult;

        string strXml, strMsg;
        bResult = srv.GetGridFieldCaption(m_ViewName, strLanguage, out strXml, out strMsg);
        if (bResult == false)
        {
            return;
        }
        if (strXml == "")
        {
            return;
        }

        DataSet dsFieldCaption = OperateDataSet.ToDataSet(strXml);
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {

            foreach (System.Data.DataRow dr in dsFieldCaption.Tables[0].Rows)
            {
                if (dr[0].ToString() == ds.Tables[0].Columns[i].ColumnName)
                {
                    ds.Tables[0].Columns[i].Caption = dr[1].ToString();
                }
            }

        }

    }
    #endregion
    #endregion
}
