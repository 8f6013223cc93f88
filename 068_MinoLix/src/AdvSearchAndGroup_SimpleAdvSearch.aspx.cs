/*
 * Fills the field pickers of a simple advanced search from a data schema. The schema comes as XML
 * from a workflow service keyed by the funID query value. For each schema column, an option is
 * added and the column's type and max length are appended to comma lists. Those lists are then
 * stored in hidden fields, in option order, so the client side can look up a field's type and
 * length.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ServiceModel;
using MinoLix.EMData;

using MinoLix.Util;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Javascript;
using MinoLix.UrlUtil;
using Mirono.DEO;

using NLog;
using MinoLix.Language;

using MinoLix.LoginLogic;

using System.Text;

using Mirono.DEO.Typed;
using System.Data.OleDb;


public partial class WebPage_AdvSearchAndGroup_SimpleAdvSearch : EMSOABasePage
{
    public string strLeftParenthesis;
    public string strRightParenthesis;
    public string strLogic;
    public string strConditionalType;
    public string strOperationalSymbol;
    public string strCondition;
    public string strFieldValue;
    public string strFieldCaption;
    public string strSort;
    public string strFieldOperationalSymbol;
    public string strOk;
    public string strClose;
    public string strField;

    #region  页面单击事件
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Convert.ToInt32 turns a missing funID into 0, which is still sent to the schema service.
        int funId = Convert.ToInt32(this.Request.QueryString["funID"]);

        this.bindFields(funId);

        // The raw operateType query value is passed to the client unchanged.
        this.HidOperateType.Value = Request.QueryString["operateType"];

    }
    #endregion

    #region 方法
    /// <summary>
    /// 绑定下拉框中的内容
    /// </summary>
    /// <param name="funID"></param>
    private void bindFields(int funID)
    {
        StringBuilder sblen = new StringBuilder();
        StringBuilder sbType = new StringBuilder();
        StringBuilder sbeditMode = new StringBuilder();
        //加","为了下面的判断
        sblen.Append(",");
        sbType.Append(",");
        sbeditMode.Append(",");

        WFAccessROServer sa = new WFAccessROServer();
        string xmlData = "";
        string appTable = "";
        // The call returns a success flag and hands back the schema XML through xmlData.
        bool isCanRun = sa.WorkFlowConService().GetDataSchemaFunID(funID, out xmlData, out appTable);

        // When the service reports failure, the selects and hidden lists keep whatever they
        // already held.
        if (isCanRun == true)
        {

            DataSet dsSchema = DSXmlConvertor.GetDSFromXml(xmlData);

            this.FieldSelect.Items.Clear();
            this.FieldSelect.Items.Add(new ListItem("请选择"));

            // FieldsSelect gets only the placeholder; no columns are added to it here.
            this.FieldsSelect.Items.Clear();
            this.FieldsSelect.Items.Add(new ListItem("请选择"));

            string memoColumns = "";
            // Unlike the sort dialog, very large columns are still listed here.
            foreach (DataColumn DCol in dsSchema.Tables[0].Columns)
            {
                if (DCol.MaxLength > 200000000)
                {
                    memoColumns = memoColumns + DCol.ColumnName.ToString() + ",";
                }

                string dataType = DCol.DataType.Name.ToLower();
                string strFieldName2 = DCol.ColumnName;
                string fieldAlias2 = strFieldName2;
                // The caption is simply the column name; no alias lookup is done.
                AddFieldMetaToList(FieldSelect, sbType, sblen, DCol, fieldAlias2);
            }

            LoadFieldMessageInHidden(sblen, sbType);
        }

    }
    private void LoadFieldMessageInHidden(StringBuilder sblen, StringBuilder sbType)
    {
        this.Hid_FieldMaxlenList.Value = sblen.ToString();
        this.Hid_FieldTypeList.Value = sbType.ToString();
    }
    /// <summary>
    /// 将字段的相关信息加入到列表中去
    /// </summary>
    /// <param name="selectlist"></param>
    /// <param name="DCol"></param>
    private void AddFieldMetaToList(HtmlSelect selectlist, StringBuilder sbType, StringBuilder sblen, DataColumn DCol, string FieldCaption)
    {
        // For a string column "Name" with MaxLength 50, this adds an option with text and value
        // "Name", and the lists grow from "," to ",string," and ",50,".
        ListItem item = new ListItem();
        item.Text = FieldCaption;
        item.Value = DCol.ColumnName;

        selectlist.Items.Add(item);//将字段加入到列表中去
        // Type.Name has no namespace, so Int32 is stored as "int32".
        sbType.Append(DCol.DataType.Name.ToLower());
        sbType.Append(",");
        // Columns that are not strings usually report a MaxLength of -1, which is written as is.
        sblen.Append(DCol.MaxLength.ToString());
        sblen.Append(",");
    }
    #endregion
}
