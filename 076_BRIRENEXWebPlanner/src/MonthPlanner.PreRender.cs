/*
 * Emits all the client-side JavaScript the month planner needs before the page renders. It detects
 * the browser and, optionally, the request culture, then loads planner events (outside the
 * designer). From the control's size it works out the day cell dimensions and the 42-day visible
 * grid. It then registers startup scripts: the read-only day offsets, popup or embedded editing
 * triggers, one-shot alerts, selection and edit settings, a large SetProperties call, and
 * user-supplied client event handlers. The planner script library comes either from a cached
 * external file or from an embedded assembly resource.
 */
#region Using Directives

using System;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Globalization;
using System.IO;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using System.Threading;
using BRIRENEX.WebPlanner.Design;
using System.Resources;
using System.Web.UI.HtmlControls;

#endregion

namespace BRIRENEX.WebPlanner {
  public partial class MonthPlanner: DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner {

    /// <summary>
    /// OnPreRender manage MonthPlanner pre rendering tasks.
    /// </summary>
    protected override void OnPreRender(EventArgs e) {
      int cDayWidth = 0;
      int iCellHeight = 0;
      Boolean boolDetailedEdit = false;
      base.OnPreRender(e);
      if (this.Page != null && this.Page.Request != null)
        try {
          // Enum.Parse throws when the reported browser name matches no BrowserType member, so any
          // unrecognised browser falls back to Unknown.
          _browser = (BrowserType)Enum.Parse(typeof(BrowserType), this.Page.Request.Browser.Browser);
        } catch {
          _browser = BrowserType.Unknown;
        }
      if (AutoDetectCulture) {
        if (this.Page.Request.UserLanguages != null && StringUtil.HasValue(this.Page.Request.UserLanguages[0])) {
          // Only the first preferred language is used, and CreateSpecificCulture turns a neutral
          // tag such as "fr" into a specific culture, so date and number formatting on this thread
          // follow the visitor's language.
          CultureInfo cul = CultureInfo.CreateSpecificCulture(this.Page.Request.UserLanguages[0]);
          Thread.CurrentThread.CurrentCulture = cul;
          if (CultureChanged != null)
            CultureChanged(this, new EventArgs());
        }
      }
      if (!this.Designing) {
        ReadPlannerEvents();
      }
      // Registering here makes ASP.NET call this control's LoadPostData on every postback, not
      // only when a form field named after it was posted.
      this.Page.RegisterRequiresPostBack(this);
      if (CachedScript && !this.Designing) {
        // The key check means that with several planners on one page the external script tag is
        // emitted only once.
        if (!this.Page.ClientScript.IsClientScriptBlockRegistered("MonthPlanner_Script")) {
          if (CachedScriptPath.Length == 0)
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "MonthPlanner_Script", "<script src=\"/aspnet_client/cs_webplanner/1_6_0_0/MonthPlanner.js\"></script>");
          else
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "MonthPlanner_Script", "<SCRIPT src=\"" + CachedScriptPath + "/MonthPlanner.js\"></SCRIPT>");
        }
      }
      ScriptManager.RegisterStartupScript(this, this.GetType(), "DefineBrowser", "mGetBrowser();", true);
      // Day cell height is derived from the control height minus the title and a fixed 140 pixels,
      // spread over six week rows, plus 20. For example, Height 740 and title 20 give
      // (740-20-140)/6 = 96, then 116.
      iCellHeight = 20 + (int)(((this.Height.Value - TitleStyle.Height.Value - 140) / 6));
      // Width is trimmed to a multiple of seven before dividing, then reduced by one. For example,
      // width 705 leaves remainder 5, giving 700/7 = 100 and then widthDay 99.
      cDayWidth = (int)(this.Width.Value) % 7;
      int t2Day = (int)(((this.Width.Value - cDayWidth)) / 7);
      t2Day--;
      ScriptManager.RegisterStartupScript(this, this.GetType(), "DefineMonthPlannerCoords", "mGetMonthPlannerLeftTop('" + ElementID + "');", true);
      ScriptManager.RegisterStartupScript(this, this.GetType(), "DefineFirstDayCoords", "mGetMPCoordsFirstDay('" + ElementID + "');", true);
      string sCE1 = "False";
      if (EventCaption.EnterCaptionForNewEvent && (DefaultEvent.Caption.CaptionStyle == CaptionType.Text || DefaultEvent.Caption.CaptionStyle == CaptionType.TimeText)) {
        sCE1 = "True";
      }

      DateTime dtStart = new DateTime(Year, Month, 1);
      DateTime dtEnd = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
      string sarRO = "arRO = new Array();\n";
      // Works out how many days before the 1st the grid starts so that the first column falls on
      // StartDay. For example, day numbers 1 and 4 give 1-4 = -3, then 10, reduced to 3, so the
      // grid begins three days before the 1st. Equal numbers give 7, reduced to 0.
      int rowOffsetFDay1 = MonthPlannerUtil.DayOfWeekInt(StartDay) - MonthPlannerUtil.DayOfWeekInt((dtStart).DayOfWeek);
      rowOffsetFDay1 = 7 - rowOffsetFDay1;
      if (rowOffsetFDay1 > 6) rowOffsetFDay1 -= 7;
      dtStart = dtStart.AddDays(-rowOffsetFDay1);
      // The grid always spans 42 days (six rows of seven), so dtEnd is replaced with the last
      // visible cell rather than the month's end.
      dtEnd = dtStart.AddDays(41);

      PeriodStyle s1;
      ArrayList dayRO = new ArrayList();
      for (int i1 = 0; i1 < PeriodStyles.Count; i1++) {
        s1 = (PeriodStyle)PeriodStyles[i1];
        if (s1.ReadOnly) {
          bool iCond = false;
          // A read-only period is kept when it starts inside the grid, ends inside it, or covers
          // it entirely.
          if ((DateTime.Compare(s1.StartDate, dtStart) >= 0) && (DateTime.Compare(s1.StartDate, dtEnd) <= 0))
            iCond = true;
          if ((DateTime.Compare(s1.EndDate, dtStart) >= 0) && (DateTime.Compare(s1.EndDate, dtEnd) <= 0))
            iCond = true;
          if ((DateTime.Compare(s1.StartDate, dtStart) <= 0) && (DateTime.Compare(s1.EndDate, dtEnd) >= 0))
            iCond = true;
          if (iCond == true) {
            DateTime tmpDT = s1.StartDate;

            // Walks the period one day at a time and records each day's distance in days from the
            // first grid cell. Only positive offsets are stored, and the walk stops once it passes
            // the last cell. Overlapping periods can add the same offset more than once.
            while (DateTime.Compare(tmpDT, s1.EndDate) <= 0) {
              TimeSpan ts1 = tmpDT.Subtract(dtStart);
              if (ts1.TotalDays > 0) dayRO.Add(ts1.TotalDays);
              tmpDT = tmpDT.AddDays(1);
              if (DateTime.Compare(tmpDT, dtEnd) > 0) {
                break;
              }
            }
          }
        }
      }
      for (int k1 = 0; k1 < dayRO.Count; k1++)
        sarRO += " arRO[" + k1 + "] = " + dayRO[k1] + ";\n";
      // Publishes the offsets as the client array arRO, indexed from zero in collection order.
      ScriptManager.RegisterStartupScript(this, this.GetType(), "SetArrays", sarRO, true);
      string sCEvent = this.ClientEvents.EditDone;
      // The EditDone client code is always wrapped in ExecuteEditDone, so the function exists even
      // when that code is empty.
      ScriptManager.RegisterStartupScript(this, GetType(),"ClientCode","function ExecuteEditDone() {\n" + sCEvent + "\n}\n", true);
      int iPopup = 0;
      // A popup requested on the last postback is reopened for the selected event. The flag value
      // passed becomes 0 when that event's caption style is Time or None.
      if (this._popupVisible && this.bx != null && this.EditType == EditType.Popup) {
        iPopup = 1;
        if (this._events.Count >= this._selectedIndex) {
          PlannerEvent p1 = this._events[this._selectedIndex];
          if (p1.Caption.CaptionStyle == CaptionType.Time || p1.Caption.CaptionStyle == CaptionType.None) iPopup = 0;
        }
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Popup", "mShowPopup('" + ElementID + "'," + _selectedIndex.ToString() + ", '1'," + iPopup + ");", true);
        this._popupVisible = false;
      } else {
        // Opens the popup right after a new event is created, when AutoEditOnCreate is on.
        // Clearing _showEditingMode makes this happen on only one render.
        if (this.EditType == EditType.Popup && this._showEditingMode && AutoEditOnCreate) {
          iPopup = 1;
          if (this._events.Count >= this._selectedIndex) {
            PlannerEvent p1 = this._events[this._selectedIndex];
            if (p1.Caption.CaptionStyle == CaptionType.Time || p1.Caption.CaptionStyle == CaptionType.None) iPopup = 0;
          }
          ScriptManager.RegisterStartupScript(this, this.GetType(), "Popup", "mShowPopup('" + ElementID + "'," + _selectedIndex.ToString() + ", '1'," + iPopup + ");", true);
          this._showEditingMode = false;
        }
      }
      // AlertOnce is shown on the next render only, because it is cleared right after its script
      // is registered.
      if (this.AlertOnce.Length > 0) {
        ScriptManager.RegisterStartupScript(this, this.GetType(), "AlertOnce", "alert(\"" + AlertOnce + "\");", true);
        this.AlertOnce = string.Empty;
      }
      // Resets a selection that points past the current event list before it is written to the
      // client as mNewSelIndex.
      if (this.SelectedIndex != -1 && this.SelectedIndex >= this._events.Count) this.SelectedIndex = -1;
      // This runs only when the popup branch above did not, because that branch clears
      // _popupVisible. Unlike the branches above, it passes _selectedEventPart instead of the
      // constant '1'.
      if (this._popupVisible && this.bx != null) {
        iPopup = 1;
        if (this._events.Count >= this._selectedIndex) {
          PlannerEvent p1 = this._events[this._selectedIndex];
          if (p1.Caption.CaptionStyle == CaptionType.Time || p1.Caption.CaptionStyle == CaptionType.None) iPopup = 0;
        }
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Popup", "mShowPopup('" + ElementID + "'," + _selectedIndex.ToString() + ", " + _selectedEventPart.ToString() + "," + iPopup + ");", true);
        this._popupVisible = false;
      }
      string sJS1 = "";
      sJS1 += " \n  var mNewSelIndex = " + SelectedIndex.ToString() + ";\n  var widthDay = " + t2Day.ToString() + ";\n  var heightDay = " + iCellHeight.ToString() + ";\n  var mCECellsSelected = " + (this.ClientEvents.CellsSelected.Length > 0 ? "true" : "false") + ";\n \n";
      ScriptManager.RegisterStartupScript(this, this.GetType(), "setVars", sJS1, true);
      string selectionMode = "";
      // Maps the selection mode to the short token the client script expects. Any unlisted value
      // falls back to MultiSelectAC.
      switch (SelectionMode) {
        case SelectMode.MultiSelect:
          selectionMode = "MultiSelect";
          break;
        case SelectMode.MultiSelectAutoCreate:
          selectionMode = "MultiSelectAC";
          break;
        case SelectMode.SingleSelect:
          selectionMode = "SingleSelect";
          break;
        case SelectMode.SingleSelectAutoCreate:
          selectionMode = "SingleSelectAC";
          break;
        default:
          selectionMode = "MultiSelectAC";
          break;
      }

      string _editType = "";
      // EditType values other than the five listed leave _editType empty.
      switch (this.EditType) {
        case EditType.Custom:
          _editType = "Custom";
          break;
        case EditType.DetailEdit:
          _editType = "DetailEdit";
          break;
        case EditType.DetailEditEmbedded:
          _editType = "Embed";
          break;
        case EditType.InPlace:
          _editType = "Inplace";
          break;
        case EditType.Popup:
          _editType = "Popup";
          break;

      }
      if (this.EditType == EditType.DetailEdit) boolDetailedEdit = true;

      string sRequestParams = string.Empty;
      // Extra request parameters are prefixed with '&' so the client can append them to an
      // existing query string.
      if (DetailEdit.RequestParams.Length > 0) sRequestParams = "&" + DetailEdit.RequestParams;
      string sFormPosition = "";
      switch (DetailEdit.Position) {
        case FormPosition.Center:
          sFormPosition = "C";
          break;
        case FormPosition.AtItem:
          sFormPosition = "I";
          break;
        case FormPosition.Custom:
          sFormPosition = "U";
          break;
      }

      string sTgtRecurr = string.Empty;
      // Targets containing "~/" are resolved to a site-relative URL; other targets are passed to
      // the client unchanged. The same rule applies to the custom, view and edit targets below.
      if (this.DetailEdit.RecurrencyTarget.IndexOf("~/") >= 0)
        sTgtRecurr = Page.ResolveUrl(this.DetailEdit.RecurrencyTarget);
      else
        sTgtRecurr = this.DetailEdit.RecurrencyTarget;

      string sTgtCustom = string.Empty;
      if (this.DetailEdit.CustomTarget.IndexOf("~/") >= 0)
        sTgtCustom = Page.ResolveUrl(this.DetailEdit.CustomTarget);
      else
        sTgtCustom = this.DetailEdit.CustomTarget;

      string sTgtView = "";
      if (DetailEdit.ViewTarget.IndexOf("~/") >= 0)
        sTgtView = Page.ResolveUrl(this.DetailEdit.ViewTarget);
      else
        sTgtView = DetailEdit.ViewTarget;
      string sTgtEdit = "";
      if (this.DetailEdit.EditTarget.IndexOf("~/") >= 0)
        sTgtEdit = Page.ResolveUrl(this.DetailEdit.EditTarget);
      else
        sTgtEdit = this.DetailEdit.EditTarget;

      // DetailEdit mode cannot work without an edit page, so an empty EditTarget stops rendering
      // with an exception.
      if (sTgtEdit == "" && this.EditType == EditType.DetailEdit) throw new ArgumentException("DetailEdit.EditTarget cannot be empty.");
      string js5 = "False";
      if (bf != null)
        js5 = "True";
      string sKeyboardScroll = "";
      if (this.KeyboardEnabled) {
        // With keyboard support on, the first selectable cell is selected on load. A negative
        // ColumnNumber means there is no such cell, and then nothing is selected.
        MonthPlannerCell frstCell = FirstSelectableCell();
        if (frstCell.ColumnNumber >= 0)
          sKeyboardScroll = "mSelectCell(" + frstCell.RowNumber.ToString() + "," + frstCell.ColumnNumber.ToString() + ",'" + ElementID + "');\n";
      }
      // Argument order must match the client SetProperties signature. Single quotes in
      // ChangeConfirmText are turned into &#39; so they do not close the quoted literal. The month
      // is passed zero-based (dtStart.Month - 1) to match JavaScript Date months.
      string sJS2 = "SetProperties('" + ElementID + "','" + this.UniqueID + "','" + HtmlUtil.RGBtoHex(SelectionColor) + "','" + HtmlUtil.RGBtoHex(SelectionForeColor) + "','" + ReadOnly.ToString() + "','" + _editType + "','" + Alerts.ConfirmNew + "','" + Alerts.ConfirmNewMessage + "','" + Alerts.ConfirmDelete.ToString().ToLower() + "','" + Alerts.ConfirmDeleteMessage + "','" + Alerts.ShowDroppedOutsidePlanner + "','" + Alerts.DroppedOutsidePlanner + "','" + sCE1 + "','" + EventCaption.InputPrompt + "','" + EventCaption.AllowCaptionChange + "','" + EventCaption.ShowChangeConfirm + "','" + EventCaption.ChangeConfirmText.Replace("'", "&#39;") + "','" + Alerts.DroppedInvalidPeriod + "','" + (this.CellsSelected != null) + "','" + (this.bn != null) + "','" + (this.bx != null) + "','" + selectionMode + "','" + KeyboardEnabled + "','" + boolDetailedEdit + "'," +
      "'" + sTgtEdit + "','" + sTgtView + "','" + sTgtRecurr + "','" + sTgtCustom + "','" + DetailEdit.Width.ToString() + "','" + DetailEdit.Height.ToString() + "','" + DetailEdit.Left.ToString() + "','" + DetailEdit.Top.ToString() + "','" + sRequestParams + "','" + sFormPosition + "','" + js5 + "'," + dtStart.Day + "," + (dtStart.Month - 1).ToString() + "," + dtStart.Year + "," +
      Day.ToString() + "," + Month.ToString() + "," + Year.ToString() + ", " + MonthPlannerUtil.DayOfWeekInt(StartDay).ToString() + ", " + this.EventHints.DeltaX.ToString() + ", " + this.EventHints.DeltaY.ToString() + ", " + this.EventHints.Pause.ToString() + ", " + this.EventHints.HidePause.ToString() + ", " + this.EventHints.Fading.ToString().ToLower() + ",'" +
      this.DetailEdit.EmbeddedCaptionText + "','" + this.DetailEdit.CustomCaptionText + "','" + this.DetailEdit.RecurrencyCaptionText + "'," + Alerts.ConfirmRecurrencyException.ToString().ToLower() + ",'" + Alerts.ConfirmRecurrencyExceptionMessage + "','" + Alerts.ConfirmDeleteRecurrentMessage + "');\n" + sKeyboardScroll;
      ScriptManager.RegisterStartupScript(this, this.GetType(), "SetProperties", sJS2, true);
      // Embedded editing for a newly created event is started once, then the flag is cleared.
      if (this.EditType == EditType.DetailEditEmbedded && this._showEditingMode && this.AutoEditOnCreate) {
        ScriptManager.RegisterStartupScript(this, this.GetType(), "Embed", "mpEditEmbedOnCreate();", true);
        this._showEditingMode = false;
      }
      if (this.ClientEvents.EventMouseOver != "") {
        // Handler names are prefixed with ElementID so several planners on one page each get their
        // own functions.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ClientEventMouseOver", "function " + ElementID + "ceMO(EventID,EventKey) {\n" + this.ClientEvents.EventMouseOver + "\n}\n", true);
      }
      if (this.ClientEvents.EventMouseDown != "") {
        ScriptManager.RegisterStartupScript(this, this.GetType(), "ClientEventMouseDown", "function " + ElementID + "ceMD(EventID,EventKey) {\n" + this.ClientEvents.EventMouseDown + "\n}\n", true);
      }

      // Unlike the other handlers, this one is always registered, under the fixed name MPceWED,
      // even when its body is empty.
      ScriptManager.RegisterStartupScript(this, this.GetType(), "ClientEventWaitListEventDropped", "function MPceWED(EventID, X, Y, Day) {\n" + this.ClientEvents.WaitListEventDropped + "\n}\n", true);
      if (this.ClientEvents.EventDoubleClick != "") {
        if (!this.Designing)
          ScriptManager.RegisterStartupScript(this, this.GetType(), "ClientEventDoubleClick", "function " + ElementID + "ceDC(EventID,EventKey) {\n" + this.ClientEvents.EventDoubleClick + "\n}\n", true);
      }
      if (this.ClientEvents.EventRightClick != "") {
        if (!this.Designing) {
          // The user code runs only for the right mouse button (button 2). After it runs, the
          // browser's context menu is suppressed.
          string evRC = "function " + ElementID + "ceRC(EventID,EventKey,event) {\n  if (event.button == 2){\n" + this.ClientEvents.EventRightClick + "\n    document.oncontextmenu=new Function(\"return false;\");\n  }\n}\n";
          ScriptManager.RegisterStartupScript(this, this.GetType(), "ClientEventRightClick", evRC, true);
        }
      }
      if (!this.CachedScript && !this.Designing) {
        // When cached scripts are off, the whole script library is read from the assembly's
        // embedded resource and inlined into the page. Encoding.Default is used to decode the
        // bytes into text.
        Stream str1 = Assembly.GetAssembly(this.GetType()).GetManifestResourceStream("BRIRENEX.WebPlanner.monthplanner.js");
        if (str1 != null) {
          int iLen = Convert.ToInt32(str1.Length);
          byte[] buf1 = new byte[iLen];
          str1.Read(buf1, 0, iLen);
          ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "MonthPlannerJS", Encoding.Default.GetString(buf1), true);
        } else
          throw new Exception("Could not find embedded resource MonthPlanner.js");
      }
    }
  }
}
