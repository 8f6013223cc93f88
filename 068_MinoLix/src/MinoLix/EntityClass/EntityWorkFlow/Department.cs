/*
 * Plain mutable holder for a department: each property reads and writes its private field
 * unchanged, with strings null and bools false until set.
 */
namespace MinoLix.EntityClass.EntityWorkFlow
{
	public class Department
	{
		private string departmentId;
		private string departmentName;
		private bool isUse;
		/// <summary>
		/// Only the parent's id string is kept, not an object, so this class cannot walk up the
		/// tree by itself.
		/// </summary>
		private string parentDepartmentId;
		private bool isIndependent;

		public string DepartmentID
		{
			get
			{
				return this.departmentId;
			}
			set
			{
				this.departmentId = value;
			}
		}

		public string DepartmentName
		{
			get
			{
				return this.departmentName;
			}
			set
			{
				this.departmentName = value;
			}
		}

		public bool IsUse
		{
			get
			{
				return this.isUse;
			}
			set
			{
				this.isUse = value;
			}
		}

		public string PDepartmentID
		{
			get
			{
				return this.parentDepartmentId;
			}
			set
			{
				this.parentDepartmentId = value;
			}
		}

		public bool IsIndependent
		{
			get
			{
				return this.isIndependent;
			}
			set
			{
				this.isIndependent = value;
			}
		}
	}
}
