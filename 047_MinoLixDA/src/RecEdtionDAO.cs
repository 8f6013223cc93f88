/*
 * Reads revision history from a per-function log table whose name is LogRE followed by the
 * function number. For example, GNID 12 reads LogRE12. One method lists a source record's
 * revisions; the other returns the MasterDiff text of a single revision.
 */
using MinoLix.Util.Str;
using System.Data;
using MinoLix.DataBaseClient;


namespace MinoLix.DA
{
    public class RecEdtionDAO:DAOBase
    {
        public DataSet GetEditionInfo(int GNID, string SourceID)
        {
            // GNID is an int, so only digits are appended to the table name.
            string strLobID = "LogRE" + GNID.ToString();
            string strSQL = SqlUtil.GetSelSql("ID,SourceKeyID,RevisorID,Revisor,MasterDiff,LogDateTime", strLobID, "SourceKeyID=@SourceID");
            this.ParamList.Add("@SourceID",SourceID);
            DataSet ds = DaoService.GetDBDataSetWithSchema(strSQL, this.ParamList, SchemaType.Mapped);
            return ds;
        }

        public string GetDetailEditionInfoByID(int GNID, string ID)
        {
            string strLobID = "LogRE" + GNID.ToString();
            string strSQL = SqlUtil.GetSelSql("MasterDiff", strLobID, "ID=@ID");
            this.ParamList.Add("@ID", ID);
            return this.DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList).ToString();
        }

    }
}
