/*
 * Applies a fixed Office2003 Blue theme, or removes theming, for DevExpress controls. The caller
 * adds them to Controls and then calls LoadStyle.
 */
namespace MinoLix.WebControls
{
    using DevExpress.Web;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class DevStyle
    {
        private List<ASPxWebControl> controls;
        private string CssFilePath = "~/App_Themes/Office2003 Blue/{0}/styles.css";
        private string CssPostfix = "Office2003_Blue";
        private string ImageFolder = "~/App_Themes/Office2003 Blue/{0}/";
        private string loadStyleName;

        public DevStyle()
        {
            this.controls = new List<ASPxWebControl>();
        }

        /// <summary>
        /// Only whether LoadStyleName is empty matters; its text is never read. Grids get the same
        /// group-panel and empty-row texts in both branches, and ASPxPopupControl instances are
        /// skipped entirely.
        /// </summary>
        public void LoadStyle()
        {
            foreach (ASPxWebControl control in this.controls)
            {
                if (control is ASPxGridView)
                {
                    ASPxGridView view = control as ASPxGridView;
                    view.SettingsText.GroupPanel = "拖放列标题到这个区域以进行分组显示与统计";
                    view.SettingsText.EmptyDataRow = "没有您要显示的数据";
                    if (!string.IsNullOrEmpty(this.LoadStyleName))
                    {
                        view.CssFilePath = this.CssFilePath;
                        view.Styles.CssFilePath = this.CssFilePath;
                        view.Styles.CssPostfix = this.CssPostfix;
                        view.CssPostfix = this.CssPostfix;
                        view.Images.ImageFolder = this.ImageFolder;
                        view.Images.ExpandedButton.Url = "~/App_Themes/Office2003 Blue/GridView/gvExpandedButton.png";
                        view.Images.CollapsedButton.Url = "~/App_Themes/Office2003 Blue/GridView/gvCollapsedButton.png";
                        view.Images.DetailCollapsedButton.Url = "~/App_Themes/Office2003 Blue/GridView/gvCollapsedButton.png";
                        view.Images.DetailExpandedButton.Url = "~/App_Themes/Office2003 Blue/GridView/gvExpandedButton.png";
                    }
                    else
                    {
                        // Without a style name every theme path and button image is cleared, and
                        // the grid's inline Style is emptied as well.
                        view.CssFilePath = null;
                        view.Styles.CssFilePath = null;
                        view.Styles.CssPostfix = null;
                        view.CssPostfix = null;
                        view.Images.ImageFolder = null;
                        view.Images.ExpandedButton.Url = null;
                        view.Images.CollapsedButton.Url = null;
                        view.Images.DetailCollapsedButton.Url = null;
                        view.Images.DetailExpandedButton.Url = null;
                        view.Style.Clear();
                    }
                }
                else if (!(control is ASPxPopupControl))
                {
                    // Theme settings are cleared first, so an empty style name leaves the control
                    // with no theme.
                    control.CssFilePath = null;
                    control.CssPostfix = null;
                    if (!string.IsNullOrEmpty(this.LoadStyleName))
                    {
                        control.CssFilePath = this.CssFilePath;
                        control.CssPostfix = this.CssPostfix;
                    }
                }
            }
        }

        public List<ASPxWebControl> Controls
        {
            get
            {
                return this.controls;
            }
        }

        public string LoadStyleName
        {
            get
            {
                return this.loadStyleName;
            }
            set
            {
                this.loadStyleName = value;
            }
        }
    }
}
