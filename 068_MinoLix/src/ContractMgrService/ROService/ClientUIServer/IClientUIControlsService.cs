using RemObjects.SDK;

namespace ContractMgrService.ROService.ClientUIServer
{
    /// <summary>
    /// 界面控件通信接口
    /// </summary>

    #region 界面控件通信接口 IClientUIControlsService
    public interface IClientUIControlsService: IROService
    {
        /// <summary>
        /// 构造界面控件
        /// </summary>
        /// <param name="emgnid">EMGNID</param>
        /// <param name="postId">岗位</param>
        /// <param name="language">语言</param>
        /// <param name="ieVersion">浏览器版本：5、6</param>
        /// <param name="createType">创建界面控件的类型：1、新模式，2、老模式</param>
        /// <param name="dataVindicateXml">操作修改数据前各个不满足条件的xml</param>
        /// <param name="controlState">是否循环字段控制状态</param>
        /// <param name="serializedFormControls">输出，界面控件对象（控件的唯一码、GNId、gnid名，控件名、控件长、宽、水平开始、水平结束【起始水平位置与终止】、垂直开始、垂直结束、水平缩放、垂直缩放、停靠样式,对齐样式、设计模式,控件类型、字 体名、字体尺寸、字体样式,字体颜色、内容格式、内容格式化、是否可编辑）</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CreateFormControls(int emgnid, string postId, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg);

        /// <summary>
        /// 获取控件设置数据
        /// </summary>
        /// <param name="EMGNID">EMGNID</param>
        /// <param name="controlPosXml">返回控件设置xml</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetControlsPos(int EMGNID, out string controlPosXml, out string errMsg);

   
        /// <summary>
        /// 获取主表和子表的DataSet的类型的字符串（这样，在客户端就可以解析重构其值）
        /// </summary>
        /// <param name="EMGNID">主表编码</param>
        /// <param name="keyFieldValue">主表的主键的值</param>
        /// <param name="operState">操作状态</param>
        /// <param name="userId">用户编号</param>
        /// <param name="masterRecordSetXml">返回主表的DataSet的字符串</param>
        /// <param name="detailRecordSetXml">返回子表的DataSet的字符串</param>
        /// <param name="errMsg">执行异常消息</param>
        /// <returns>操作成功或失败</returns>
        bool GetMasterAndDetailRecordSetXML(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg);
        /// <summary>
        /// 新的构造界面控件
        /// </summary>
        /// <param name="emgnid">EMGNID</param>
        /// <param name="postId">岗位</param>
        /// <param name="openType">打开方式</param>
        /// <param name="language">语言</param>
        /// <param name="ieVersion">浏览器版本：5、6</param>
        /// <param name="createType">创建界面控件的类型：1、新模式，2、老模式</param>
        /// <param name="dataVindicateXml">操作修改数据前各个不满足条件的xml</param>
        /// <param name="controlState">是否循环字段控制状态</param>
        /// <param name="serializedFormControls">输出，界面控件对象（控件的唯一码、GNId、gnid名，控件名、控件长、宽、水平开始、水平结束【起始水平位置与终止】、垂直开始、垂直结束、水平缩放、垂直缩放、停靠样式,对齐样式、设计模式,控件类型、字 体名、字体尺寸、字体样式,字体颜色、内容格式、内容格式化、是否可编辑）</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CreateFormControlXml(int emgnid, string postId, string openType, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg);
    }
    #endregion
}
