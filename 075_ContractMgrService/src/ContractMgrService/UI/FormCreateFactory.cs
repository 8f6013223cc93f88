/*
 * Maps a FormType value to a new instance of the matching form, so callers choose a form by enum
 * value instead of by class.
 */
using System.Windows.Forms;

namespace ContractMgrService.UI
{
    /// <summary>
    /// 表格类型
    /// </summary>
    public enum FormType
    { 
        Task,   //工具
        Option, //设置
        Register //注册
    }

    /// <summary>
    /// 窗体工厂
    /// </summary>
    public class FormCreateFactory
    {
        /// <summary>
        /// 构建窗体
        /// </summary>
        /// <param name="type">表格类型</param>
        /// <returns>生成的表格</returns>
        public static Form CreateForm(FormType type)
        {
            Form formBuild = null;
            // Any value outside the three named members, such as a cast integer, matches no case
            // and yields null.
            switch (type)
            {
                case FormType.Task:
                    formBuild = new frmTask();
                    break;
                case FormType.Option:
                    formBuild = new frmOption();
                    break;
                case FormType.Register:
                    formBuild = new frmReg();
                    break;
            }

            return formBuild;
        }
    }
}
