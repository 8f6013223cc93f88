/*
 * Serves a dialog that adds or edits one flow-navigation entry made of a tab sheet, a .gif icon
 * and, for function entries, a function ID. Page_Load reads OpenType, AddType and KeyVal from the
 * query string. On first load it fills the tab, image and function drop-downs through BindFunTab,
 * BindFunImg and BindFunList. In edit mode it first loads the record for KeyVal and preselects its
 * values. An EMGNID of 0 marks an entry without a function, which hides the function row and lists
 * icons from the other-image folder. cmdAddData_ServerClick sends the selected values through
 * Navigation_Ser and then calls the parent window's ref_gridData and HideYM.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using System.Data;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.EMData;


public partial class ContractSoftWare_Config_AddFunList : EMBasePage
{
    public string strdisplay = "";
    /// <summary>
    /// OpenType and KeyVal are re-read from the query string on every request, postbacks included,
    /// because cmdAddData_ServerClick depends on them.
    /// </summary>
    private string OpenType = "";
    private string KeyVal = "";
    /// <summary>
    /// Reassigned in each Page_Load to the shared JavaScriptAdapter instance with this page's
    /// Response as Initiator, so alert and close calls go through the current response.
    /// </summary>
    JavaScriptAdapter js;
    protected void Page_Load(object sender, EventArgs e)
    {
        js = JavaScriptAdapter.UniqueInstance;
        js.Initiator = this.Response;
        OpenType = Request.QueryString["OpenType"];
        string AddType = Request.QueryString["AddType"];
        KeyVal = Request.QueryString["KeyVal"];
        // Binding runs only on the first request; on postback the drop-downs keep their items and
        // selection from view state.
        if (!this.Page.IsPostBack)
        {
            // Any OpenType other than "Add" is treated as edit, and KeyVal must then parse as an
            // integer.
            if (OpenType == "Add")
            {
                this.BindFunTab();
                this.BindFunImg(AddType);
                // Only AddType "FunList" shows the function row; any other value, null included,
                // hides it.
                if (AddType != "FunList")
                {
                    this.trFun.Visible = false;
                }
                else
                {
                    this.BindFunList();
                }
            }
            else
            {
                
                DataSet ds = null;
                Navigation_Ser nDao = new Navigation_Ser();
                string ds_Xml;
                string errmsg;
                if (nDao.GetFlowControlById(Int32.Parse(KeyVal), out ds_Xml, out errmsg))
                {
                    ds = DSXmlConvertor.GetDSFromXml(ds_Xml);
                }
                else
                {
                    js.Alert(errmsg);
                    js.Close();
                    return;
                }

                // An empty first table means no record was found for KeyVal; only the first row is
                // used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow r = ds.Tables[0].Rows[0];

                    // BindFunTab must run before sel_Page.Value is set, so that the record's tab
                    // option exists to be selected.
                    this.BindFunTab();
                    sel_Page.Value = r["TabId"].ToString();

                    // AddType is derived from the stored EMGNID: 0 means an image-only entry
                    // (OtherPhotoList), any other ID a function entry, e.g. EMGNID 12 gives
                    // FunList and preselects function 12.
                    if (r["EMGNID"].ToString() == "0")
                    {
                        AddType = "OtherPhotoList";
                    }
                    else
                    {
                        AddType = "FunList";
                    }
                    this.BindFunImg(AddType);
                    this.sel_Photo.Value = r["ImgUrl"].ToString();

                    if (AddType != "FunList")
                    {
                        this.trFun.Visible = false;
                    }
                    else
                    {
                        this.BindFunList();
                        this.sel_FunCode.Value = r["EMGNID"].ToString();
                    }

                }
                else
                {
                    js.Alert("没有找到您要的数据!");
                    js.Close();
                }
            }
        }
    }

    /// <summary>
    /// Fills sel_Photo with the .gif file names of the other-image folder, or of the function-image
    /// folder when AddType is "FunList", and leaves the chosen relative folder in txtImgUrl; the
    /// other folder is always read first and is then replaced for FunList.
    /// </summary>
    private void BindFunImg(string AddType)
    {
        this.txtImgUrl.Value = "../Images/FlowNavOther/";
        String[] files = Directory.GetFileSystemEntries(Server.MapPath(this.txtImgUrl.Value), "*.gif");
        if (AddType == "FunList")
        {
            this.txtImgUrl.Value = "../Images/FlowNavFunction/";
            files = Directory.GetFileSystemEntries(Server.MapPath(this.txtImgUrl.Value), "*.gif");
        }

        for (int i = 0; i < files.Length; i++)
        {
            string imgFile = files[i];
            // Keeps only the text after the last backslash, e.g.
            // C:\site\Images\FlowNavFunction\a.gif gives a.gif, which is used as both option text
            // and value.
            string strName = imgFile.Substring(imgFile.LastIndexOf('\\') + 1);
            sel_Photo.Items.Add(new ListItem(strName, strName));
        }
    }

    /// <summary>
    /// Adds one sel_Page option per tab-sheet row, showing the Chinese column with TabSheetID as
    /// the value; if the service call fails it alerts, closes and adds nothing.
    /// </summary>
    private void BindFunTab()
    {
        //绑定分页
        DataSet ds1 = null;
        Navigation_Ser nDao = new Navigation_Ser();
        string dsXml;
        string errmsg;
        if (nDao.GetFlowNavTabSheet(out dsXml, out errmsg))
        {
            ds1 = DSXmlConvertor.GetDSFromXml(dsXml);
        }
        else
        {
            js.Alert(errmsg);
            js.Close();
            return;
        }

        foreach (DataRow r1 in ds1.Tables[0].Rows)
        {
            sel_Page.Items.Add(new ListItem(r1["Chinese"].ToString(), r1["TabSheetID"].ToString()));
        }
    }

    /// <summary>
    /// Reads the module list from the cache held in Application state and lists every module whose
    /// ExecuteMode is set and is not 其它功能, with FunctionID as the option value.
    /// </summary>
    private void BindFunList() 
    {
        //绑定功能列表
        EMClientDataCache cdc = new EMClientDataCache();
        cdc.DataCacheContainer = Application;
       var ds_FunList = cdc.SysModuleList;
        for (int i = 0; i < ds_FunList.Items.Count; i++)
        {
            if (!string.IsNullOrEmpty(ds_FunList[i].ExecuteMode) && ds_FunList[i].ExecuteMode != "其它功能")
            {
                sel_FunCode.Items.Add(new ListItem(ds_FunList[i].FunctionName, ds_FunList[i].FunctionID.ToString()));
            }
        }
    }

    /// <summary>
    /// Add mode inserts a new entry, while any other mode updates the entry KeyVal; only a
    /// successful add also closes the dialog.
    /// </summary>
    protected void cmdAddData_ServerClick(object sender, EventArgs e)
    {
        try
        {
            Navigation_Ser nDao = new Navigation_Ser();
            string errmsg;
            if (OpenType == "Add")
            {
                int EMGNID = 0;
                // An empty function selection, as when the function row is hidden, is saved as
                // EMGNID 0, which Page_Load later reads back as an image-only entry.
                if (!string.IsNullOrEmpty(sel_FunCode.Value))
                {
                    EMGNID = Int32.Parse(sel_FunCode.Value);
                }
                if (nDao.AddFlowFun(EMGNID, this.sel_Photo.Value, Int32.Parse(sel_Page.Value), out errmsg))
                {
                    js.Alert("保存成功!");
                    js.Close();
                }
                else
                {
                    js.Alert(errmsg);
                }
               
            }
            else
            {
                int EMGNID = 0;
                if (!string.IsNullOrEmpty(sel_FunCode.Value))
                {
                    EMGNID = Int32.Parse(sel_FunCode.Value);
                }
                if (nDao.UpdateFlowFunList(EMGNID, this.sel_Photo.Value, Int32.Parse(sel_Page.Value), Int32.Parse(KeyVal), out errmsg))
                {
                    js.Alert("修改成功!");
                }
                else
                {
                    js.Alert(errmsg);
                }                
            }

            // Reached after both success and failure of the service call, but not after an
            // exception, which the catch turns into a generic failure alert.
            Response.Write("<script>window.parent.ref_gridData();parent.HideYM();</script>");
        }
        catch
        {
            js.Alert("保存失败!");
        }
    }
}
