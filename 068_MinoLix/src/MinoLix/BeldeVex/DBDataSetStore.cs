using System.Data;

namespace MinoLix.BeldeVex
{
	/// <summary>
	/// 描述：DB存取，目前有DBDataSetStore
	/// </summary>
	public class DBDataSetStore:ITempDataSetStore
	{
		string _key;
		/// <summary>
		/// 临时数据Key
		/// </summary>
		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// Key事例化
		/// </summary> 
        public DBDataSetStore(string key)
		{
			// The key is only stored and is never used by any member.
			Key = key;
		}
		#region ITempDataSetStore Members
        /// <summary>
        /// Dataset数据保存
        /// </summary>
        /// <param name="SourceDS"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool Save(DataSet SourceDS, out string ErrorMsg)
		{
			bool ret = false;
			ErrorMsg = "";
			return ret;
		}
        /// <summary>
        /// 从数据库装入Dataset
        /// </summary>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public DataSet Load(out string ErrorMsg)
		{
			DataSet ret = null;
			ErrorMsg = "";
			return ret;
		}

		#endregion
        /// <summary>
        /// 保存临时Dataset数据
        /// </summary>
        /// <param name="DataXML"></param>
        /// <returns></returns>
        bool SaveTempDs(string DataXML)
		{
			return false;
		}
        /// <summary>
        /// 删除对应Key的临时数据
        /// </summary>
		public void Delete()
		{
		}
	}

}
