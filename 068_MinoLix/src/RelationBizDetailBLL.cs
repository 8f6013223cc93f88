/*
 * Business-layer front over RelationBizDetailDAL for reading, deleting, inserting and updating
 * related table rows. Each method creates a new DAL object, passes its arguments through unchanged
 * and returns whatever the DAL returns, so the class keeps no state between calls.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
public class RelationBizDetailBLL
{
    public RelationBizDetailBLL()
    {

    }
    /// <summary>
    /// The table name, condition field and value go to the DAL exactly as given, with no checking
    /// at this layer.
    /// </summary>
    public void DeleteRelationData(string tableName, string conditionFieldName, string conditionFieldVal)
    {
        RelationBizDetailDAL relationBizDetailDAL = new RelationBizDetailDAL();
        relationBizDetailDAL.DeleteRelationData(tableName, conditionFieldName, conditionFieldVal);
    }

    public DataSet GetRelationDataSet(string tableName, string conditionFieldName, string conditionFieldVal)
    {
        RelationBizDetailDAL relationBizDetailDAL = new RelationBizDetailDAL();
        return relationBizDetailDAL.GetRelationDataSet(tableName, conditionFieldName, conditionFieldVal);
    }

    /// <summary>
    /// The relation field name and value are passed along with the DataSet unchanged. Exceptions
    /// from the DAL are not caught here and reach the caller.
    /// </summary>
    public void UpdateDataSetToDB(DataSet ds, string relationfieldName, string relationfieldVal)
    {
        RelationBizDetailDAL relationBizDetailDAL = new RelationBizDetailDAL();
        relationBizDetailDAL.UpdateDataSetToDB(ds, relationfieldName, relationfieldVal);

    }
    public void InsertDataSetToDB(DataSet ds)
    {
        RelationBizDetailDAL relationBizDetailDAL = new RelationBizDetailDAL();
        relationBizDetailDAL.InsertDataSetToDB(ds);
    }
}
