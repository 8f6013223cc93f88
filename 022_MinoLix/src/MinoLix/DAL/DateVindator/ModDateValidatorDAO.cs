/*
 * Reads every EMModuleDateValidateConfig row whose GNID equals the given function id, passing it
 * as the single @gnid parameter through DataAccess.
 */
using System.Data;
using System.Data.SqlClient;
using MinoLix.Util.Str;

namespace MinoLix.DAL.DateVindator {
	public class ModDateValidatorDAO : DA.DAOBase {
		public DataSet GetConfig(int funId) {
			string sql = SqlUtil.GetSelSql("*", "EMModuleDateValidateConfig", "GNID=@gnid");
			this.ParamList.Clear();
			this.ParamList.Add("@gnid", funId);

			return this.DataAccess.GetDBDataSet(sql, this.ParamList);
		}
	}
}
