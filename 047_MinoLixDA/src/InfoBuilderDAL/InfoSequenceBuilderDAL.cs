/*
 * Reads the TemplateXML text of one EMSLInfoSequenceBuilder row by ID.
 */
using System.Data;
using MinoLix.Util.Str;


namespace MinoLix.DA.InfoBuilderDAL
{
    public class InfoSequenceBuilderDAL:DAOBase
    {
        public string GetTemplateXML(string id)
        {
            // A null or empty id returns null without querying.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            string xml = null;
            DataSet ds = new DataSet();
            string sql = SqlUtil.GetSelSql("TemplateXML", "EMSLInfoSequenceBuilder", " ID=@ID");
            this.ParamList.Clear();
            this.ParamList.Add("@ID", id);
            ds = base.DataAccess.GetDBDataSet(sql, this.ParamList);
            // No row also gives null; only the first row is read.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull value becomes an empty string through ToString.
                xml = ds.Tables[0].Rows[0]["TemplateXML"].ToString();
            }
            return xml;
        }
    }
}
