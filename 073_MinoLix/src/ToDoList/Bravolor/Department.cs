/*
 * Serializable data holder for one department's fields; DepartManager reads it to build its insert
 * and update statements.
 */
using System;
namespace MinoLix.ToDoList.Bravolor
{
	/// <summary>
	/// 实体类Department 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
	public class Department
	{
        /// <summary>
        /// Strings start as empty rather than null. A default-built object therefore makes
        /// DepartManager.Add include every optional column and makes Update write '' instead of
        /// null. The flag starts as true, which is stored as 1.
        /// </summary>
        public Department()
		{
            this.部门原始编号="";
            this.部门名称="";
            this.办公室="";
            this.电话="";
            this.传真="";
            this.电子邮件="";
            this.上级部门原始编号="";
            this.备注="";
            this.独立组织机构标志=true;
            this.部门排序 = "";
		}

		#region Model
        private string _部门原始编号;
        private string _部门名称;
        private string _办公室;
        private string _电话;
        private string _传真;
        private string _电子邮件;
        private string _上级部门原始编号;
        private string _备注;
        private bool _独立组织机构标志;
        private string  _部门排序;
		public string 部门原始编号
		{
			set{ _部门原始编号=value;}
			get{return _部门原始编号;}
		}
		public string 部门名称
		{
			set{ _部门名称=value;}
			get{return _部门名称;}
		}
		public string 办公室
		{
			set{ _办公室=value;}
			get{return _办公室;}
		}
		public string 电话
		{
			set{ _电话=value;}
			get{return _电话;}
		}
		public string 传真
		{
			set{ _传真=value;}
			get{return _传真;}
		}
		public string 电子邮件
		{
			set{ _电子邮件=value;}
			get{return _电子邮件;}
		}
		public string 上级部门原始编号
		{
			set{ _上级部门原始编号=value;}
			get{return _上级部门原始编号;}
		}
		public string 备注
		{
			set{ _备注=value;}
			get{return _备注;}
		}
		public bool 独立组织机构标志
		{
			set{ _独立组织机构标志=value;}
			get{return _独立组织机构标志;}
		}
        public string 部门排序
        {
            set { _部门排序 = value; }
            get { return _部门排序; }
        }
		#endregion Model

	}
}
