/*
 * Holds one post's attributes as Chinese-named properties over private fields, with no logic
 * beyond storing values.
 */
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    /// <summary>
    /// 岗位实体
    /// </summary>
    public class PostCN
    {
        private string _岗位编号;
        private string _岗位名称;
        private string _说明;
        private string _岗位职责;
        /// <summary>
        /// Value types take their defaults here: 启用标志 starts false and 审批时限 starts at 0, while the
        /// strings start null.
        /// </summary>
        private bool _启用标志;
        /// <summary>
        /// There is no range check: zero or negative values for 审批时限 are stored unchanged, and the
        /// code fixes no unit for it.
        /// </summary>
        private int _审批时限;

        //*岗位编号
        public string 岗位编号
        {
            get { return _岗位编号; }
            set { _岗位编号 = value; }
        }

        //*岗位名称
        public string 岗位名称
        {
            get { return _岗位名称; }
            set { _岗位名称 = value; }
        }

        //*说明
        public string 说明
        {
            get { return _说明; }
            set { _说明 = value; }
        }

        //*岗位职责
        public string 岗位职责
        {
            get { return _岗位职责; }
            set { _岗位职责 = value; }
        }
      
        //*启用标志
        public bool 启用标志
        {
            get { return _启用标志; }
            set { _启用标志 = value; }
        }

        //*审批时限：
        public int 审批时限
        {
            get { return _审批时限; }
            set { _审批时限 = value; }
        }
    }
}
