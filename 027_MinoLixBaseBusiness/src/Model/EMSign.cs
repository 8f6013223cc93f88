/*
 * Carries the context of one item as EventArgs: function id, source record key, logged-in user,
 * principal user, post id and the item's master data. The constructors fill subsets of these, and
 * fields they skip keep their initializers. FuncId starts at Int32.MinValue, LoginUserId and
 * SourceID start empty, MasterData starts as an empty DataSet, and Principal and PostId start
 * null. All six properties are data members.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
namespace MinoLix.BaseBusiness.Model
{  
    /// <summary>执行结果信息
    ///
    /// </summary>  
	[Serializable()]
    [DataContract]
    public class EMSign : EventArgs
    { 
        private String postId;
        private String m_principal;
        private Int32 m_funcId = Int32.MinValue;
        private String m_loginUserId = String.Empty;
        private String m_sourceId = String.Empty;
        private DataSet m_masterData = new DataSet();

        public EMSign()
        {
        }
        public EMSign(Int32 funcId, String sourceId, DataSet masterData)
        {
            m_funcId = funcId;
            m_sourceId = sourceId;
            // masterData is stored as given, so passing null replaces the default empty DataSet.
            m_masterData = masterData;
        }
        public EMSign(int funcId, String sourceId, DataSet masterData, String loginUserId,String principalUserId)
        {
            m_funcId = funcId;
            m_sourceId = sourceId;
            m_masterData = masterData;
            m_loginUserId = loginUserId;
            // principalUserId fills Principal; no constructor sets PostId, which stays null until
            // its setter runs.
            this.m_principal = principalUserId;
        }
        /// <summary>功能编号
        ///
        /// </summary>
        [DataMember]
        public Int32 FuncId
        {
            set { m_funcId = value; }
            get { return m_funcId; }
        }

        /// <summary>登录用户ID
        ///
        /// </summary>
        [DataMember]
        public String LoginUserId
        {
            set { m_loginUserId = value; }
            get { return m_loginUserId; }
        }

        /// <summary>关键字段
        ///
        /// </summary>
        [DataMember]
        public String SourceID
        {
            set { m_sourceId = value; }
            get { return m_sourceId; }
        }

        /// <summary>岗位编号
        ///
        /// </summary>
        [DataMember]
        public String PostId
        {
            set { postId = value; }
            get { return postId; }
        }
        /// <summary>某个默认代理人
        /// 某个默认代理人
        /// </summary>
        [DataMember]
        public String Principal
        {
            set { m_principal = value; }
            get { return m_principal; }
        }

        /// <summary>代办原始数据，可能包含多个表
        /// 
        /// </summary>
        [DataMember]
        public DataSet MasterData
        {
            // Stores the reference, so this object and the caller share one DataSet.
            set { m_masterData = value; }
            get { return m_masterData; }
        }

    }
}
