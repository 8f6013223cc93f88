/*
 * Decides whether a user may operate on data held by another responsible user under one function.
 * The responsible user always passes. Otherwise each post of that user is checked in the
 * function's configuration table, and a refusal entry on any post denies access before any
 * permission entry can grant it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DataBaseClient;
using System.Data;


namespace MinoLix.EvvaFen.DataOperatioinPopedom
{
    /// <summary>
    /// 操作权限验证
    /// </summary>
    public class OperatioinPopedomValidation
    {
        private IEMDataAccess m_DataAccess;

        /// <summary>
        /// A null data access object is rejected here, so every later query has one.
        /// </summary>
        public OperatioinPopedomValidation(MinoLix.DataBaseClient.IEMDataAccess dataAccess)
        {
            m_DataAccess = dataAccess;
            if (m_DataAccess == null)
            {
                throw new ArgumentNullException(typeof(MinoLix.DataBaseClient.IEMDataAccess).ToString() + " DataAccess 数据访问对象为空");
            }
        }

        public bool Valid(int functionId,string dataPrincipalUserId,string validUserId)
        {
            // The responsible user needs no lookup; dataPrincipalUserId must not be null.
            if (dataPrincipalUserId.Equals(validUserId)) return true;

            bool result = false;
            ConfigureBLL configureBLL = new ConfigureBLL(m_DataAccess);

            PostBLL postBLL = new PostBLL(m_DataAccess);

            List<string> listPost =  postBLL.GetPostListByUserId(dataPrincipalUserId);
            // A responsible user with no post list grants nobody access.
            if (listPost == null)
            {
                return result;
            }
            bool isRefuse = false;
            DataTable dt = configureBLL.GetConfigureTable(functionId);
           

            foreach (string postId in listPost)
            {
                List<string> listUser = configureBLL.GetRefuseShareUserList(postId,dt);
                if (listUser != null && listUser.Contains(validUserId))
                {
                    isRefuse = true;
                    break;
                }
            }

            // A refusal wins. For example, a user refused under post A but listed under post B
            // gets false.
            if (!isRefuse)
            {
                foreach (string postId in listPost)
                {
                    List<string> listUser = configureBLL.GetPopedomUserList(postId,dt);
                    if (listUser != null && listUser.Contains(validUserId))
                    {
                        result = true;
                        break;
                    }
                }
            }
            
            return result;
        }

    }
}
