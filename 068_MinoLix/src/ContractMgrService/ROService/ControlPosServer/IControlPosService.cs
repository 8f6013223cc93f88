using RemObjects.SDK;

namespace ContractMgrService.ROService.ControlPosServer
{
    /// <summary>
    /// 界面设计控制器服务接口
    /// </summary>
    
    public interface IControlPosService : IROService
    {
        

        #region 删除操作

        /// <summary>
        /// 根据GNId删除控件位置表中有关该GNId的记录
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool DeleteControlPos(int funId,out string errMsg);

       #endregion

        #region 插入/更新操作

        /// <summary>
        /// 把用户界面控件对应的数据插入到数据库中
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="controlPosXml">要保存的值</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool SaveControlPos(int funId, string controlPosXml, out string errMsg);
        #endregion

        
        /// <summary>
        /// 创建设计控制器
        /// </summary>
        /// <param name="emgnid">EMGNID</param>
        /// <param name="language">语言</param>
        /// <param name="ieVersion">浏览器版本：5、6</param>
        /// <param name="createType">创建界面控件的类型：1、新模式，2、老模式</param>
        /// <param name="dataVindicateXml">操作修改数据前各个不满足条件的xml</param>
        /// <param name="controlState">是否循环字段控制状态</param>
        /// <param name="serializedFormControls">输出，界面控件对象（控件的唯一码、GNId、gnid名，控件名、控件长、宽、水平开始、水平结束【起始水平位置与终止】、垂直开始、垂直结束、水平缩放、垂直缩放、停靠样式,对齐样式、设计模式,控件类型、字 体名、字体尺寸、字体样式,字体颜色、内容格式、内容格式化、是否可编辑）</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CreateDesignController(int emgnid, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg);
    }
}
