/*
 * Writes one qualification record from a DataSet row back to 资质文件更新, matching on 资质编号. SaveLicense
 * checks the DataSet and passes its first row to Update. Update picks one of two UPDATE statements
 * depending on whether the row carries attachment bytes.
 */
using System;
using MinoLix.DataBaseClient;
using System.Data;

namespace MinoLix.EvvaFen.OtherBusiness
{
    public class LicenseChangeManager
    {
        IEMDataAccess dataAccess;

        public LicenseChangeManager(IEMDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
            // A null data access object throws here, so the other methods use dataAccess without
            // their own checks.
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }

        public bool SaveLicense(DataSet ds)
        {
            // An empty DataSet throws ArgumentNullException. Otherwise only the first row of the
            // first table is saved.
            if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                throw new ArgumentNullException("保存的数据为空");
            }
            return Update(ds.Tables[0].Rows[0]);
        }
        #region 更新资质
        private bool Update(DataRow row)
        {
            byte[] bytes = null;
            if (row["附件"] != null && row["附件"] !=DBNull.Value)
            {
                // A non-null attachment value must be byte[], or this cast throws
                // InvalidCastException.
                bytes = (byte[])row["附件"];
            }
            string sql = "update 资质文件更新"
                + " set 资质文件编号=@资质文件编号,资质文件类别=@资质文件类别,供应商编号=@供应商编号,有效开始日期=@有效开始日期,有效结束日期=@有效结束日期,是否年检=@是否年检,是否提供原件=@是否提供原件,文件说明=@文件说明,资质证书名称=@资质证书名称,文件名称=@文件名称"
                + " where 资质编号=@资质编号";
            EMParameterList list = new EMParameterList();
            list.Add("@资质文件编号", row["资质文件编号"].ToString());
            list.Add("@资质文件类别", row["资质文件类别"].ToString());
            list.Add("@供应商编号", row["供应商编号"].ToString());
            list.Add("@有效开始日期", row["有效开始日期"].ToString());
            list.Add("@有效结束日期", row["有效结束日期"].ToString());
            // A null or DBNull flag becomes false. Any other value must parse as a boolean, so
            // text such as "1" throws FormatException.
            list.Add("@是否年检", (row["是否年检"]!=null&&row["是否年检"]!=DBNull.Value)&& bool.Parse(row["是否年检"].ToString()));
            list.Add("@是否提供原件", (row["是否提供原件"]!=null&&row["是否提供原件"]!=DBNull.Value)&& bool.Parse(row["是否提供原件"].ToString()));
            list.Add("@文件说明", row["文件说明"].ToString());
            list.Add("@资质证书名称", row["资质证书名称"].ToString());
            list.Add("@附件", row["附件"].ToString());
            list.Add("@文件名称", row["文件名称"].ToString());
            list.Add("@资质编号", row["资质编号"].ToString());
            if (bytes != null)
            {
                // When attachment bytes are present, this statement also sets 附件. Without them,
                // the stored attachment is left as it was.
                sql = "update 资质文件更新 set 资质文件编号=@资质文件编号,资质文件类别=@资质文件类别,供应商编号=@供应商编号,有效开始日期=@有效开始日期,有效结束日期=@有效结束日期,是否年检=@是否年检,是否提供原件=@是否提供原件,文件说明=@文件说明,资质证书名称=@资质证书名称,附件=@附件,文件名称=@文件名称"
                + " where 资质编号=@资质编号";
                list.Add("@附件", bytes);
            }
            // Returns true when at least one row was updated, and false when no row has the given
            // 资质编号.
            return dataAccess.ExecuteNonQuery(CommandType.Text, sql, list) > 0;
        }
        #endregion

        private bool Update(string licenseId, byte[] bytes)
        {
            string sql = "update 资质文件信息表 set 附件=@附件 where 资质文件编号=@资质文件编号";
            EMParameterList list = new EMParameterList();
            list.Add("@附件", bytes);
            list.Add("@资质文件编号", licenseId);
            return dataAccess.ExecuteNonQuery(CommandType.Text, sql, list) > 0;
        }
    }
}
