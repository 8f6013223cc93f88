/*
 * Shows a master grid keyed on 合同编号 with exportable detail rows. The FunID, SchemaID, Height and
 * Width parameters drive a DSTransform call that returns the master and detail data as XML. The
 * master table is bound to ASPxGridView1. Each detail table is listed in ddlDetailSelect and
 * stored in Session under its table name. When a detail grid opens, detailGrid_DataSelect saves
 * the master key in Session["KeyValue"]. detailGrid_DataBinding then filters the chosen detail
 * table by that key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;

public partial class WebPage_OutPutReport_Telbevik : EMSessionPage
{
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.DropDownList ddlDetailSelect;
    protected global::DevExpress.Web.ASPxGridView ASPxGridView1;
    protected global::DevExpress.Web.ASPxGridViewExporter gridExport;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    #region
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    private AccessROServer link;
    public int Height = 0;
    public int Width = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
        // All four parameters go through int.Parse, so a missing or non-numeric value throws.
        int FunId = int.Parse(XmlParam.GetParamValue("FunID"));
        int SchemeId = int.Parse(XmlParam.GetParamValue("SchemaID"));
        Height = int.Parse(XmlParam.GetParamValue("Height"));
        Width = int.Parse(XmlParam.GetParamValue("Width"));

        ASPxGridView1.Settings.ShowVerticalScrollBar = true;
        // The scroll height leaves 100 pixels for the rest of the page, for example Height 600
        // gives 450.
        ASPxGridView1.Settings.VerticalScrollableHeight = Height-100;

        string GUID = this.GUID;
        link = new AccessROServer();

        string ds = "";
        string dsDetailreturn;
        int detailtablecount;
        string strError;
        bool result = link.GetBrasaVelService().DSTransform(FunId, SchemeId, GUID, -100, out ds, out dsDetailreturn, out detailtablecount, out strError);
        if (result)
        {
            DataSet ds1 = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ds);
            DataSet ds2=MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsDetailreturn);
            SetDropDownData(ds2);
            // A master with rows must have 合同编号, or the page throws. An empty master is bound
            // without a key.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds1))
            {
                if (ds1.Tables[0].Columns.Contains("合同编号"))
                {
                    this.ASPxGridView1.KeyFieldName = "合同编号";
                }
                else
                {
                    throw new Exception("缺少主键合同编号字段！");
                }

            }
            this.ASPxGridView1.DataSource = ds1.Tables[0];
            this.ASPxGridView1.DataBind();
        }
        else
        {
            // A failed transform surfaces as an exception carrying the service's error text.
            throw new Exception(strError);
        }
    }



    //设置主表
    private void SetDropDownData(DataSet ds)
    {
        if (ds.Tables.Count > 0)
        {
            foreach (DataTable dt in ds.Tables)
            {
                this.ddlDetailSelect.Items.Add(new System.Web.UI.WebControls.ListItem(dt.TableName));
                Session[dt.TableName] = dt;
            }
        }

    }


    protected void btnXlsExport_Click(object sender, EventArgs e)
    {
        gridExport.WriteXlsToResponse();
    }

    protected void btnXlsxExport_Click(object sender, EventArgs e)
    {
        gridExport.WriteXlsxToResponse();
    }

    /// <summary>
    /// Stores the master row key as a string for the binding handler that follows.
    /// </summary>
    protected void detailGrid_DataSelect(object sender, EventArgs e)
    {
        object keyValue = (sender as ASPxGridView).GetMasterRowKeyValue();
        string keyValue1 = keyValue.ToString();
        Session["KeyValue"] = keyValue1;
    }



    //导出数据绑定
    protected void detailGrid_DataBinding(object sender, EventArgs e)
    {
        //获取ASPxGridView对象
        ASPxGridView detailGridView = (ASPxGridView)sender;

        string MasterTableName = ddlDetailSelect.SelectedItem.Text;
        DataTable dt1 = (DataTable)Session[MasterTableName];
        string KeyValue = Session["KeyValue"].ToString();

        DataRow[] rs = dt1.Select("合同编号='" + KeyValue.Replace("'", "''") + "'");
        DataTable dtDetail = dt1.Copy();
        dtDetail.Clear();

        foreach (DataRow r in rs)
        {
            dtDetail.ImportRow(r);
        }
        detailGridView.DataSource = dtDetail;

    }
}
