/*
 * Renders one workflow opinion record as a fixed-size panel of floated, read-only fields. The
 * constructor stores its arguments and then checks the item type: "审批" (approval) or "会签"
 * (countersign) each set a background colour and make the type the prefix of every caption. It
 * then appends caption/content panels in a fixed order (opinion, result, person name, time), and
 * that order is what the float layout turns into rows. Only the approval type with isSimple false
 * first adds a comment row and raises the height from 90 to 120. Any other item type leaves the
 * panel empty, with a blank prefix.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace ContractMgrService.WorkFlow
{
    public class WorkFlowAppResultPanel : Panel
    {
        private string UserID = string.Empty;
        private string appComment = string.Empty;
        private string ItemType = string.Empty;
        private string mind = string.Empty;
        private string appResult = string.Empty;
        private string approverID = string.Empty;
        private string approverName = string.Empty;
        private string appTime = string.Empty;
        /// <summary>
        /// Set to ItemType only for the two recognised types, and it must be assigned before any
        /// Add* call, because the captions read it when they are built.
        /// </summary>
        private string frontStr = string.Empty;
        public WorkFlowAppResultPanel(string argUserID, string argAppComment, string argItemType, string argMind, string argAppResult, string argApproverID, string argApproverName, string argAppTime,bool isSimple)
            : base()
        {
            // 630px is the budget the floated rows must fit in; the result row, for example, takes
            // 90 + 90 + 130 + 80 = 390px on the left and 180px on the right, which is 570px in
            // total.
            Width = 630;
            Style["border"] = "#ffffff 1px outset";
            UserID = argUserID;
            appComment = argAppComment;
            ItemType = argItemType;
            mind = argMind;
            appResult = argAppResult;
            approverID = argApproverID;
            approverName = argApproverName;
            appTime = argAppTime;
            // Default height for both recognised types; only the approval branch with the comment
            // row overrides it.
            Height = 90;
            // The Add* calls append children in sequence, and with left floats the call order
            // decides what appears side by side, so reordering them changes the visual layout.
            if (ItemType == "审批")
            {
                frontStr = ItemType;
                Style["background-color"] = "#b8dfe5";
                // isSimple matters only for approvals; it hides the comment caption and content
                // and keeps the height at 90.
                if (!isSimple)
                {
                    AddAppCommentCaption();
                    AddAppCommentContent();
                    Height = 120;
                }
                AddAppMindCaption();
                AddAppMindContent();
                AddAppResultCaption(); 
                AddAppResultContent();
                AddApperNameCaption();
                AddApperNameContent();
                AddAppTime();
            }
            else if (ItemType == "会签")
            {
                // Countersign records never get the comment row, whatever isSimple is, so their
                // height stays at 90.
                frontStr = ItemType;
                Style["background-color"] = "#ccffcc";
                AddAppMindCaption();
                AddAppMindContent();
                AddAppResultCaption();
                AddAppResultContent();
                AddApperNameCaption();
                AddApperNameContent();
                AddAppTime();
            }
        }
        #region 审批公用控件
        /// <summary>
        /// 添加审批时间
        /// </summary>
        private void AddAppTime()
        {
            // Floated right and 180px wide, so the time sits at the right end of the row that the
            // result and name panels start; the text is the prefix plus "时间:" plus appTime, for
            // example "会签时间:" followed by the value.
            Panel plApperTimeContent = new Panel();
            plApperTimeContent.Style["height"] = "20px";
            // Copying the height into line-height centres the single text line vertically within
            // the 20px box; the same pattern recurs in the other single-line panels.
            plApperTimeContent.Style["line-height"] = plApperTimeContent.Style["height"];
            plApperTimeContent.Style["float"] = "right";
            plApperTimeContent.Style["width"] = "180px";
            plApperTimeContent.Style["text-align"] = "left";
            plApperTimeContent.Controls.Add(new LiteralControl(frontStr+"时间:" + appTime));
            this.Controls.Add(plApperTimeContent);
        }
        /// <summary>
        /// 添加审批人姓名内容
        /// </summary>
        private void AddApperNameContent()
        {
            // 80px wide and floated left, so it sits directly after the 130px name caption on the
            // same line.
            Panel plApperNameContent = new Panel();
            plApperNameContent.Style["height"] = "20px";
            plApperNameContent.Style["line-height"] = plApperNameContent.Style["height"];
            
            plApperNameContent.Style["float"] = "left";
            plApperNameContent.Style["width"] ="80px";
            plApperNameContent.Style["text-align"] = "left";
            plApperNameContent.Controls.Add(new LiteralControl(approverName));
            this.Controls.Add(plApperNameContent);
        }
        /// <summary>
        ///添加审批人姓名标题
        /// </summary>
        private void AddApperNameCaption()
        {
            // With default content-box sizing, the 30px left padding is added to the 100px width,
            // so this caption occupies 130px; the text is the prefix plus "人姓名:".
            Panel plApperNameCaption = new Panel();
            plApperNameCaption.Style["height"] = "20px";
            plApperNameCaption.Style["line-height"] = plApperNameCaption.Style["height"];
            plApperNameCaption.Style["padding-left"] ="30px";
            plApperNameCaption.Style["width"] = "100px";
            plApperNameCaption.Style["text-align"] = "center";
            plApperNameCaption.Controls.Add(new LiteralControl(frontStr+"人姓名:"));
            plApperNameCaption.Style["float"] = "left";
            this.Controls.Add(plApperNameCaption);
        }
        /// <summary>
        /// 添加审批意见内容--与添加审批结果内容的结构不一样
        /// </summary>
        private void AddAppMindContent()
        {
            // Not floated, so this block flows to the right of the 90px floated caption before it;
            // the 520px textarea fits beside it within 630px, and the readonly attribute with the
            // default cursor keeps it from looking editable.
            Panel plAppmindContent = new Panel();
            plAppmindContent.Style["height"] = "60px";
            HtmlTextArea txa_Appmind = new HtmlTextArea();
            txa_Appmind.Style["width"] = "520px";
            txa_Appmind.Style["height"] = "50px";
            txa_Appmind.Attributes.Add("class","txtline");
            txa_Appmind.Attributes["readonly"] = "readOnly";
            txa_Appmind.Style.Add("cursor", "default");
            txa_Appmind.Value = mind;
            plAppmindContent.Controls.Add(txa_Appmind);
            this.Controls.Add(plAppmindContent);
        }
        /// <summary>
        /// 添加审批意见标题
        /// </summary>
        private void AddAppMindCaption()
        {
            // Floated left with the same 60px height as the opinion block, so the next non-floated
            // block wraps beside it and the following row starts cleanly below.
            Panel plAppMindCaption = new Panel();
            plAppMindCaption.Controls.Add(new LiteralControl(frontStr+"意见:"));
            plAppMindCaption.Style["float"] = "left";
            plAppMindCaption.Style["height"] = "60px";
            plAppMindCaption.Style["width"] = "90px";
            plAppMindCaption.Style["text-align"] = "center";
            this.Controls.Add(plAppMindCaption);
        }
        /// <summary>
        /// 加入咨询意见标题
        /// </summary>
        private void AddConsultMindCaption()
        {
            Panel plconsultMindCaption = new Panel();
            plconsultMindCaption.Controls.Add(new LiteralControl(frontStr+"内容:"));
            plconsultMindCaption.Style["float"] = "left";
            plconsultMindCaption.Style["height"] = "60px";
            this.Controls.Add(plconsultMindCaption);
        }
        /// <summary>
        /// 添加审批结果内容
        /// </summary>
        private void AddAppResultContent()
        {
            // Enabled is false on the wrapper panel as well as readonly on the input, and the 70px
            // input sits within the 90px floated box.
            Panel plAppResultContent = new Panel();
            plAppResultContent.Style["height"] = "20px";
            plAppResultContent.Style["width"] = "90px";
            plAppResultContent.Style["line-height"] = plAppResultContent.Style["height"];
            plAppResultContent.Style["float"] = "left";
            plAppResultContent.Enabled = false;
            HtmlInputText txb_AppResult = new HtmlInputText();
            txb_AppResult.Style["width"] = "70px";
            txb_AppResult.Attributes.Add("class", "txtline");
            txb_AppResult.Attributes["readonly"] = "true";
            txb_AppResult.Style.Add("cursor", "default");
            txb_AppResult.Value =appResult;
            plAppResultContent.Controls.Add(txb_AppResult);
            this.Controls.Add(plAppResultContent);
        }
        /// <summary>
        /// 添加审批结果标题
        /// </summary>
        private void AddAppResultCaption()
        {
            // 90px wide and floated left, so it opens the row that the result content, name and
            // time panels continue.
            Panel plAppResultCaption = new Panel();
            plAppResultCaption.Style["height"] = "20px";
            plAppResultCaption.Style["line-height"] = plAppResultCaption.Style["height"];
            plAppResultCaption.Style["width"] = "90px";
            plAppResultCaption.Style["text-align"] = "center";
            plAppResultCaption.Controls.Add(new LiteralControl(frontStr+"结果:"));
            plAppResultCaption.Style["float"] = "left";
            this.Controls.Add(plAppResultCaption);
        }
        /// <summary>
        /// 添加审批说明标题
        /// </summary>
        private void AddAppCommentCaption()
        {
            // Unlike the other captions, this text is fixed and takes no prefix, because only the
            // approval branch ever adds it.
            Panel plAppCommentCaption = new Panel();
            plAppCommentCaption.Controls.Add(new LiteralControl("审批说明:"));
            plAppCommentCaption.Style["float"] = "left";
            plAppCommentCaption.Style["height"] = "20px";
            plAppCommentCaption.Style["width"] = "90px";
            plAppCommentCaption.Style["margin-top"] = "5px";
            plAppCommentCaption.Style["text-align"] = "center";
            this.Controls.Add(plAppCommentCaption);
        }
        /// <summary>
        /// 添加审批说明内容
        /// </summary>
        private void AddAppCommentContent()
        {
            // This 30px row, added together with its caption, accounts for the extra height that
            // raises the approval panel from 90 to 120; the input is 520px wide and its wrapper
            // panel is disabled.
            Panel plAppCommentContent = new Panel();
            plAppCommentContent.Style["height"] = "30px";
            plAppCommentContent.Style["line-height"] = plAppCommentContent.Style["height"];
            HtmlInputText txbAppCommntContent = new HtmlInputText();
            txbAppCommntContent.Style["width"] = "520px";
            txbAppCommntContent.Style["margin-top"] = "2px";
            txbAppCommntContent.Value = appComment;
            txbAppCommntContent.Attributes.Add("class", "txtline");
            txbAppCommntContent.Attributes["readonly"] = "true";
            txbAppCommntContent.Style.Add("cursor", "default");
            plAppCommentContent.Controls.Add(txbAppCommntContent);
            plAppCommentContent.Enabled = false;
            this.Controls.Add(plAppCommentContent);
        }
        #endregion
    }
}
