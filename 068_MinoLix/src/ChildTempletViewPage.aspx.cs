/*
 * Shows one detail table of a bill template in a read-only grid, choosing the data source from the
 * TID and TempGUID parameters. A TID of "add" reads the pending data set from the application
 * store under TempGUID. Any other real TID reads the template's detail description and, if it is
 * non-empty, either parses its XML when TempGUID is "citepage" or loads from the application
 * store. The table named by Tablesname is bound and keyed by the detail key field looked up for
 * that table.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Xml;

using DevExpress.Web;
using DevExpress.Data;
using MinoLix.Util.Xml;
using EMDataCache;
using MinoLix.Javascript;
using MinoLix.BeldeVex;



public partial class WebPage_BillTempletManager_ChildTempletViewPage : EMSessionPage
{
    private BillTempletBll bl = new BillTempletBll();
    public string ChildGridView;
    public string Tablesname = "";
    public string TempGUID;
    public string KeyWord;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        DataSet TempDataSet = new DataSet();
        string tid = XmlParam.GetParamValue("TID");
        Tablesname = XmlParam.GetParamValue("Tablesname");
        TempGUID = XmlParam.GetParamValue("TempGUID");
        // A new GUID is written here on every request, postbacks included.
        TempStoreGUID.Value = Guid.NewGuid().ToString();
        // The grid is hidden by default; only the branches that bind data make it visible.
        ChildTemplet.Visible = false;
        if (Tablesname != "")
        {
            // Assumes the lookup returns at least one row; the first row's DetailTableKeyFieldName
            // becomes the grid key.
            KeyWord = bl.GetTableKeyWord(Tablesname).Tables[0].Rows[0]["DetailTableKeyFieldName"].ToString();
        }
        // A TID of "0", an empty TID or "null" means there is no template. In that case the grid
        // stays hidden and the column settings below are skipped.
        if (tid!="0" && tid != "" && tid != "null")
        {
            //新增查看子表模板
            if (tid == "add")
            {
                ApplicationDataSetStore asStore = new ApplicationDataSetStore(TempGUID, Context.Application);
                string strerr = "";
                DataSet ds = asStore.Load(out strerr);
                // The table is picked by name, so the loaded set must contain a table named
                // Tablesname.
                ChildTemplet.DataSource = ds.Tables[Tablesname];
                ChildTemplet.KeyFieldName = KeyWord;
                ChildTemplet.SettingsBehavior.AllowFocusedRow = true;
                ChildTemplet.DataBind();
                ChildTemplet.FocusedRowIndex = -1;
                ChildTemplet.Settings.ShowVerticalScrollBar = true;
                ChildTemplet.Settings.ShowHorizontalScrollBar = true;
                ChildTemplet.SettingsBehavior.AllowSort = false;
                ChildTemplet.Visible = true;
            }
            else//修改查看子表模板
            {
                TempDataSet = bl.GetBillByID(tid);
                XmlDocument temp = XmlOperator.Load(TempDataSet.Tables[0].Rows[0]["从表描述"].ToString());
                // An empty detail description hides the grid instead of binding it.
                if (TempDataSet.Tables[0].Rows[0]["从表描述"].ToString() != "")
                {
                    DataSet tem = new DataSet();
                    if (TempGUID == "citepage")//引用主数据类型的模板从这儿走
                    {
                        tem = DSXmlConvertor.GetDSFromXml(temp.OuterXml);
                        ChildTemplet.DataSource = tem.Tables[Tablesname];
                    }
                    else//单据类型的模板从这儿走
                    {
                        ApplicationDataSetStore asStore = new ApplicationDataSetStore(TempGUID, Context.Application);
                        string strerr = "";
                        tem = asStore.Load(out strerr);
                        ChildTemplet.DataSource = tem.Tables[Tablesname];
                    }
                    ChildTemplet.KeyFieldName = KeyWord;
                    ChildTemplet.SettingsBehavior.AllowFocusedRow = true;
                    ChildTemplet.DataBind();
                    ChildTemplet.FocusedRowIndex = -1;
                    ChildTemplet.Visible = true;
                    ChildTemplet.Settings.ShowVerticalScrollBar = true;
                    ChildTemplet.Settings.ShowHorizontalScrollBar = true;
                    ChildTemplet.SettingsBehavior.AllowSort = false;
                }
                else
                {
                    ChildTemplet.Visible = false;
                }
            }
            // A page size of int.MaxValue puts every row on a single page.
            ChildTemplet.SettingsPager.PageSize = int.MaxValue;
            ChildTemplet.Columns["DetailGUID"].Visible = false;//DetailGUID是自动产生的主键，应该是不可见的
        }

    }              
}
