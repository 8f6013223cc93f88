/*
 * Minimal post ID and name pair as settable strings, both null until assigned, with no link
 * enforced between them.
 */
namespace MinoLix.ZalvoTra.EntityRoleAndUser
{
    public class PostEntity
    {
        private string _PostID;
        private string _PostName;

        public string PostID
        {
            get { return _PostID; }
            set { _PostID = value; }
        }
        public string PostName
        {
            get { return _PostName; }
            set { _PostName = value; }
        }
    }
}
