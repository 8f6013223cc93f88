using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


/// <summary>
/// 生产按钮类
///</summary>
public class EMFunBtnCreator_235 : EMCreateBtnBaseClass
{
    /// <summary>
    /// 构造方法
    /// </summary>
	public EMFunBtnCreator_235()
	{
	}
	
	/// <summary>
    /// 执行创建按钮
    /// </summary>
    /// <param name="funBtn">按钮实体</param>
	public override void ExecCreatorBtn(EMCreateBtnEntity funBtn)
	{
	    
	}
}
