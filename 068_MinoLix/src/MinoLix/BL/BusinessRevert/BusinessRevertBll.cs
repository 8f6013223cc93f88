using System.Data;
using MinoLix.DAL.BusinessRevert;
using MinoLix.Remind.RemindDal;

namespace MinoLix.BL.BusinessRevert
{
    /// <summary>
    /// 业务函处理BLL
    /// 处理函的增删改3类操作，提供3类方法
    /// </summary>
    public class BusinessRevertBll
    {
        private BusinessRevertDal _dal;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessRevertBll()
        {
            _dal = new BusinessRevertDal();
        }
        /*----------------------前台访问函数  开始位置-----------------------*/
        /// <summary>
        /// 查询操作，传入单据ID和单据编号，获取所有人的业务函
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        public DataSet GetRevertData(int funId, string sourceId)
        {
            return _dal.GetRevertData(funId, sourceId);
        }

        /// <summary>
        /// 传入单据编号，回函人编号,获取回函人的函数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="revertMan"></param>
        /// <returns></returns>
        public DataSet GetRevertData(int funId, string sourceId,string revertMan)
        {
            return _dal.GetRevertData(funId, sourceId, revertMan);
        }
        /// <summary>
        /// 更新 操作，回复业务函
        /// 主要更新 IsRevert=true 表示已回复， RevertSay=回复意见
        ///             RevertDate=回函日期
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="RevertMain"></param>
        /// <param name="revertSay"></param>
        /// <param name="FieldGuid"></param>
        /// <param name="docName"></param>
        /// <returns></returns>
        public int UpdateRevertData(int funId, string sourceId, string RevertMain, string revertSay,string FieldGuid,string docName)
        {
            int ret = _dal.UpdateRevertData(funId, sourceId, RevertMain, revertSay,FieldGuid,docName);
            if (ret > 0)  //代办提醒完成
            {
                BaseRemind baseRemind1 = new BaseRemind();
                baseRemind1.DeleteRemind(funId, sourceId, RevertMain);
            }
            return ret;
        }
        /// <summary>
        /// 更新 操作，更改确认是否回函  把  isConfirm=true,无论回函人是否意见一致
        ///  传入参数为 发函人所选择的回函人的数据集
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="RevertMain"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int UpdateRevertConfirmFlag(int funId, string sourceId, string RevertMain, bool flag)
        {
            return _dal.UpdateRevertConfirmFlag(funId, sourceId, RevertMain, true);
        }
        /*----------------------前台访问函数  结束位置-----------------------*/
    }
}
