/*
 * Carries one function ID, a login user, a source ID, a post ID, a principal and a DataSet of
 * master data as event arguments. Each value sits in a private field behind a read/write property,
 * and the constructors fill some of these fields from their arguments.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using MinoLix.DataBaseClient;

namespace MinoLix.BaseBusiness
{
    /// <summary>
    /// Both attributes make the type serializable; under the data-contract serializer only the six
    /// DataMember properties are written.
    /// </summary>
    [Serializable, DataContract]
    public class EMSign : EventArgs
    {
        #region Members

        /// <summary>
        /// Function ID
        /// </summary>
        private int m_funcId;

        /// <summary>
        /// Login User Id
        /// </summary>
        private string m_loginUserId;

        /// <summary>
        /// Source Data ID.
        /// </summary>
        private string m_sourceId;

        /// <summary>
        /// No constructor assigns postId, so it stays null until PostId is set.
        /// </summary>
        private string postId;

        /// <summary>
        /// Only the five-argument constructor or the Principal setter assigns this, so it is
        /// otherwise null.
        /// </summary>
        private string m_principal;

        /// <summary>
        /// Master data
        /// </summary>
        private DataSet m_masterData;
        #endregion

        #region Constructors

        /// <summary>
        /// Starts FuncId at int.MinValue, gives the strings empty values and MasterData an empty
        /// DataSet.
        /// </summary>
        public EMSign()
        {
            m_funcId = int.MinValue;
            m_loginUserId = String.Empty;
            m_sourceId = String.Empty;
            m_masterData = new DataSet();
        }

        /// <summary>
        /// Defaults are written first and then replaced by the arguments. masterData is stored by
        /// reference, so a null argument leaves MasterData null.
        /// </summary>
        public EMSign(int funcId, string sourceId, DataSet masterData)
        {
            m_funcId = int.MinValue;
            m_loginUserId = String.Empty;
            m_sourceId = String.Empty;
            m_masterData = new DataSet();
            m_funcId = funcId;
            m_sourceId = sourceId;
            m_masterData = masterData;
        }
        /// <summary>
        /// Like the three-argument form, but it also keeps the login user and principal.
        /// </summary>
        public EMSign(int funcId, string sourceId, DataSet masterData,string loginUserId,string principalUserId)
        {
            m_funcId = int.MinValue;
            m_loginUserId = String.Empty;
            m_sourceId = String.Empty;
            m_masterData = new DataSet();
            m_funcId = funcId;
            m_sourceId = sourceId;
            m_masterData = masterData;
            m_loginUserId = loginUserId;
            m_principal   = principalUserId;
        }
        #endregion

        #region Properties

        [DataMember]
        public int FuncId
        {
            get { return m_funcId; }
            set { m_funcId = value; }
        }

        [DataMember]
        public string LoginUserId
        {
            get { return m_loginUserId; }
            set { m_loginUserId = value; }
        }
        [DataMember]
        public string SourceID
        {
            get { return m_sourceId; }
            set { m_sourceId = value; }
        }
        [DataMember]
        public string PostId
        {
            get { return postId; }
            set { postId = value; }
        }
        [DataMember]
        public string Principal
        {
            get { return m_principal; }
            set { m_principal = value; }
        }
        /// <summary>
        /// Returns the stored reference, so any edit made through it reaches the same DataSet the
        /// constructor received.
        /// </summary>
        [DataMember]
        public DataSet MasterData
        {
            get { return m_masterData; }
            set { m_masterData = value; }
        }
        #endregion
    }
}
