/*
 * Creates a reminder's work object by type name. The type is loaded from the given assembly file
 * when that file exists, and from the executing assembly otherwise.
 */
using System.IO;
using System.Reflection;

namespace MinoLix.Remind
{
	/// <summary>
	/// 提醒工作助手
	/// </summary>
	public  class RemindDoWorkHelper
	{
		/// <summary>
		/// 获得工作接口
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="doWorkType"></param>
		/// <returns></returns>
		public IDowork GetRemindWork(string filePath,string doWorkType)
		{
			IDowork work = null;
			Assembly assembly=null;
			if (File.Exists(filePath))
			{
				assembly = Assembly.LoadFile(filePath);
			}
			else
			{
				assembly = Assembly.GetExecutingAssembly();
			}
			if (!string.IsNullOrEmpty(doWorkType))
			{
				// Returns null when the type name is empty or not found; the cast throws if the
				// type is not an IDowork.
				work = (IDowork)assembly.CreateInstance(doWorkType);
			}

			return work;
		}
	}
}
