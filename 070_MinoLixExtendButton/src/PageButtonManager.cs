/*
 * Wraps a CreateButtonConfig built for one function number and the application state, and gives a
 * page two calls. One produces the button HTML for a parameter object by first running the
 * permission check and then building the button list. The other returns the script file
 * references. The config object is created once in the constructor and reused by both calls.
 */
using System.Web;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 页面按钮管理器
    /// </summary>
    public class PageButtonManager
    {
        //按钮配置类
        private CreateButtonConfig cbc;

        public string SourceId { get; set; }
        public string CurrentUserId { get; set; }
        public string CurrentPostId { get; set; }
        public string CurrentCompanyId { get; set; }

        public string PageStatue { get; set; }
        public string PagePurpose { get; set; }
        /// <summary>
        /// 页面按钮管理器
        /// </summary>
        /// <param name="emgnid">功能编号</param>
        /// <param name="application">HTTP应用的属性</param>
        public PageButtonManager(int emgnid, HttpApplicationState application)
        {
            // The emgnid and application passed here apply to every later CreateHTML and
            // GetJSFiles call on this manager.
            cbc = new CreateButtonConfig(emgnid, application);
        }
        /// <summary>
        /// 容器或按钮对象
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns>HTML字符串</returns>
        public string CreateHTML(ExtendButtonExecParam param)
        {
            //1.检查是否生成按钮、按钮注释
            cbc.PermitCreateButton(param);
            //2.处理按钮和按钮注释的方法（添加,生成到页面的Controls.Add()）
            return cbc.CreateButtonList(param);           
        }
        /// <summary>
        /// 创建js文件引用
        /// </summary>
        /// <returns>js文件引用字符串</returns>
        public string GetJSFiles()
        {
            string strResult = cbc.GetJSFiles();
            return strResult;
        }
    }
}
