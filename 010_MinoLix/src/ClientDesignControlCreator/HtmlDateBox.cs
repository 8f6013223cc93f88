/*
 * Renders input type 5 as a caption div and a plain text input built by the base helpers.
 */
using System.Web.UI.WebControls;
namespace MinoLix.ClientDesignControlCreator {
	internal class HtmlDateBox : HtmlControl {
		/// <summary>
		/// 控件类型
		/// </summary>
		public override int ControlType {
			get {
				// Same number as its slot in controlTypes.
				return 5;
			}
		}
		/// <summary>
        /// 添加控件
		/// </summary>
		/// <param name="tabpageControl"></param>
        public override void ToHtml(Panel tabpageControl)
        {
            int itxtWidth2 = itxtWidth - 2;
            //添加标题（标签）
            tabpageControl.Controls.Add(CreateDiv());
           // 添加文本框.
           EMHtmlInputControl txt = CreateText();
           tabpageControl.Controls.Add(txt);


        }
        public override bool IsOccupySingleRow {
            get {
                return false;
            }
        }
        //文本框高度
        public override int DefaultHeight {
            // Measure uses this 20 px for itxtHeight, so a date row's Bottom is its top plus 20.
            get {
                return 20;
            }
        }
	}
}
