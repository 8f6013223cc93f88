/*
 * Renders input type 26 as a caption div plus one text input, using the label and input rectangles
 * computed before ToHtml is called.
 */
namespace MinoLix.ClientDesignControlCreator {
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	/// HtmlControlType26 的摘要说明。
	/// </summary>
	internal class HtmlControlType26 : HtmlControl {
		/// <summary>
		/// Matches slot 26 in the base class's controlTypes table.
		/// </summary>
		public override int ControlType {
			get {
				return 26;
			}
		}

		public override void ToHtml(Panel tabpageControl) {
			int itxtWidth2 = 0;
			int itxtLeft3 = 0;
			int itxtLeft4 = 0;

			EMHtmlInputControl emHtmlIput1;

			if (!string.IsNullOrEmpty(strAttachCaptionName)) {
				if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs)) {
					itxtWidth2 = itxtWidth - 27;
					itxtLeft3 = itxtLeft + itxtWidth2 + 1;
					itxtLeft4 = itxtLeft3 + 1;
				}else {
					itxtWidth2 = itxtWidth - 27;
					itxtLeft3 = itxtLeft + itxtWidth2 + 1;
					itxtLeft4 = itxtLeft3 + 1;
				}
			} else {
				itxtWidth2 = itxtWidth;
				itxtLeft3 = itxtLeft + itxtWidth2 + 1;
				itxtLeft4 = itxtLeft3 + 1;

			}

			//添加标题（标签）

			tabpageControl.Controls.Add(CreateDiv());
			//添加text.
			emHtmlIput1 = CreateText();
			// Both elements come from the base helpers and take their position from the shared
			// rectangle fields.
			tabpageControl.Controls.Add(emHtmlIput1);

		}

		/// <summary>
		/// Returning false gives the 200 px column width under Measure instead of 560.
		/// </summary>
		public override bool IsOccupySingleRow {
			get {
				return false;
			}
		}

		public override int DefaultHeight {
			get {
				return 20;
			}
		}
	}
}
