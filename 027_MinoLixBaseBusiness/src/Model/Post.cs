/*
 * Represents a post with an id, a name and a flag for the user's current post, and compares posts
 * by PostId. The PostName getter loads the name lazily. When no name has been set but an id
 * exists, it calls PostDAO.GetPostName on every read and does not store the result.
 */
using System;
using System.Runtime.Serialization;

namespace MinoLix.BaseBusiness.Model
{
    /// <summary>岗位
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Post
    {

        public Post()
        {

        }
        public Post(String postId)
        {
            this.PostId = postId; 
        }
        public Post(string postId, string postName)
        {
            this.PostId = postId;
            this.PostName = postName; 
        }
        /// <summary>岗位编号
        ///
        /// </summary>
        [DataMember]
        public String PostId
        {
            get;
            set;
        }
        /// <summary>岗位名称
        ///
        /// </summary>
        [DataMember]
        public String PostName
        {
            get
            {
                // Post("P1") queries the database on every PostName read, while Post("P1",
                // "Manager") returns "Manager" without a query.
                if (String.IsNullOrEmpty(m_postName)&&!string.IsNullOrEmpty(this.PostId))
                {
                    PostDAO dao = new PostDAO();
                    return dao.GetPostName(this.PostId);
                }
                // Gives an empty string when no name was set and there is no id to look up.
                return m_postName ?? String.Empty;
            }
            set
            {
                m_postName = value;
            }

        }

        private string m_postName = String.Empty;
        /// <summary>是否为当前用户的默认岗位
        /// 是否为当前用户的默认岗位
        /// </summary>
        [DataMember]
        public bool IsCurrent { get; set; }

        /// <summary>判断是否相等
        /// 判断是否相等
        /// </summary>
        /// <param name="obj">比较的对象</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return false;
            }
            // Equality rests only on PostId; a non-Post argument makes this cast throw.
            Post current = (Post)obj;
            return current.PostId.Equals(this.PostId);
        }

    }
}
