/*
 * Reads and edits a three-level menu. First-level groups live in EMsysModuleGroup, keyed by
 * GroupId. Second-level menus live in EMsysMenuList, keyed by 序号 and tied to a group through
 * GroupId. Third-level entries live in EMModuleGroupConfig, are read back through TirdMenueView,
 * and are tied to a second-level menu by its name in MenuName. Because that link is by name,
 * UpdataMenuNameinThirdMenue carries a second-level rename over to the third level. Each method
 * clears the inherited ParamList before adding its own parameters, then runs one statement through
 * DaoService.
 */
using System;
using System.Text.RegularExpressions;
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.EMData;
using MinoLix.Util.Str;
using MinoLix.Util;
using MinoLix.Util.DS;

namespace MinoLix.DAL.MenueManageDAL {
	public class MenueDal:DAOBase {

        //根据groupid返回二级菜单
        public DataSet secondmenueselect(string groupid)
        {

            // Returns the second-level rows of one group, sorted by 序号.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMsysMenuList", "GroupID=@groupid","序号");
            this.ParamList.Clear();
            
            this.ParamList.Add("@groupid", groupid);
            
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }


        //获取一级菜单
        public DataSet firstmennueselect()
        {

            // The empty condition returns every first-level row, sorted by 序号; ParamList is still
            // cleared so no parameters left by an earlier call go with the query.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMsysModuleGroup","","序号");
            this.ParamList.Clear();
           
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }

        
        //获取第三级菜单
        public DataSet Thirdmennueselect(string str)
        {

            

            
            // Third-level rows whose MenuName equals str, that is, the children of the
            // second-level menu with that name, sorted by EMSort.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "TirdMenueView", "MenuName=@MenuName","EMSort");
            this.ParamList.Clear();
            
            this.ParamList.Add("@MenuName", str);
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }

        //根据一级名称获取GroupId
        public int Getsecondxuhaobyname(string str)
        {


            // Returns GroupId of the first row whose 功能组 equals str. With no match, Rows[0]
            // throws, and a null GroupId makes Convert.ToInt32 throw on DBNull. C# treats this
            // name and GetSecondxuhaobyname below as two separate methods because they differ in
            // letter case.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("GroupId", "EMsysModuleGroup", "功能组=@str");
            this.ParamList.Clear();
            
            this.ParamList.Add("@str", str);
            
            return Convert.ToInt32( DaoService.GetDBDataSet(sql,this.ParamList).Tables[0].Rows[0][0]);
        }
        //根据二级查找
        public int GetSecondxuhaobyname(string str)
        {
            // Returns 序号 of the first second-level row named str; it throws in the same way when
            // no row matches or the value is null.
            string sql = SqlUtil.GetSelSql("序号", "EMsysMenuList", "菜单名称=@str");
            this.ParamList.Clear();

            this.ParamList.Add("@str", str);

            return Convert.ToInt32(DaoService.GetDBDataSet(sql, this.ParamList).Tables[0].Rows[0][0]);
        }

        //根据groupid获取一条菜单信息
        public DataSet GetalinefromFirstMenue(string groupid)
        {

            string sql = SqlUtil.GetSelSql("*", "EMsysModuleGroup", "GroupId=@str");
            this.ParamList.Clear();
           
            this.ParamList.Add("@str", groupid);
            
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }
        //根据菜单名称获取
        public DataSet GetalinefromFirstMenuebyname(string str,string wuyiyi)
        {

            string sql = SqlUtil.GetSelSql("*", "EMsysModuleGroup", "功能组=@功能组");
            this.ParamList.Clear();
            this.ParamList.Add("@功能组", str);
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }
        //根据二级菜单编号返回一条信息
        public DataSet GetalinefromSecondMenue(string no)
        {
            
            string sql = SqlUtil.GetSelSql("*", "EMsysMenuList", "序号=@序号 ");
            this.ParamList.Clear();
            this.ParamList.Add("@序号", no);
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }


        //根据guid返回一条信息
        public DataSet GetalinefromThirdMenue(string guid)
        {

            string sql = SqlUtil.GetSelSql("*", "TirdMenueView", "GUID=@GUID");
            this.ParamList.Clear();
            
            this.ParamList.Add("@GUID", guid);

            return DaoService.GetDBDataSet(sql,this.ParamList);
        }
        public string GetEmsortByFunctionName(string functionname, string menuename)
        {

            
            // Both the function name and the menu name must match. The first row's EMSort is
            // returned as text; when DataSetUtil.IsEmpty reports no data the result is "", the
            // same value an empty EMSort would give.
            string sql = SqlUtil.GetSelSql("EMSort", "TirdMenueView", "功能名称=@功能名称 and MenuName=@MenuName");
            this.ParamList.Clear();
            this.ParamList.Add("@功能名称", functionname);
            this.ParamList.Add("@MenuName", menuename);
            DataSet ds = DaoService.GetDBDataSet(sql, this.ParamList);
            if (!DataSetUtil.IsEmpty(ds))
            {
                return ds.Tables[0].Rows[0]["EMSort"].ToString();
            }
            else
            {
                return "";
            }
        } 

        //根据一级菜单名字返回同名记录数
        public int GetnumofSamelineinFirstMenue(string name)
        {
            // Counts first-level rows with this 功能组 by loading them all and taking Rows.Count; 0
            // means the name is not in use yet.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMsysModuleGroup", "功能组=@功能组", "序号");
            this.ParamList.Clear();
            this.ParamList.Add("@功能组", name);
            return DaoService.GetDBDataSet(sql, this.ParamList).Tables[0].Rows.Count;
        }
        //根据二级菜单名字返回同名记录数
        public int GetnumofSamelineinSecondMenue(string name,string id)
        {
            // The count is scoped to one group, so a menu with the same 菜单名称 under another GroupId
            // is not counted.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMsysMenuList", "GroupId=@GroupId and 菜单名称=@菜单名称");
            this.ParamList.Clear();
            this.ParamList.Add("@GroupId",id);
            this.ParamList.Add("@菜单名称",name);
            return DaoService.GetDBDataSet(sql, this.ParamList).Tables[0].Rows.Count;
        }

        //根据三级菜单名字返回同名记录数
        public int GetnumofSamelineinThirdMenue(string name,string function)
        {

            // Counts third-level rows that pair this menu name with this function name; above 0
            // means that pairing already exists.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "TirdMenueView", "MenuName=@MenuName and 功能名称=@功能名称 ");
            this.ParamList.Clear();
            this.ParamList.Add("@MenuName", name);
            this.ParamList.Add("@功能名称", function);
           
            return DaoService.GetDBDataSet(sql, this.ParamList).Tables[0].Rows.Count;
        } 

        //根据三级菜单名字和功能名称返回guid
        public string GetGuidinThirdMenue(string name, string function)
        {

            // Uses the same filter as the count above; when several rows match, the first row's
            // GUID is returned, and "" when none does.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("GUID", "TirdMenueView", "MenuName=@MenuName and 功能名称=@功能名称 ");
            this.ParamList.Clear();
            
            
            
            this.ParamList.Add("@MenuName", name);
            this.ParamList.Add("@功能名称", function);
            DataSet ds = DaoService.GetDBDataSet(sql, this.ParamList);
            if (!DataSetUtil.IsEmpty(ds))
            {
                return ds.Tables[0].Rows[0]["GUID"].ToString();
            }
            else
            {
                return "";
            }
        }
        //更新第一级菜单的某一条
        public bool UpdatealineinFirstMenue(string menuename,string syname,string elname,string ftname, string groupid)
        {
            


            // GroupId selects the row and is not itself changed; the result is true when at least
            // one row was updated and false when no row has that GroupId.
            string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMsysModuleGroup", "功能组=@功能组,Chinese=@Chinese,English=@English,Fanti=@Fanti", "GroupId=@GroupId");

           
            this.ParamList.Clear();

            this.ParamList.Add("@功能组", menuename);
            this.ParamList.Add("@Chinese", syname);
            this.ParamList.Add("@English", elname);
            this.ParamList.Add("@Fanti", ftname);
            this.ParamList.Add("@GroupId", groupid);

            if (DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList) > 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
        //更新第二级菜单的某一条
        public bool UpdatealineinSecondMenue(string no, string menuename, string syname, string elname, string ftname,string groupid)
        {



           // Here GroupId is part of the SET list, so this update can move the menu under another
           // group, while 序号 selects the row.
           string sql= MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMsysMenuList", "菜单名称=@菜单名称,Chinese=@Chinese,English=@English,Fanti=@Fanti,GroupId=@GroupId", "序号=@no");
            
           
           
            this.ParamList.Clear();

            this.ParamList.Add("@菜单名称", menuename);
            this.ParamList.Add("@Chinese", syname);
            this.ParamList.Add("@English", elname);
            this.ParamList.Add("@Fanti", ftname);
            this.ParamList.Add("@no", no);
            this.ParamList.Add("@GroupId", groupid);

            if (DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList) > 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }
        //更新第三级菜单的某一条
        public bool UpdatealineinThirdMenue(string menuename,string funid,string emsort, string guid)
        {



            // Writes to EMModuleGroupConfig, the row being chosen by GUID, whereas the reads in
            // this class go through TirdMenueView.
            string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMModuleGroupConfig", "MenuName=@MenuName,FunId=@FunId,EMSort=@EMSort", "GUID=@GUID");
            this.ParamList.Clear();

            this.ParamList.Add("@MenuName", menuename);
            this.ParamList.Add("@FunId", funid);
            this.ParamList.Add("@GUID", guid);
            this.ParamList.Add("@EMSort", emsort);
            
            if (DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList) > 0)
            {
                return true;
            }

            else
            {
                return false;
            }
        }

        public void UpdataMenuNameinThirdMenue(string menuname, string newmenuename)
        {



            // Renames the link on every third-level row at once: all rows whose MenuName equals
            // menuname get newmenuename. The affected count is kept in x and not returned, so the
            // caller gets no result either way.
            string sql = SqlUtil.GetUpdatesql("EMModuleGroupConfig", "MenuName=@NewMenuName", "MenuName=@MenuName");
            
            this.ParamList.Clear();

            this.ParamList.Add("@MenuName", menuname);
            this.ParamList.Add("@NewMenuName", newmenuename);
            
            int x = DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            
        }

        //根据第一级菜单判断是否有二级菜单
        public System.Data.DataSet isExistSonMenueOfFirstMenue(string groupid )
        {


            // Returns the second-level rows of the group; an empty table means the group has no
            // child menus.
            string sql = SqlUtil.GetSelSql("*", "EMsysMenuList", "GroupId=@GroupId");
            this.ParamList.Clear();
            this.ParamList.Add("@GroupId", groupid);
            return DaoService.GetDBDataSet(sql, this.ParamList);

        }

        //根据二级菜单判断是否有第三级菜单
        public System.Data.DataSet isExistSonMenueOfSecondMenue(string name)
        {

           // Third-level entries are matched by MenuName, the second-level menu's name, since that
           // name is the link the third level keeps.
           string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMModuleGroupConfig", "MenuName=@MenuName");
            this.ParamList.Clear();
            this.ParamList.Add("@MenuName", name);
            return DaoService.GetDBDataSet(sql, this.ParamList);
            
        }

        //删除表中的任何一条记录
        public bool deletealineinMenue(string tablename,string no,string No)
        {

            // The table name and the key column name go into the SQL text itself, while the key
            // value goes in as @no. Both names must pass IsSafeIdentifier; otherwise the method
            // returns false without touching the database.
            if (!IsSafeIdentifier(tablename) || !IsSafeIdentifier(No))
            {
                return false;
            }

            // Example: tablename "EMsysMenuList", No "序号" and no "5" give a delete on 序号=@no with
            // @no set to "5". The result is true only when at least one row was removed.
            string sql = MinoLix.Util.Str.SqlUtil.GetDelsql(tablename, No + "=@no");
            
            this.ParamList.Clear();
            this.ParamList.Add("@no", no);
            if (DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts only non-null names made of word characters, dots and square brackets, such as
        /// "dbo.[EMsysMenuList]". In .NET, \w includes CJK letters, so "序号" passes; spaces, quotes,
        /// semicolons or an empty string fail.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return name != null && Regex.IsMatch(name, @"^[\w\.\[\]]+$");
        }

        //表中最大的序号的记录数
        public System.Data.DataSet GetMaxtNoFromMenue(string str, string tablename)
        {


            // No condition is passed, so the select runs over the whole table; ParamList is
            // cleared and stays empty.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(str, tablename);
            this.ParamList.Clear();
            return DaoService.GetDBDataSet(sql, this.ParamList);
        }
        //增加第一级菜单的某一条
        public bool FirstMenueAddItem(string no, string menuename, string Cname, string Ename, string Fname,string Groupid)
        {
            bool x = false;
            // The caller supplies both 序号 and GroupId, because nothing here generates them. x
            // stays false unless the insert reports at least one affected row.
            string sql = SqlUtil.GetInsertsql("EMsysModuleGroup", "序号,功能组,Chinese,English,FanTi,GroupID", "@序号,@功能组,@Chinese,@English,@FanTi,@GroupId");
            this.ParamList.Clear();
            this.ParamList.Add("@序号", no);
            this.ParamList.Add("@功能组", menuename);
            this.ParamList.Add("@Chinese", Cname);
            this.ParamList.Add("@English", Ename);
            this.ParamList.Add("@FanTi", Fname);
            this.ParamList.Add("@GroupId", Groupid);
            
            int y = DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            if (y > 0)
            {
                x = true;
            }
            return x;
        }

        //增加第二级菜单的某一条
        public bool SecondMenueAddItem(string no, string menuename, string Cname, string Ename, string Fname,string Groupid)
        {
            bool x = false;


            // Groupid ties the new second-level menu to its first-level group; the result is true
            // only when a row was inserted.
            string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMsysMenuList", "序号,菜单名称,Chinese,English,FanTi,GroupId", "@序号,@菜单名称,@Chinese,@English,@FanTi,@GroupId");
            
            
            this.ParamList.Clear();
            this.ParamList.Add("@序号", no);
            this.ParamList.Add("@菜单名称", menuename);
            this.ParamList.Add("@Chinese", Cname);
            this.ParamList.Add("@English", Ename);
            this.ParamList.Add("@FanTi", Fname);
            this.ParamList.Add("@GroupId", Groupid);
            
            int y =DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            if (y > 0)
            {
                x = true;
            }
            return x;
        }
        //增加第三级菜单的某一条
        public bool ThirdMenueAddItem(string menuename, string no, string EmSort,string funid)
        {
            bool x = false;
            // The no argument is stored as GUID, the key later used by GetGuidinThirdMenue,
            // GetalinefromThirdMenue and UpdatealineinThirdMenue. MenuName must equal the
            // second-level menu's name for the entry to be found under it.
            string sql =MinoLix.Util.Str.SqlUtil.GetInsertsql("EMModuleGroupConfig", "MenuName,GUID,EMSort,FunId", "@MenuName,@GUID,@EMSort,@FunId");
            this.ParamList.Clear();
            this.ParamList.Add("@MenuName", menuename);
            this.ParamList.Add("@GUID", no);
            this.ParamList.Add("@EMSort", EmSort);
            this.ParamList.Add("@FunId", funid);
            

            int y = DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            if (y > 0)
            {
                x = true;
            }
            return x;
        }

        public DataSet GetThirdMunueCollection()
        {
            // Lists every function name in SysModuleList, sorted by name.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能名称", "SysModuleList","","功能名称");
            this.ParamList.Clear();
            return DaoService.GetDBDataSet(strSql, this.ParamList);
        }
        public DataSet GetSecondMenueCollection()
        {
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("菜单名称", "EMsysMenuList", "", "菜单名称");
            this.ParamList.Clear();
            return DaoService.GetDBDataSet(strSql, this.ParamList);
        }

        public DataSet GetFirstMenueCollection()
        {
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能组", "EMsysModuleGroup", "", "功能组");
            this.ParamList.Clear();
            return DaoService.GetDBDataSet(strSql, this.ParamList);
        }

        public string GetThirdMenueFunidByFunction( string function)
        {

            // Returns the first matching 功能编号 as text, or "" when none matches; emptiness here is
            // a plain Rows.Count test rather than DataSetUtil.IsEmpty.
            string strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号", "SysModuleList", "功能名称=@功能名称");
            this.ParamList.Clear();
            this.ParamList.Add("@功能名称", function);
            DataSet ds = DaoService.GetDBDataSet(strSql, this.ParamList);
            if (ds.Tables[0].Rows.Count!=0)
            {
                return ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }
        
    }
}
