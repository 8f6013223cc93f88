using System.Data.Common;
#if LINUX
using MinoLix.Log;
#endif

namespace MinoLix.EMGeneral
{
    public class DBInsert : AccessROServer
    {
        public void SaveSearchConditionXml(string strNewGuid, string semsessionXml)
        {
            string strErrMsg;
            MinoLix.frameworkCommon.DAL.EMSearchConditionDAL eMSearchCondition = new frameworkCommon.DAL.EMSearchConditionDAL();
            eMSearchCondition.SaveSearchCondition(strNewGuid, semsessionXml, out strErrMsg);
        }
    }
}
