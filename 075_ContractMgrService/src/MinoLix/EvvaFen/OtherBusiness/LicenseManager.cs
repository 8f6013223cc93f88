/*
 * Saves one qualification-file record into the 资质文件更新 table as an upsert, through an injected data
 * access object. SaveLicense takes the first row of the first table and looks it up by matching
 * the row's 编号 against the stored 资质编号. It then runs Update or Insert. Both methods build the same
 * parameter list and switch to a longer SQL text only when the row holds an attachment. Each
 * reports success when at least one row is affected.
 */
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using System;
using System.Data;
using System.Linq;
using MinoLix.AutoCodeRule;

namespace MinoLix.EvvaFen.OtherBusiness
{
    public class LicenseManager
    {
        /// <summary>
        /// Set once by the constructor and used for every query, execute and code-generation call.
        /// </summary>
        private IEMDataAccess dataAccess;
        
        public LicenseManager(IEMDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;

            // A null argument makes construction fail, so the other methods use dataAccess without
            // checking it.
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }

        }

        /// <summary>
        /// 保存资质文件的数据，有则更新，无则插入
        /// </summary> 
        public bool SaveLicense(DataSet ds)
        {
            // Null or row-less input, as judged by DataSetUtil, throws before any query runs.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                throw new ArgumentNullException("保存的数据为空");
            }
            
            string primaryKeyValue = ds.Tables[0].Rows[0]["资质文件编号"].ToString();

            string id = ds.Tables[0].Rows[0]["编号"].ToString();
            
            // Only the first row is saved. For example, a row whose 编号 is A1, with no stored row
            // whose 资质编号 is A1, goes to Insert; saving the same row again finds A1 and goes to
            // Update.
            if (IsExists(id))
            {
                return Update(ds.Tables[0].Rows[0]);
            }
            else
            {
                return Insert(ds.Tables[0].Rows[0]);
            }
       }

       /// <summary>
       /// 查询资质编号是否已存在
       /// </summary>
       private bool IsExists(string primaryKeyValue)
        {
            // Any returned row counts as existing; the key column here is 资质编号, not 编号.
            string sql = "select * from 资质文件更新 where 资质编号=@资质编号";

            EMParameterList ps = new EMParameterList();
            ps.Add("@资质编号", primaryKeyValue);

            DataSet ds = dataAccess.GetDBDataSet(sql, ps);

            return !DataSetUtil.IsEmptyRows(ds);
        }

       private bool Update(DataRow row)
       {
           byte[] buffer = null;
            // The row's table must contain an 附件 column, and a non-null value there must be a byte
            // array or the cast throws.
            if (row["附件"] != null && row["附件"] != DBNull.Value)
            {
                buffer = (byte[])row["附件"];
            }

            string sql = @"update 资质文件更新 set 资质文件编号=@资质文件编号,资质文件类别=@资质文件类别,供应商编号=@供应商编号,有效开始日期=@有效开始日期,有效结束日期=@有效结束日期,是否年检=@是否年检,是否提供原件=@是否提供原件,文件说明=@文件说明,资质证书名称=@资质证书名称,文件名称=@文件名称,经手人编号=@经手人编号,经手部门编号=@经手部门编号,责任人=@责任人,经手人=@经手人,经手部门=@经手部门,经营许可承包范围=@经营许可承包范围,颁发单位=@颁发单位 where 资质编号=@资质编号";

            EMParameterList ps = new EMParameterList();
            ps.Add("@资质文件编号", row["资质文件编号"].ToString());  
            ps.Add("@资质文件类别", row["资质文件类别"].ToString());   
            ps.Add("@供应商编号", row["供应商编号"].ToString());   
            ps.Add("@有效开始日期", row["有效开始日期"].ToString());    
            ps.Add("@有效结束日期", row["有效结束日期"].ToString());   
            // Null or DBNull flags are sent as false; other values go through bool.Parse on their
            // text, so True or false works while 1 or 0 throws.
            ps.Add("@是否年检", (row["是否年检"] != null && row["是否年检"]!=DBNull.Value)?bool.Parse(row["是否年检"].ToString()):false);    
            ps.Add("@是否提供原件", (row["是否提供原件"] != null && row["是否提供原件"] != DBNull.Value)?bool.Parse(row["是否提供原件"].ToString()):false);
            ps.Add("@文件说明", row["文件说明"].ToString());    
            ps.Add("@资质证书名称", row["资质证书名称"].ToString());   
            ps.Add("@文件名称", row["文件名称"].ToString());  
            // The WHERE key @资质编号 is fed from the row's 编号 column, the same value IsExists looked
            // up.
            ps.Add("@资质编号", row["编号"].ToString());
            ps.Add("@经手人编号", row["经手人编号"].ToString());
            ps.Add("@经手部门编号", row["经手部门编号"].ToString());
            ps.Add("@责任人", row["责任人"].ToString());
            ps.Add("@经手人", row["经手人"].ToString());
            ps.Add("@经手部门", row["经手部门"].ToString());
            ps.Add("@经营许可承包范围", row["经营许可承包范围"].ToString());
            ps.Add("@颁发单位", row["颁发单位"].ToString());


            // Without an attachment the shorter UPDATE leaves the stored 附件 unchanged instead of
            // overwriting it with null.
            if (buffer != null)
            {
                sql = "update 资质文件更新 set 资质文件编号=@资质文件编号,资质文件类别=@资质文件类别,供应商编号=@供应商编号,有效开始日期=@有效开始日期,有效结束日期=@有效结束日期,是否年检=@是否年检,是否提供原件=@是否提供原件,文件说明=@文件说明,资质证书名称=@资质证书名称,附件=@附件,文件名称=@文件名称,经手人编号=@经手人编号,经手部门编号=@经手部门编号,责任人=@责任人,经手人=@经手人,经手部门=@经手部门,经营许可承包范围=@经营许可承包范围,颁发单位=@颁发单位 where 资质编号=@资质编号";
                ps.Add("@附件", buffer);
            }
            
            return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, ps) > 0;
       }

       private bool Insert(DataRow row)
       {
           byte[] buffer = null;
           if (row["附件"] != null && row["附件"] != DBNull.Value)
           {
               buffer = (byte[])row["附件"];
           }

           string sql = "";

           //生成编号
           AutoCodeBuilder autoCodeBuilder = new AutoCodeBuilder();
           autoCodeBuilder.DataBaseInf = dataAccess;

           string newCode = "";
           // The stored 编号 becomes a newly generated code, while the incoming 编号 is saved as 资质编号,
           // which is what later lookups match.
           autoCodeBuilder.CreateNewCode("资质文件更新", "编号", out newCode);

           sql = @"insert into 资质文件更新 (编号,资质文件编号,资质文件类别,供应商编号,有效开始日期,有效结束日期,是否年检,是否提供原件,文件说明,资质证书名称,文件名称 ,资质编号,登记日期,修改日期,经手人编号,经手部门编号,责任人,经手人,经手部门,经营许可承包范围,颁发单位) values (@编号,@资质文件编号,@资质文件类别,@供应商编号,@有效开始日期,@有效结束日期,@是否年检,@是否提供原件,@文件说明,@资质证书名称,@文件名称 ,@资质编号,@登记日期,@修改日期,@经手人编号,@经手部门编号,@责任人,@经手人,@经手部门,@经营许可承包范围,@颁发单位)";


           EMParameterList ps = new EMParameterList();
           ps.Add("@编号", newCode);
           ps.Add("@资质文件编号", row["资质文件编号"].ToString());
           ps.Add("@资质文件类别", row["资质文件类别"].ToString());
           ps.Add("@供应商编号", row["供应商编号"].ToString());
           ps.Add("@有效开始日期", row["有效开始日期"].ToString());
           ps.Add("@有效结束日期", row["有效结束日期"].ToString());
           ps.Add("@是否年检", (row["是否年检"] != null && row["是否年检"] != DBNull.Value) ? bool.Parse(row["是否年检"].ToString()) : false);
           ps.Add("@是否提供原件", (row["是否提供原件"] != null && row["是否提供原件"] != DBNull.Value) ? bool.Parse(row["是否提供原件"].ToString()) : false);
           ps.Add("@文件说明", row["文件说明"].ToString());
           ps.Add("@资质证书名称", row["资质证书名称"].ToString());
           ps.Add("@文件名称", row["文件名称"].ToString());
           ps.Add("@资质编号", row["编号"].ToString());
           // 登记日期 is sent as text in yyyy-MM-dd form, while 修改日期 carries the full current
           // DateTime; Update sets neither column.
           ps.Add("@登记日期", DateTime.Now.ToString("yyyy-MM-dd"));           
           ps.Add("@修改日期", DateTime.Now);
           ps.Add("@经手人编号", row["经手人编号"].ToString());
           ps.Add("@经手部门编号", row["经手部门编号"].ToString());
           ps.Add("@责任人", row["责任人"].ToString());
           ps.Add("@经手人", row["经手人"].ToString());
           ps.Add("@经手部门", row["经手部门"].ToString());
           ps.Add("@经营许可承包范围", row["经营许可承包范围"].ToString());
           ps.Add("@颁发单位", row["颁发单位"].ToString());

           // With an attachment present a different insert is used; its column list also includes 附件.
           if (buffer != null)
           {
               sql = "insert into 资质文件更新 (编号,资质文件编号,资质文件类别,供应商编号,有效开始日期,有效结束日期,是否年检,是否提供原件,文件说明,资质证书名称,附件,文件名称 ,资质编号,登记日期,责任人,经手人编号,经手部门编号,修改日期,经手人,经手部门,经营许可承包范围,颁发单位) values (@编号,@资质文件编号,@资质文件类别,@供应商编号,@有效开始日期,@有效结束日期,@是否年检,@是否提供原件,@文件说明,@资质证书名称,@附件,@文件名称 ,@资质编号,@登记日期,@责任人,@经手人编号,@经手部门编号,@修改日期,@经手人,@经手部门,@经营许可承包范围,@颁发单位)";
               ps.Add("@附件", buffer);
           }

           return dataAccess.ExecuteNonQuery(System.Data.CommandType.Text, sql, ps) > 0;
       }
    }
}
