/*
 * Thin server for design-page control layouts. Each public method passes its arguments to the
 * object returned by the inherited ControlPosSer(). It returns that object's result, error message
 * and serialized output unchanged, without adding checks of its own.
 */
using System.Web;
namespace MinoLix.DesignPage
{
    public class DesignPageServer : AccessROServer
    {
        public DesignPageServer()
        {

        }
        /// <summary>
        ///根据功能代码删除该设计页面控件位置布局
        /// </summary>
        public bool DeleteControlPos(int iFunCode, out string errMsg)
        {
            return ControlPosSer().DeleteControlPos(iFunCode, out errMsg);
           
        }
        /// <summary>
        /// 保存控件布局
        /// </summary>
        public bool SaveControlPos(int iFunCode, string strSaveXml, out string errMsg)
        {
            return ControlPosSer().SaveControlPos(iFunCode, strSaveXml, out errMsg);
        }
        /// <summary>
        /// 布局页面控件
        /// </summary>
        /// <param name="controlState">true是中间页面的数据源配置界面,false是设计页面</param>
        public bool CreateDesignController(int emgnid, string language, string ieVersion, string createType,
            string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            // The serialized controls and the error message come straight from the inner call, so
            // what they hold on failure is decided there.
            return ControlPosSer().CreateDesignController(emgnid, language, ieVersion, createType,
              dataVindicateXml, controlState, out serializedFormControls, out errMsg);
        }
    }
}
