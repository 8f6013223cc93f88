/*
 * Builds the HTML for one planner event in the month view and appends it to the caller's
 * StringBuilder. It first works out per-event lock flags from the event's own settings and the
 * current user's ownership and admin rights. Next it prepares the font wrappers, the caption and
 * time text (cut to EventCaption.MaxLength) and the notes text. It then writes one of three
 * layouts: an in-place editor with a textarea, a hidden absolutely positioned copy of the event,
 * or the visible cell with caption row, glyph cells, notes and resize bars. Calls that are not
 * hidden also add to the shared lists Ids_Events, Length_Events and RecAr. Element ids join
 * ElementID, the event index and its part number, and the client script functions named in the
 * markup receive these same ids.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace BRIRENEX.WebPlanner
{
    /// <summary>
    /// MonthPlanner.
    /// </summary>
    public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner
    {
        /// <summary>
        /// Appends the markup for one event to Res and returns nothing. Width, colspan and rowspan
        /// size the outer cell. crossingS and crossingE mark an event that continues before or
        /// after this segment. hidden selects the invisible copy. row and column only feed the
        /// editor cell's id. CrossedEvent excludes the segment from in-place editing.
        /// </summary>
        private void RenderEvent(PlannerEvent anEvent, int heightEvent, int width, int colspan, bool crossingE, bool crossingS, bool hidden, int rowspan, int row, int column, StringBuilder Res, bool CrossedEvent)
        {
            // Every later height is derived from this reduced value. For example, a heightEvent of
            // 50 becomes 48, and a 20px caption then leaves 28px for the notes area.
            heightEvent = heightEvent - 2;
            // ItemCode gathers the caption FONT attributes and TextCode gathers the notes FONT
            // attributes. Each is turned into an opening tag only when at least one attribute was
            // added.
            StringBuilder ItemCode = new StringBuilder();
            StringBuilder TextCode = new StringBuilder();
            string TextCodeBold = string.Empty;
            string TextCodeBoldCell = string.Empty;
            string ItemCodeBold = string.Empty;

            string Technology = string.Empty;
            string BackgroundGradient = string.Empty;
            string idEvent = string.Empty;

            string GlyphLeftDef = string.Empty;
            string GlyphRightDef = string.Empty;
            string GlyphVCalendarDef = string.Empty;
            string GlyphRecurrencyDef = string.Empty;
            string GlyphCustom = string.Empty;

            string CaptionText = string.Empty;
            string FullCaptionText = string.Empty;
            string TimeText = string.Empty;
            string FullTimeText = string.Empty;

            // CaptionCode holds the align attribute for the caption and CaptionCodeBold holds the
            // one for the notes cell. CaptionFix is the colspan that the notes cell needs to
            // stretch under every caption-row cell.
            string CaptionCode, CaptionCodeBold;
            int CaptionFix = 1;

            // Both strings stay empty unless the caption has a fixed height. The first is written
            // as an HTML attribute and the second is appended inside a style value.
            string captionheightres = string.Empty;
            string captionheightd = string.Empty;
            // These five flags work as locks: true means the action is blocked. Later code enables
            // editing, moving and sizing only where the flag is false. allowselect and allowdelete
            // are the exceptions: for them, true permits the action.
            bool allowedit = anEvent.ReadOnly;
            bool allowselect = anEvent.ShowSelection;
            bool allowdelete = anEvent.AllowDelete;
            bool allowsize = anEvent.FixedSize;
            bool allowmove = anEvent.FixedPosition;

            // Permissions are recomputed only when the event has an owner and a current user id
            // exists. Otherwise the event's own flags from above stand.
            if (anEvent.OwnerID != null)
            {
                if ((anEvent.OwnerID.Length > 0) && (User.UserID.Length > 0))
                {
                    // The owner is also an admin. Each lock stays on only if the event sets it and
                    // the matching admin right is missing. Select and delete are allowed if either
                    // the event or the admin right allows them. For example, with ReadOnly true
                    // and AdminRights.Edit true, allowedit becomes false and editing opens.
                    if ((anEvent.OwnerID == User.UserID) && User.Admin)
                    {
                        if (anEvent.ReadOnly) allowedit = !User.AdminRights.Edit;
                        else allowedit = false;

                        if (anEvent.AllowDelete) allowdelete = true;
                        else allowdelete = User.AdminRights.Delete;

                        if (anEvent.FixedPosition) allowmove = !User.AdminRights.MovePosition;
                        else allowmove = false;

                        if (anEvent.ShowSelection) allowselect = true;
                        else allowselect = User.AdminRights.Select;

                        if (anEvent.FixedSize) allowsize = !User.AdminRights.Size;
                        else allowsize = false;
                    }
                    else
                    {
                        // A user who is neither the owner nor an admin gets editing, moving and
                        // sizing locked, and selection and deletion denied, whatever the event
                        // says. An owner who is not an admin matches neither inner branch and
                        // keeps the event's own flags.
                        if ((anEvent.OwnerID != User.UserID) && (!User.Admin))
                        {
                            allowedit = true;
                            allowmove = true;
                            allowselect = false;
                            allowdelete = false;
                            allowsize = true;
                        }

                        // A non-owner admin gets flags taken only from AdminRights, ignoring the
                        // event's settings. The move lock here reads MoveTime, while the owner
                        // branch reads MovePosition.
                        if ((anEvent.OwnerID != User.UserID) && (User.Admin))
                        {
                            allowedit = !User.AdminRights.Edit;
                            allowmove = !User.AdminRights.MoveTime;
                            allowselect = User.AdminRights.Select;
                            allowdelete = User.AdminRights.Delete;
                            allowsize = !User.AdminRights.Size;
                        }
                    }
                }
            }

            // Empty colours are replaced on the event object itself, so these defaults stay set on
            // anEvent after this call.
            if (anEvent.BackColor == Color.Empty) anEvent.BackColor = Color.White;
            if (anEvent.ForeColor == Color.Empty) anEvent.ForeColor = Color.Black;

            // With a fixed caption height of 20 these become ' height="20px"' for attributes and
            // '; height:20px;' for style strings.
            if (anEvent.Caption.FixedHeight)
            {
                captionheightres = " height=\"" + anEvent.Caption.Height.ToString() + "px\"";
                captionheightd = "; height:" + anEvent.Caption.Height.ToString() + "px;";
            }

            // Only non-hidden renders record bookkeeping. Each such call appends one entry to each
            // of the three lists, so an event written in more than one segment adds more than one
            // entry.
            if (!hidden)
            {
                Ids_Events.Add(_events.IndexOf(anEvent));
                // TotalDays is truncated and then 1 is added. An event lasting 8 hours gives 0 + 1
                // = 1, and one lasting 2.5 days gives 2 + 1 = 3.
                TimeSpan ts = anEvent.EndTime.Subtract(anEvent.StartTime);
                Length_Events.Add((int)ts.TotalDays + 1);
                
                bool PeriodicEvent = false;
                if (anEvent.Recurrency != string.Empty) PeriodicEvent = true;
                // Each entry is a quoted string made of the event index, the recurrence flag and
                // the key. Event 4, recurrent, with key K7 gives '4;true;K7'.
                RecAr.Add("'" + _events.IndexOf(anEvent) + ";" + PeriodicEvent.ToString().ToLower() + ";" + anEvent.Key + "'");
            }

            // bodyfix is 0 for the Time and None caption styles and 1 for every other style. It is
            // passed as a number to each mItemCall built below.
            int bodyfix = 1;
            if (anEvent.Caption.CaptionStyle == CaptionType.Time) bodyfix = 0;
            if (anEvent.Caption.CaptionStyle == CaptionType.None) bodyfix = 0;

            // Default glyphs are Webdings characters coloured with the caption colour. Configured
            // images in EventCaption.Glyphs replace them further down.
            GlyphLeftDef = "<FONT face=\"webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">r</FONT>";
            GlyphVCalendarDef = "<FONT face=\"webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">a</FONT>";
            GlyphRightDef = "<FONT face=\"webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">r</FONT>";


            // The caption style attribute is added only when size, bold or italic is set. If
            // nothing at all is collected, ItemCode stays empty and no FONT tag is written.
            if (anEvent.Caption.Font.Name != "") ItemCode.Append(" face=\"" + anEvent.Caption.Font.Name + "\"");
            if (anEvent.Caption.ForeColor != Color.Empty) ItemCode.Append(" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\"");
            if (!anEvent.Caption.Font.Size.IsEmpty || anEvent.Caption.Font.Bold || anEvent.Caption.Font.Italic)
            {
                ItemCode.Append(" style=\"");
                if (!anEvent.Caption.Font.Size.IsEmpty) ItemCode.Append("font-size:" + anEvent.Caption.Font.Size + ";");
                if (anEvent.Caption.Font.Bold) ItemCode.Append("font-weight:bold;");
                if (anEvent.Caption.Font.Italic) ItemCode.Append("font-style:italic;");
                ItemCode.Append("\"");
            }
            if (ItemCode.ToString().Length > 0)
            {
                ItemCode.Insert(0, "<FONT ");
                ItemCode.Append(">");
                ItemCodeBold = "</FONT>";
            }


            // The same attribute collection as for the caption, applied to the notes font.
            // TextCodeBold receives the finished opening tag and TextCodeBoldCell the closing tag,
            // and both stay empty if no attribute was set.
            if (anEvent.Font.Name != "") TextCode.Append(" face=\"" + anEvent.Font.Name + "\"");
            if (anEvent.ForeColor != Color.Empty) TextCode.Append(" color=\"" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "\"");
            if (!anEvent.Font.Size.IsEmpty || anEvent.Font.Bold || anEvent.Font.Italic)
            {
                TextCode.Append(" style=\"");
                if (!anEvent.Font.Size.IsEmpty) TextCode.Append("font-size:" + anEvent.Font.Size + ";");
                if (anEvent.Font.Bold) TextCode.Append("font-weight:bold;");
                if (anEvent.Font.Italic) TextCode.Append("font-style:italic");
                TextCode.Append("\"");
            }
            if (TextCode.ToString().Length > 0)
            {
                TextCodeBold = "<FONT " + TextCode.ToString() + ">";
                TextCodeBoldCell = "</FONT>";
            }

            // Technology holds the caption background style for the current browser and is used on
            // the main caption cell. BackgroundGradient starts as a copy and is used on the narrow
            // glyph cells.
            Technology = ColorToStyle(anEvent.Caption.BackColor, anEvent.Caption.BackColorTo, anEvent.Caption.GradientDirection, _browser);
            BackgroundGradient = Technology;

            //Caption alignment
            CaptionCode = " align=\"left\" ";
            if (anEvent.Caption.Alignment == WebPlannerAlignment.Center) CaptionCode = " align=\"center\" ";
            else if (anEvent.Caption.Alignment == WebPlannerAlignment.Right) CaptionCode = " align=\"right\" ";

            //event alignment
            CaptionCodeBold = " align=\"left\" ";
            if (anEvent.Alignment == WebPlannerAlignment.Center) CaptionCodeBold = " align=\"center\" ";
            else if (anEvent.Alignment == WebPlannerAlignment.Right) CaptionCodeBold = " align=\"right\" ";

            //caption text
            if (anEvent.Caption.CaptionStyle == CaptionType.Time || anEvent.Caption.CaptionStyle == CaptionType.TimeText)
            {
                if (DateTimeFormat == string.Empty) TimeText = anEvent.StartTime.ToShortDateString() + " - " + anEvent.EndTime.ToShortDateString() + "&nbsp;&nbsp;";
                else TimeText = anEvent.PlannerStartTime.ToString(DateTimeFormat) + " - " + anEvent.PlannerEndTime.ToString(DateTimeFormat) + "&nbsp;&nbsp;";
            }

            // Untruncated copies are kept here so that the tooltip built later can show the full
            // caption and time.
            if (anEvent.Caption.CaptionStyle == CaptionType.Text || anEvent.Caption.CaptionStyle == CaptionType.TimeText) CaptionText = anEvent.Caption.Text;
            FullCaptionText = CaptionText;
            FullTimeText = TimeText;
            // The entity is swapped for a plain space so each gap counts as one character in the
            // length checks. Two entities are added back after the truncation.
            TimeText = TimeText.Replace("&nbsp;", " ");

            // A MaxLength of 0 or less disables truncation. Example with MaxLength 10: a time of 8
            // characters plus a caption of 5 is 13, so the caption is cut to 10 - 8 = 2 characters
            // plus "...". A time of 12 characters is cut to 10 plus "..." and the caption is
            // dropped.
            if (EventCaption.MaxLength > 0)
            {
                if (TimeText.Length > 0)
                {
                    if (CaptionText.Length > 0)
                    {
                        if (TimeText.Length > EventCaption.MaxLength)
                        {
                            TimeText = TimeText.Substring(0, EventCaption.MaxLength) + "...";
                            CaptionText = string.Empty;
                        }
                        else if (TimeText.Length + CaptionText.Length > EventCaption.MaxLength)
                                CaptionText = CaptionText.Substring(0, EventCaption.MaxLength - TimeText.Length) + "...";

                    }
                    else
                    {
                        if (TimeText.Length > EventCaption.MaxLength)
                            TimeText = TimeText.Substring(0, EventCaption.MaxLength) + "...";
                    }
                }
                else
                {
                    if (CaptionText.Length > EventCaption.MaxLength)
                        CaptionText = CaptionText.Substring(0, EventCaption.MaxLength) + "...";
                }
            }

            TimeText += "&nbsp;&nbsp;";

            // events
            bool HasHTML = false;
            // The decision is made once for the whole event. If any line contains a closing tag,
            // every line is written raw. Otherwise every line goes through HtmlUtil.HtmlAdapt.
            foreach (ListItem li in anEvent.Text)
                if (li.Text.IndexOf("</") >= 0)
                {
                    HasHTML = true;
                    break;
                }

            // In in-place edit mode the lines are joined with newlines, because the text ends up
            // inside a textarea. In every other mode they are joined with br tags.
            bool LineBreakAsInlineFeed = (this.EditType == EditType.InPlace);

            int ItemPos = 0;
            StringBuilder TextCodeBoldCellDef = new StringBuilder(1024);
            // A separator goes only between lines. The lines a, b and c give a<br>b<br>c, and a
            // single line gets no separator.
            foreach (ListItem li in anEvent.Text)
            {
                ItemPos++;
                if (HasHTML) TextCodeBoldCellDef.Append(li.Text);
                else TextCodeBoldCellDef.Append(HtmlUtil.HtmlAdapt(li.Text));
                if (ItemPos < anEvent.Text.Count)
                    if (!LineBreakAsInlineFeed) TextCodeBoldCellDef.Append("<br>");
                    else TextCodeBoldCellDef.Append("\n");
            }

            // For IE with a horizontal gradient, the glyph cells get a plain bgcolor of the
            // gradient's end colour. The caption cell keeps the gradient held in Technology.
            if ((anEvent.Caption.BackColorTo != Color.Empty) && (_browser.Equals(BrowserType.IE)))
                if (anEvent.Caption.GradientDirection == GradientDirection.Horizontal)
                    BackgroundGradient = " bgcolor=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.BackColorTo) + "\" ";

            Color CustomBackColor = anEvent.BackColor;
            Color CustomForeColor = anEvent.ForeColor;

            // Selection colours are used only when the event is selected and selection is allowed.
            // Empty results fall back to white background and black text.
            if ((anEvent.Selected) && allowselect)
            {
                CustomBackColor = anEvent.SelectionColor;
                CustomForeColor = anEvent.SelectionFontColor;
            }
            if (CustomBackColor == Color.Empty) CustomBackColor = Color.White;
            if (CustomForeColor == Color.Empty) CustomForeColor = Color.Black;


            // Only the editor cell uses this id. Row 2 and column 5 give id="mIR2C5".
            idEvent = " id=\"mIR" + row.ToString() + "C" + column.ToString() + "\" ";


            // The in-place editor is drawn only when all of these hold: the event is the item
            // being edited, the call is not hidden, editing is not locked, and this is not a
            // crossed segment. In addition, either the event uses no template, there is no edit
            // template, or the edit type is InPlace.
            if ((Items.IndexOf(anEvent) == _editedItemIndex) && !hidden && !allowedit && !CrossedEvent && (!anEvent.UseTemplate || EditEventTemplate == null || this.EditType == EditType.InPlace))
            {
                string CancelEditHint = string.Empty;
                if (EventCaption.Hints.CancelEdit != string.Empty) CancelEditHint = " title=\"" + EventCaption.Hints.CancelEdit + "\" ";
                string UpdateEditHint = string.Empty;
                if (EventCaption.Hints.UpdateEvent != string.Empty) UpdateEditHint = " title=\"" + EventCaption.Hints.UpdateEvent + "\" ";
                // Configured glyph paths have backslashes turned into slashes. A "~/" path is
                // resolved through Page.ResolveUrl only at run time with a Page present. The
                // result is wrapped in an IMG tag. Every other glyph below follows the same steps.
                if (EventCaption.Glyphs.UpdateEvent != string.Empty)
                {
                    GlyphVCalendarDef = EventCaption.Glyphs.UpdateEvent.Replace(@"\", "/");
                    
					if (!_simulateDesigning && GlyphVCalendarDef.IndexOf("~/") >= 0 && this.Page != null)
						GlyphVCalendarDef = Page.ResolveUrl(GlyphVCalendarDef);
                    
					GlyphVCalendarDef = "<IMG src=\"" + GlyphVCalendarDef + "\">";
                }

                if (EventCaption.Glyphs.CancelEdit != string.Empty)
                {
                    GlyphRightDef = EventCaption.Glyphs.CancelEdit.Replace(@"\", "/");
                    
					if (!_simulateDesigning && GlyphRightDef.IndexOf("~/") >= 0 && this.Page != null)
						GlyphRightDef = Page.ResolveUrl(GlyphRightDef);
                    
					GlyphRightDef = "<IMG src=\"" + GlyphRightDef + "\">";
                }

                // The editor has a caption row with three cells: the text, an update button
                // calling mUpdEdit and a cancel button calling mCancelEdit. Both buttons pass
                // ElementID and the Items index. The caption text DIV is 40px narrower than the
                // event to leave room for the two 20px buttons.
                Res.Append("<TD " + idEvent + " width=\"" + width.ToString() + "\" bgcolor=\"" + HtmlUtil.RGBtoHex(CustomBackColor) + "\" height=\"" + heightEvent.ToString() + "px\" colspan=\"" + colspan.ToString() + "\">\n");
                Res.Append("<TABLE height=\"" + heightEvent.ToString() + "\" width=\"" + width.ToString() + "\"  border=\"0\" style=\"border-collapse:collapse\" cellspacing=\"0\" cellpadding=\"0\">");
                Res.Append("<TR>\n<TD " + captionheightres + Technology + CaptionCode + " style=\"font-size:" + anEvent.Caption.Font.Size.ToString() + "\">");
                Res.Append("<DIV style=\"overflow:hidden" + captionheightd + ";width:" + (width - 40).ToString() + "px;\">");
                Res.Append(ItemCode);
                Res.Append("<SPAN style=\"cursor:pointer;cursor:move\">");
                Res.Append(TimeText);
                Res.Append(CaptionText);
                Res.Append("</SPAN>");
                Res.Append(TextCodeBoldCell);
                Res.Append("</DIV>");
                // The notes row spans the three caption cells and holds a textarea with id
                // mEDITITEM plus the Items index. It is sized to heightEvent minus the caption
                // height, for example 48 - 20 = 28px, and is filled with the joined notes text.
                Res.Append("</TD>\n<TD " + UpdateEditHint + captionheightres + " width=\"20px\" " + BackgroundGradient + ">\n<DIV style=\"overflow:hidden" + captionheightd + "\">" +
                    "<SPAN style=\"cursor:pointer;\" onclick=\"mUpdEdit('" + ElementID + "'," + Items.IndexOf(anEvent).ToString() + ")\"><FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">" + GlyphVCalendarDef + TextCodeBoldCell + "</SPAN></DIV>" +
                    "</TD>\n" +
                    "<TD " + CancelEditHint + captionheightres + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden" + captionheightd + "\"><SPAN style=\"cursor:pointer;\" onclick=\"mCancelEdit('" + ElementID + "'," +
                    Items.IndexOf(anEvent) + ")\">" + GlyphRightDef + "</SPAN></DIV></TD>\n</TR>\n" +
                    "<TR><TD style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + "\" " + CaptionCodeBold +
                    " colspan=\"3\" width=\"" + width.ToString() + "\">" +
                    "<DIV style=\"overflow:hidden;height:" + (heightEvent - anEvent.Caption.Height).ToString() + "px;width:" + width.ToString() + "px;\">" + TextCodeBold + "<TEXTAREA id=\"mEDITITEM" +
                    Items.IndexOf(anEvent) + "\" style=\"width:" + width.ToString() + "px;height:" + (heightEvent - anEvent.Caption.Height).ToString() + "px;color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";background:" + HtmlUtil.RGBtoHex(CustomBackColor) + "\">" + TextCodeBoldCellDef + "</TEXTAREA>" + TextCodeBoldCell + "</DIV></TD></TR>\n</TABLE>\n</TD>\n");
            }
            else
            {
                // When some item is being edited through a template, every other visible event
                // gets moving and sizing locked. AllowNotesX is cleared so that its notes cell
                // loses its click handler further down.
                bool AllowNotesX = true;
                if ((_editedItemIndex >= 0) && (!hidden) && (EditEventTemplate != null))
                {
                    allowmove = true;
                    allowsize = true;
                    AllowNotesX = false;
                }

                // The crossing-start marker, an image or a text arrow, is stored in
                // GlyphRecurrencyDef. It is written into the caption before that variable is
                // reused for the flag glyph, so the order of these steps matters.
                if (crossingS)
                {
                    if (EventCaption.Glyphs.CrossingStart != string.Empty)
                    {
                        GlyphRecurrencyDef = EventCaption.Glyphs.CrossingStart.Replace(@"\", "/");
                        
						if (!_simulateDesigning && GlyphRecurrencyDef.IndexOf("~/") >= 0 && this.Page != null)
							GlyphRecurrencyDef = Page.ResolveUrl(GlyphRecurrencyDef);
                        
						GlyphRecurrencyDef = "<IMG src=\"" + GlyphRecurrencyDef + "\">&nbsp;&nbsp;";
                    }
                    else GlyphRecurrencyDef = "&lt;&lt;&nbsp;";
                }
                // The crossing-end marker goes into GlyphCustom. When it is non-empty, later code
                // adds an extra 20px caption cell and one more column to the notes colspan.
                if (crossingE)
                {
                    if (EventCaption.Glyphs.CrossingEnd != string.Empty)
                    {
                        GlyphCustom = EventCaption.Glyphs.CrossingEnd.Replace(@"\", "/");
                        
						if (!_simulateDesigning && GlyphCustom.IndexOf("~/") >= 0 && this.Page != null)
							GlyphCustom = Page.ResolveUrl(GlyphCustom);
                        
						GlyphCustom = "&nbsp;<IMG src=\"" + GlyphCustom + "\">";
                    }
                    else GlyphCustom = "&nbsp;&gt;&gt;";
                }

                // A configured delete image replaces the default Webdings glyph held in
                // GlyphLeftDef.
                if (EventCaption.Glyphs.DeleteEvent != string.Empty)
                {
                    GlyphLeftDef = EventCaption.Glyphs.DeleteEvent.Replace(@"\", "/");
                    
					if (!_simulateDesigning && GlyphLeftDef.IndexOf("~/") >= 0 && this.Page != null)
						GlyphLeftDef = Page.ResolveUrl(GlyphLeftDef);
                    
					GlyphLeftDef = "<IMG src=\"" + GlyphLeftDef + "\">";
                }

                // HCap is the caption text width: the event width minus 40px for the edit and
                // delete cells, 13px more for a flag, and 20px for each optional glyph cell. A
                // width of 200, flagged, with a crossing-end glyph and recurrence gives 200 - 53 -
                // 2 - 20 - 20 = 105.
                int ColCapSpan = 2;
                int HCap = width - 40 - ColCapSpan;
                if (anEvent.Flagged) HCap = width - 53 - ColCapSpan;

                if (GlyphCustom != string.Empty)
                    HCap = HCap - 20;

                if (anEvent.ShowvCalendarFile)
                    HCap = HCap - 20;

                if (anEvent.Recurrency != string.Empty) HCap = HCap - 20;
                if (anEvent.ShowCustomGlyph) HCap = HCap - 20;

                // Event events
                string CustomEvents = string.Empty;
                string AllCustomEvents = string.Empty;

                // When cb is set, it is called with the event's index, the event and its current
                // hint. The hint it leaves in the arguments replaces anEvent.Hint, with double
                // quotes changed to single quotes.
                string EventHintText = anEvent.Hint;
                if (cb != null)
                {
                    PlannerEventHintEventArgs new_args = new PlannerEventHintEventArgs(Items.IndexOf(anEvent), anEvent, EventHintText);
                    cb(this, new_args);
                    EventHintText = new_args.Hint.Replace("\"", "'");
                }


                // The onmouseover attribute is opened only when there is a hint or a mouse-over
                // client handler. The same condition closes it two steps below, so both statements
                // must stay in step. With both present it reads mmH(...); followed by the
                // ElementID-prefixed ceMO call.
                if ((EventHintText != string.Empty) || (this.ClientEvents.EventMouseOver != string.Empty)) CustomEvents = " onmouseover=\"";

                if (EventHintText != string.Empty)
                    CustomEvents = CustomEvents + "mmH('" + ElementID + "'," + Items.IndexOf(anEvent).ToString() + "," + partsOfEvent[_events.IndexOf(anEvent)].ToString() + ",event);";
                if (this.ClientEvents.EventMouseOver != string.Empty) CustomEvents = CustomEvents + " " + ElementID + "ceMO(" + Items.IndexOf(anEvent).ToString() + ",'" + anEvent.Key + "');";

                if ((EventHintText != string.Empty) || (this.ClientEvents.EventMouseOver != string.Empty)) CustomEvents = CustomEvents + "\"";

                // Each configured client event adds its own attribute calling an
                // ElementID-prefixed function with the Items index and the event key. The
                // right-click handler also clears document.oncontextmenu when the mouse leaves.
                if (this.ClientEvents.EventMouseDown != string.Empty) CustomEvents = CustomEvents + " onmousedown=\"" + ElementID + "ceMD(" + Items.IndexOf(anEvent).ToString() + ",'" + anEvent.Key + "');\"";


                string SpecialEventsRequests = string.Empty;

                if ((EventHintText != string.Empty) && EventHints.HideOnLeave) CustomEvents = CustomEvents + " onmouseout=\"mmLeave('" + ElementID + "'," + Items.IndexOf(anEvent) + ");\"";

                if (this.ClientEvents.EventRightClick != string.Empty) CustomEvents = CustomEvents + " onmouseup=\"" + ElementID + "ceRC(" + Items.IndexOf(anEvent).ToString() + ",'" + anEvent.Key + "',event);\" onmouseout=\"document.oncontextmenu=null;\"";
                if (this.ClientEvents.EventDoubleClick != string.Empty) CustomEvents = CustomEvents + " ondblclick=\"" + ElementID + "ceDC(" + Items.IndexOf(anEvent).ToString() + ",'" + anEvent.Key + "');\"";

                // A hidden hint DIV is emitted when the event has its own hint or cb is set, even
                // if the final hint text is empty. Its id is ElementID + HNT + index, and its
                // class name is ElementID without underscores followed by Hint.
                if ((anEvent.Hint != string.Empty) || (cb != null))
                {
                    _hiddenHints.Append("<DIV id=\"" + ElementID + "HNT" + _events.IndexOf(anEvent).ToString() + "\" class=\"" + ElementID.Replace("_", "") + "Hint\">" + EventHintText + "</DIV>");
                }


                // The hidden copy is an absolutely positioned, invisible DIV bordered in the track
                // bar colour. Its id is ElementID + ITEM + index + D + part, and mouse moves over
                // it call mResizeItem. It repeats the caption and notes of the visible event.
                if (hidden)
                {
                    string ForceOpacity = "1";
                    // A DragDropOpacity under 100 becomes a fractional string from the tens digit,
                    // so 75 gives "0.7". Otherwise the value is "1". The integer value itself goes
                    // into the IE alpha filter.
                    if (DragDropOpacity < 100) ForceOpacity = "0." + (DragDropOpacity / 10);
                    Res.Append("<DIV id=\"" + ElementID + "ITEM" + _events.IndexOf(anEvent).ToString() + "D" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" style=\"border:thin solid " +
                    HtmlUtil.RGBtoHex(anEvent.TrackBarColor) +
                    "; overflow:hidden;filter: alpha(opacity=" + DragDropOpacity + ") progid:DXImageTransform.Microsoft.Shadow(color=#777777, Direction=135, Strength=3);-moz-opacity:" +
                    ForceOpacity + ";background-color:" + HtmlUtil.RGBtoHex(CustomBackColor) + ";position:absolute;visibility:hidden;height:" + heightEvent.ToString() + "px;width:" + width.ToString() +
                    "px;\" onMouseMove=\"mResizeItem('" + ElementID + "',event)\">" + "<TABLE border=\"0\" width=100% style=\"border-collapse:collapse\" cellspacing=\"0\" cellpadding=\"0\">"
                    );
                    // With a caption, the copy has one caption row with the optional vCalendar,
                    // custom and recurrence cells, an edit cell, a delete cell, the crossing-end
                    // cell and a flag cell, followed by a notes row. Without a caption it has only
                    // the notes row.
                    if (anEvent.Caption.CaptionStyle != CaptionType.None)
                    {

                        Res.Append("<TR style=\"font-size:" + anEvent.Caption.Font.Size.ToString() + "\">" +
                            "\n<TD " + captionheightres + Technology + ">" + ItemCode +
                            "<DIV style=\"overflow:hidden" + captionheightd + "\">" + GlyphRecurrencyDef + TimeText + CaptionText + "</DIV>" +
                            TextCodeBoldCell + "</TD>\n");

                        // The vCalendar glyph posts back to the control with the argument
                        // vCalendar followed by the event index.
                        if (anEvent.ShowvCalendarFile)
                        {
                            string capvcalendar = string.Empty;
                            string glypcalcap = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">&#166;</FONT>";
                            if (EventCaption.Glyphs.vCalendarEvent != "")
                            {
                                glypcalcap = EventCaption.Glyphs.vCalendarEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && glypcalcap.IndexOf("~/") >= 0 && this.Page != null)
									glypcalcap = Page.ResolveUrl(glypcalcap);
                                
								glypcalcap = "<IMG src=\"" + glypcalcap + "\">";
                            }

                            string evRef = "vCalendar" + _events.IndexOf(anEvent).ToString();
                            string objRef = ElementID;
                            string eventRef = "__doPostBack('" + objRef + "','" + evRef + "')";
                            string cevent = "<SPAN style=\"cursor:pointer;\" onclick=\"" + eventRef + "\">";

                            capvcalendar = "<TD title=\"" + EventCaption.Hints.vCalendarFileEvent + "\" valign=\"top\"" +
                                BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px\">" + cevent + glypcalcap + "</SPAN></DIV></TD>";

                            Res.Append(capvcalendar + "\n");
                        }

                        // CustomEvents is reused here to hold the custom glyph cell. In this
                        // hidden layout the glyph has no click handler because ctmevent stays
                        // empty.
                        if (anEvent.ShowCustomGlyph)
                        {
                            CustomEvents = string.Empty;
                            string customcal = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">~</FONT>";
                            if (EventCaption.Glyphs.CustomEvent != "")
                            {
                                customcal = EventCaption.Glyphs.CustomEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && customcal.IndexOf("~/") >= 0 && this.Page != null)
									customcal = Page.ResolveUrl(customcal);
                                
								customcal = "<IMG src=\"" + customcal + "\">";
                            }

                            string ctmevent = string.Empty;

                            CustomEvents = "<TD title=\"" + EventCaption.Hints.CustomEvent + "\" valign=\"top\"" + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px;\">" +
                            ctmevent + customcal + "</SPAN></DIV></TD>";

                            Res.Append(CustomEvents + "\n");
                        }

                        if (anEvent.Recurrency != string.Empty)
                        {
                            string RecurencyEvedeoCap = string.Empty;
                            string CustomEventsRecs = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">q</FONT>";
                            if (EventCaption.Glyphs.RecurrentEvent != "")
                            {
                                CustomEventsRecs = EventCaption.Glyphs.RecurrentEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && CustomEventsRecs.IndexOf("~/") >= 0 && this.Page != null)
									CustomEventsRecs = Page.ResolveUrl(CustomEventsRecs);
                                
								CustomEventsRecs = "<IMG src=\"" + CustomEventsRecs + "\">";
                            }

                            string ctmevent = string.Empty;

                            RecurencyEvedeoCap = "<TD title=\"" + EventCaption.Hints.RecurrentEvent + "\" valign=\"top\"" + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px;\">" +
                            ctmevent + CustomEventsRecs + "</SPAN></DIV></TD>";

                            Res.Append(RecurencyEvedeoCap + "\n");
                        }

                        Res.Append("<TD width=\"20px\" " + BackgroundGradient + " align=\"right\">\n");

                        string GlyphVCalendarCap = "";
                        if (EventCaption.Glyphs.EditEvent != "")
                        {
                            GlyphVCalendarCap = EventCaption.Glyphs.EditEvent.Replace(@"\", "/");
                            
							if (!_simulateDesigning && GlyphVCalendarCap.IndexOf("~/") >= 0 && this.Page != null)
								GlyphVCalendarCap = Page.ResolveUrl(GlyphVCalendarCap);
                            
							GlyphVCalendarCap = "<IMG src=\"" + GlyphVCalendarCap + "\">";
                        }

                        // The edit glyph appears only outside InPlace mode and when editing is not
                        // locked. Otherwise a blank 20px block keeps the column.
                        if (this.EditType != EditType.InPlace && !allowedit)
                        {
                            if (GlyphVCalendarCap == "")
                                Res.Append("<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\"><DIV style=\"overflow:hidden" + captionheightd + ";width:20px\">&#158;</DIV>" + TextCodeBoldCell + "</TD>\n");
                            else
                                Res.Append(GlyphVCalendarCap + "</TD>\n");
                        }
                        else
                        {
                            Res.Append("<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\"><DIV style=\"overflow:hidden" + captionheightd + ";width:20px\">&nbsp;</DIV>" + TextCodeBoldCell + "</TD>\n");
                        }

                        // The delete glyph is shown only when deletion is allowed and editing is
                        // not locked. Otherwise a blank cell keeps the column count.
                        if (allowdelete && !allowedit)
                            Res.Append("<TD width=\"20px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"overflow:hidden;width:20px\">" + GlyphLeftDef + "</DIV></TD>");
                        else
                            Res.Append("<TD width=\"20px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"overflow:hidden;width:20px\">&nbsp;</DIV></TD>");

                        if (GlyphCustom != "")
                            Res.Append("<TD width=\"20px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"overflow:hidden;width:20px\">" + GlyphCustom + "</DIV></TD>");

                        // The flag glyph defaults to a Wingdings 3 character in FlagColor, unless
                        // EventCaption.Glyphs.FlaggedEvent gives an image. This overwrites
                        // GlyphRecurrencyDef, which was already written into the caption above.
                        if (anEvent.Flagged)
                        {
                            GlyphRecurrencyDef = "<FONT face=\"Wingdings 3\" color=\"" + HtmlUtil.RGBtoHex(anEvent.FlagColor) + "\">{</FONT>";
                            if (EventCaption.Glyphs.FlaggedEvent != "")
                            {
                                GlyphRecurrencyDef = EventCaption.Glyphs.FlaggedEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && GlyphRecurrencyDef.IndexOf("~/") >= 0 && this.Page != null)
									GlyphRecurrencyDef = Page.ResolveUrl(GlyphRecurrencyDef);
                                
								GlyphRecurrencyDef = "<IMG src=\"" + GlyphRecurrencyDef + "\">";
                            }

                            Res.Append("<TD width=\"13px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"position:relative;top:-2px;left:1px;font-size:12pt;cursor:move;overflow:hidden;width:13px\">" + GlyphRecurrencyDef + "</DIV></TD>");
                        }

                        // The notes cell carries the id ElementID + NOTESH_ + index + _ + part and
                        // is followed by two blank 20px cells under the edit and delete columns.
                        Res.Append("</TR><TR><TD height=\"" + (heightEvent - anEvent.Caption.Height).ToString() + "px\"><DIV id=\"" + ElementID + "NOTESH_" + _events.IndexOf(anEvent).ToString() + "_" +
                            partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" style=\"overflow:hidden;height:" + (heightEvent - anEvent.Caption.Height).ToString() + "px\">" +
                            TextCodeBold + TextCodeBoldCellDef + TextCodeBoldCell + "</DIV></TD>\n" +
                            "<TD width=\"20px\"><DIV style=\"overflow:hidden;width:20px\">&nbsp;</DIV></TD><TD width=\"20px\"><DIV style=\"overflow:hidden;width:20px\">&nbsp;</DIV></TD>");

                        if (GlyphCustom != "") Res.Append("<TD width=\"20px\"><DIV style=\"overflow:hidden;width:20px\">&nbsp;</DIV></TD>");

                        Res.Append("</TR></TABLE>");
                    }
                    else
                    {
                        Res.Append("<TR><TD height=\"" + (heightEvent - anEvent.Caption.Height).ToString() + "px\"><DIV style=\"overflow:hidden;height:" +
                            (heightEvent - anEvent.Caption.Height).ToString() + "px\">" + TextCodeBold + TextCodeBoldCellDef + TextCodeBoldCell + "</DIV></TD>\n"
                         );

                        Res.Append("</TR></TABLE>");
                    }

                    if (hidden) Res.Append("</DIV>");
                }
                else
                {
                    // The visible layout: an outer cell with id ElementID + ITEM + index + _ +
                    // part holding the mouse attributes built above. Inside is a row with a left
                    // track bar, the body table and a right track bar.
                    string RowSpanText = string.Empty;
                    if (rowspan > 1) RowSpanText = " rowspan=\"" + rowspan.ToString() + "\" ";

                    // The None caption style draws no caption row. The body table has a single
                    // notes cell with colspan 3.
                    if (anEvent.Caption.CaptionStyle == CaptionType.None)
                    {
                        RowSpanText = string.Empty;
                        if (rowspan > 1) RowSpanText = " rowspan=\"" + rowspan.ToString() + "\" ";

                        Res.Append("<TD " + RowSpanText + CustomEvents + " width=\"" + width.ToString() + "\" bgcolor=\"" + HtmlUtil.RGBtoHex(CustomBackColor) + "\" height=\"" + heightEvent.ToString() + "px\" colspan=\"" +
                            colspan.ToString() + "\" id=\"" + ElementID + "ITEM" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\">\n" +
                            "<DIV style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + width.ToString() + "px;\">\n" +
                            "<TABLE height=\"" + heightEvent.ToString() + "px\" width=\"" + width.ToString() + "\" border=\"0\" bordercolor=\"black\" style=\"border-collapse:collapse\" cellspacing=\"0\" cellpadding=\"0\">" +
                            "<TR>\n");

                        // left border
                        if ((!crossingS) && (!allowmove) && (!allowsize) && (!ReadOnly) && (!allowedit))
                            Res.Append("<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RT\"  style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + TrackBarWidth +
                                "px;background-color:" + HtmlUtil.RGBtoHex(anEvent.TrackBarColor) + ";cursor:pointer;cursor:w-resize\" onMouseDown=\"mStartResize('" +
                                ElementID + "','mITEM" + _events.IndexOf(anEvent).ToString() + "RT','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD>");
                        else
                            Res.Append("<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RT\"  style=\"visibility:hidden;overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + TrackBarWidth +
                                "px;background-color:red;cursor:pointer;cursor:w-resize\" onMouseDown=\"mStartResize('" +
                                ElementID + "','mITEM" + _events.IndexOf(anEvent).ToString() + "RT','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD>");


                        // The body width leaves room for two track bars. A width of 200 with
                        // TrackBarWidth 4 gives 200 - 2 - 8 + 1 = 191px.
                        Res.Append("<TD><DIV style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + (width - ColCapSpan - TrackBarWidth * 2 + 1).ToString() + "px\">" +
                            "<TABLE width=100% border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"border-collapse:collapse\" >");

                        CaptionFix = 3;

                        // cell events
                        string CellEvents = string.Empty;
                        // The click on the notes calls mItemCall with Select, the index, the part,
                        // the selection and normal colours, the key and the lock flag. In
                        // DetailEdit mode only the planner's ReadOnly blocks the click. In every
                        // other mode an editing lock blocks it as well.
                        if (this.EditType != EditType.DetailEdit)
                        {
                            if (!allowedit && !ReadOnly)
                                CellEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                    "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                    "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                    HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                    "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                        }
                        else
                        {
                            if (!ReadOnly)
                                CellEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                    "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                    "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                    HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                    "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                        }

                        string EditNotesHint = string.Empty;
                        if (this.EditType != EditType.None && EventCaption.Hints.EditEvent != "") EditNotesHint = " title=\"" + EventCaption.Hints.EditEvent + "\" ";

                        // The notes appear twice: a visible DIV mNOTES_index_part and a
                        // display:none copy mNOTESH_index_part holding the same text.
                        Res.Append("<TR>\n<TD " + EditNotesHint + " id=\"" + ElementID + "IT" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" " + CaptionCodeBold + CellEvents + " colspan=\"" + CaptionFix.ToString() + "\" height=\"" +
                            heightEvent.ToString() + "px\">" + TextCodeBold + "<DIV id=\"mNOTES_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + 
                            "\" style=\"overflow:hidden;height:" +
                            heightEvent.ToString() + "px;width:" + (width - ColCapSpan).ToString() + "px\">" + TextCodeBoldCellDef + "</DIV>" + TextCodeBoldCell + "</TD></TR>\n" +
                            "</TABLE>\n</DIV>\n<DIV id=\"mNOTESH_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" style=\"display:none;\">" + TextCodeBoldCellDef + 
                            "</DIV></TD>\n<TD>");

                        // The right resize bar mITEM + index + RD is active only when editing is
                        // not locked and the planner is not ReadOnly. Otherwise it is hidden and
                        // has no handler.
                        if (!allowedit && !ReadOnly)
                            Res.Append("<DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RD\" style=\"background-color:" + HtmlUtil.RGBtoHex(anEvent.TrackBarColor) + ";cursor:pointer;cursor:e-resize; width:" +
                                TrackBarWidth + "px;overflow:hidden;height:" + heightEvent.ToString() + "px\" onMouseDown=\"mStartResize('" + ElementID + "', 'mITEM" + _events.IndexOf(anEvent).ToString() +
                                "RD','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV>");
                        else
                            Res.Append("<DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RD\" style=\"visibility:hidden;background-color:" + HtmlUtil.RGBtoHex(anEvent.TrackBarColor) + ";width:" +
                                TrackBarWidth + "px;overflow:hidden;height:" + heightEvent.ToString() + "px\">&nbsp;</DIV>");

                        Res.Append("</TD></TR></TABLE></DIV></TD>");
                    }
                    else
                    {
                        // The caption layout: the caption row holds the caption text cell, the
                        // optional glyph cells, edit and delete cells, a flag cell and either a
                        // crossing-end cell or nothing. A notes row beneath spans them all.
                        RowSpanText = string.Empty;
                        string TitleText = string.Empty;

                        // The tooltip uses the untruncated time and caption. With CaptionAndNotes
                        // it also adds each non-empty notes line on its own line.
                        switch (_eventCaption.CaptionHintStyle)
                        {
                            case CaptionHintContent.CaptionHint:
                                TitleText = anEvent.Caption.Hint;
                                break;
                            case CaptionHintContent.Caption:
                                TitleText = FullTimeText + FullCaptionText;
                                break;
                            case CaptionHintContent.CaptionAndNotes:
                                StringBuilder ht = new StringBuilder();
                                int posX = 0;
                                int MaxPos = anEvent.Text.Count;
                                for (int i = 0; i < MaxPos; i++)
                                {
                                    ListItem li = anEvent.Text[i];
                                    if (li.Text != string.Empty)
                                    {
                                        ht.Append(li.Text);
                                        if (posX < MaxPos - 1) ht.Append("\r\n");
                                    }
                                }  

                                if (ht.Length > 0)  TitleText = FullTimeText + FullCaptionText + "\r\n" + ht.ToString();
                                else TitleText = FullTimeText + FullCaptionText;

                                break;
                        }

                        // No title attribute is written when the tooltip text is empty.
                        string CaptionHint = "";
                        if (TitleText != "") CaptionHint = " title=\"" + TitleText + "\" ";

                        if (rowspan > 1) RowSpanText = " rowspan=\"" + rowspan.ToString() + "\" ";

                        Res.Append("<TD " + RowSpanText + CustomEvents + " width=\"" + width.ToString() + "\" bgcolor=\"" + HtmlUtil.RGBtoHex(CustomBackColor) + "\" height=\"" + heightEvent.ToString() + "px\" colspan=\"" +
                            colspan.ToString() + "\" id=\"" + ElementID + "ITEM" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\">\n" +
                            "<DIV style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + width.ToString() + "px;\">\n" +
                            "<TABLE height=\"" + heightEvent.ToString() + "px\" width=\"" + width.ToString() + "\" border=\"0\" bordercolor=\"black\" style=\"border-collapse:collapse\" cellspacing=\"0\" cellpadding=\"0\">" +
                            "<TR>\n");

                        // left border
                        if ((!crossingS) && (!allowmove) && (!allowsize) && (!ReadOnly))
                            Res.Append("<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RT\"  style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + TrackBarWidth +
                            "px;background-color:" + HtmlUtil.RGBtoHex(anEvent.TrackBarColor) + ";cursor:pointer;cursor:w-resize\" onMouseDown=\"mStartResize('" +
                            ElementID + "','mITEM" + _events.IndexOf(anEvent).ToString() + "RT','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD>");
                        else
                            Res.Append("<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RT\"  style=\"visibility:hidden;overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + TrackBarWidth +
                            "px;background-color:red;cursor:pointer;cursor:w-resize\" onMouseDown=\"mStartResize('" +
                            ElementID + "','mITEM" + _events.IndexOf(anEvent).ToString() + "RT','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD>");
                        

                        Res.Append("<TD><DIV style=\"overflow:hidden;height:" + heightEvent.ToString() + "px;width:" + (width - ColCapSpan - TrackBarWidth * 2 + 1).ToString() + "px;\">" +
                            "<TABLE width=100% border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"border-collapse:collapse\" ><TR>");

                        // top border
                        int captionheightmax = anEvent.Caption.Height;

                        // The caption height is clamped to the event height. A 20px caption in a
                        // 15px event gives 15.
                        if (heightEvent < anEvent.Caption.Height) captionheightmax = heightEvent;

                        Res.Append("<TD valign=\"top\" width=\"" + HCap.ToString() + "px\" height=\"" + captionheightmax.ToString() + "px\" " + Technology + CaptionCode + ">");

                        // MovementAllowed reaches mStartMove as the string True or False. It is
                        // true only when editing is not locked and the caption style is neither
                        // None nor Time.
                        bool MovementAllowed = !allowedit && anEvent.Caption.CaptionStyle != CaptionType.None && anEvent.Caption.CaptionStyle != CaptionType.Time;

                        // The drag handle SPAN is opened and closed under the same condition, move
                        // not locked and planner not ReadOnly. The two checks must match or the
                        // markup becomes unbalanced.
                        if (!allowmove && !ReadOnly)
                            Res.Append("<SPAN onmousedown=\"return mStartMove('" + ElementID + "','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                "','" + MovementAllowed.ToString() + "',event)\" style=\"cursor:pointer;cursor:move\">");

                        
                        string fixboth = "";
                        string fixbothprop = "";
                        // Like captionheightres and captionheightd, but based on the clamped
                        // caption height. fixbothprop is applied to the glyph cells on the right.
                        if (anEvent.Caption.FixedHeight)
                        {
                            fixboth = "; height:" + captionheightmax.ToString() + "px";
                            fixbothprop = "height=\"" + captionheightmax.ToString() + "px\" ";
                        }

                        string fillerdiv = string.Empty;
                        // Outside IE, a run of characters in the caption's own background colour
                        // is added after the caption text.
                        if(_browser != BrowserType.IE) fillerdiv = "<font color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.BackColor) + "\">" +
                            "0000000000000000000000000000000000000000000000000000000000</font>";

                        // The caption cell holds a two-cell table. The first cell has the
                        // crossing-start marker and the time. The second, nowrap cell has the
                        // caption text in a SPAN with id mDIVITEM + index. Both cells carry the
                        // tooltip.
                        Res.Append(ItemCode + "<DIV style=\"overflow:hidden;" + fixboth + "px;width:" + HCap.ToString() +
                            "px;\"><TABLE border=\"0\" style=\"border-collapse:collapse\" cellspacing=\"0\" cellpadding=\"0\"><TR><TD " + CaptionHint + " valign=\"top\" style=\"color:" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) +
                            ";font-size:" + anEvent.Caption.Font.Size.ToString() + "\">" + ItemCode + "<DIV style=\"overflow:hidden;" + fixboth + "\">" +
                            GlyphRecurrencyDef + TimeText + "</DIV>" + ItemCodeBold + "</TD><TD " + CaptionHint + " valign=\"top\" style=\"color:" +
                            HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) +
                            "\" nowrap=\"true\">" + ItemCode + "<SPAN id=\"mDIVITEM" + _events.IndexOf(anEvent).ToString() + "\" style=\"overflow:hidden;" + fixboth + "\">" +
                            CaptionText + "</SPAN>" + ItemCodeBold + fillerdiv + "</TD></TR></TABLE></DIV>" + TextCodeBoldCell);


                        if (!allowmove && !ReadOnly) Res.Append("</SPAN>");
                        Res.Append("</TD>\n");


                        if (anEvent.ShowvCalendarFile)
                        {
                            string capvcalendar = string.Empty;
                            string glypcalcap = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">&#166;</FONT>";
                            if (EventCaption.Glyphs.vCalendarEvent != "")
                            {
                                glypcalcap = EventCaption.Glyphs.vCalendarEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && glypcalcap.IndexOf("~/") >= 0 && this.Page != null)
									glypcalcap = Page.ResolveUrl(glypcalcap);
                                
								glypcalcap = "<IMG src=\"" + glypcalcap + "\">";
                            }

                            string evRef = "vCalendar" + _events.IndexOf(anEvent).ToString();

                            string objRef = ElementID;
                            string eventRef = "__doPostBack('" + objRef + "','" + evRef + "')";
                            string cevent = "<SPAN style=\"cursor:pointer;\" onclick=\"" + eventRef + "\">";

                            capvcalendar = "<TD title=\"" + EventCaption.Hints.vCalendarFileEvent + "\" valign=\"top\"" + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px;\">" +
                                cevent + glypcalcap + "</SPAN></DIV></TD>";

                            Res.Append(capvcalendar + "\n");
                        }

                        if (anEvent.ShowCustomGlyph)
                        {
                            // CustomEvents has already been written into the outer cell, so the
                            // variable can be reused here for the custom glyph cell.
                            CustomEvents = string.Empty;
                            string customcal = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">~</FONT>";
                            if (EventCaption.Glyphs.CustomEvent != "")
                            {
                                customcal = EventCaption.Glyphs.CustomEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && customcal.IndexOf("~/") >= 0 && this.Page != null)
									customcal = Page.ResolveUrl(customcal);
                                
								customcal = "<IMG src=\"" + customcal + "\">";
                            }

                            string ctmevent = string.Empty;
                            string ctmevent2 = string.Empty;
                            string eventRef = string.Empty;

                            // The click script joins an ElementID-prefixed CustomClick call, if a
                            // client handler is set, with either an mItemCall of type Custom, when
                            // DetailEdit.CustomTarget is set, or, failing that, a
                            // CustomClick#index postback when bm is not null.
                            if (this.ClientEvents.EventCustomClick != string.Empty)
                                eventRef = eventRef + ElementID + "CustomClick(" + _events.IndexOf(anEvent).ToString() + ",'" + anEvent.Key + "');";

                            if (this.DetailEdit.CustomTarget != string.Empty)
                                eventRef = eventRef +
                                    "mItemCall('" + ElementID + "','Custom','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) +
                                    "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" + HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" +
                                    anEvent.Key + "','" + allowedit.ToString() + "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')";

                            else if (bm != null)
                                eventRef = eventRef + "__doPostBack('" + ElementID + "','CustomClick#" + _events.IndexOf(anEvent).ToString() + "')";


                            // Any script is prefixed with a check of the client variable
                            // mpenabled. When no script was built, the glyph gets no clickable
                            // SPAN at all.
                            if (eventRef != string.Empty)
                            {
                                eventRef = "if (! mpenabled) return;" + eventRef;
                                ctmevent = "<SPAN style=\"cursor:pointer;\" onclick=\"" + eventRef + "\">";
                                ctmevent2 = "</SPAN>";
                            }

                            CustomEvents = "<TD title=\"" + EventCaption.Hints.CustomEvent + "\" valign=\"top\"" + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px;\">" +
                            ctmevent + customcal + ctmevent2 + "</DIV></TD>";

                            Res.Append(CustomEvents + "\n");
                        }
                        if (anEvent.Recurrency != string.Empty)
                        {
                            string RecurencyEvedeoCap = string.Empty;
                            string CustomEventsRecs = "<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">q</FONT>";
                            if (EventCaption.Glyphs.RecurrentEvent != "")
                            {
                                CustomEventsRecs = EventCaption.Glyphs.RecurrentEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && CustomEventsRecs.IndexOf("~/") >= 0 && this.Page != null)
									CustomEventsRecs = Page.ResolveUrl(CustomEventsRecs);
                                
								CustomEventsRecs = "<IMG src=\"" + CustomEventsRecs + "\">";
                            }

                            string ctmevent = string.Empty;
                            string ctmevent2 = string.Empty;

                            // The recurrence glyph is clickable only when
                            // DetailEdit.RecurrencyTarget is set. It then calls mItemCall with
                            // type Recurr.
                            if (this.DetailEdit.RecurrencyTarget != string.Empty)
                            {
                                string eventRef = "mItemCall('" + ElementID + "','Recurr','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "','" +
                                    HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" + HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" +
                                    HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() + "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')";

                                ctmevent = "<SPAN style=\"cursor:pointer;\" onclick=\"" + eventRef + "\">";
                                ctmevent2 = "</SPAN>";
                            }


                            RecurencyEvedeoCap = "<TD title=\"" + EventCaption.Hints.RecurrentEvent + "\" valign=\"top\"" + BackgroundGradient + " width=\"20px\"><DIV style=\"overflow:hidden;" + captionheightd + "width:20px;\">" +
                            ctmevent + CustomEventsRecs + ctmevent2 + "</DIV></TD>";

                            Res.Append(RecurencyEvedeoCap + "\n");
                        }


                        // From here on, CustomEvents holds the onClick attribute of the edit
                        // glyph, which calls mItemCall with type SelectFC.
                        CustomEvents = string.Empty;

                        CustomEvents = " onClick=\"mItemCall('" + ElementID + "','SelectFC','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                        "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                        HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                        "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";

                        string DeleteEventHint = string.Empty;
                        if (EventCaption.Hints.DeleteEvent != "") DeleteEventHint = " title=\"" + EventCaption.Hints.DeleteEvent + "\" ";

                        string EditEventHint = string.Empty;
                        if (this.EditType != EditType.None && EventCaption.Hints.EditEvent != "") EditEventHint = " title=\"" + EventCaption.Hints.EditEvent + "\" ";

                        // Only the Popup, None, DetailEdit and DetailEditEmbedded edit types get
                        // an edit glyph. The other types get blank cells that keep the same column
                        // count.
                        if ((this.EditType == EditType.Popup) || (this.EditType == EditType.None) || (this.EditType == EditType.DetailEdit) || (this.EditType == EditType.DetailEditEmbedded))
                        {
                            string GlyphVCalendarCap = string.Empty;
                            if (EventCaption.Glyphs.EditEvent != "")
                            {
                                GlyphVCalendarCap = EventCaption.Glyphs.EditEvent.Replace(@"\", "/");
                                
								if (!_simulateDesigning && GlyphVCalendarCap.IndexOf("~/") >= 0 && this.Page != null)
									GlyphVCalendarCap = Page.ResolveUrl(GlyphVCalendarCap);
                                
								GlyphVCalendarCap = "<IMG src=\"" + GlyphVCalendarCap + "\">";
                            }

                            // With deletion allowed and nothing locked, there are two cells: edit
                            // and delete. The delete cell calls mItemCall with type Delete and the
                            // Items index, not the _events index used elsewhere. Otherwise one
                            // cell with colspan 2 keeps the width.
                            if (allowdelete && !allowedit && !ReadOnly)
                            {
                                Res.Append("<TD " + EditEventHint + fixbothprop + " width=\"20px\" " + BackgroundGradient + ">\n<SPAN " + CustomEvents + " style=\"cursor:pointer;\">");
                                if(GlyphVCalendarCap == string.Empty) Res.Append("<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">&#158;" + TextCodeBoldCell);
                                else Res.Append(GlyphVCalendarCap);

                                Res.Append("</SPAN></TD>\n" +
                                "<TD " + DeleteEventHint + fixbothprop + BackgroundGradient +
                                    " width=\"20px\"><SPAN style=\"cursor:pointer;\" onclick=\"mItemCall('" + ElementID + "','Delete'," + Items.IndexOf(anEvent) +
                                    ",null,null,null,null,null,null,null,event,false,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\">" + GlyphLeftDef + "</SPAN></TD>\n");
                            }
                            else
                            {
                                if (!allowedit && !ReadOnly)
                                {
                                    Res.Append("<TD " + EditEventHint + fixbothprop + " colspan=\"2\" width=\"20px\" " + BackgroundGradient + " align=\"right\">\n<SPAN " + CustomEvents + " style=\"cursor:pointer;\">");
                                    if (GlyphVCalendarCap == string.Empty) Res.Append("<FONT face=\"Webdings\" color=\"" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\">\x9D" + TextCodeBoldCell);
                                    else Res.Append(GlyphVCalendarCap);
                                    Res.Append("</SPAN></TD>\n");
                                }
                                else
                                {
                                    Res.Append("<TD " + fixbothprop + " colspan=\"2\" width=\"20px\" " + BackgroundGradient + " align=\"right\">\n&nbsp;</TD>\n");
                                }
                            }

                            // The flag cell adds one column, which is why CaptionFix grows by one
                            // for Flagged.
                            if (anEvent.Flagged)
                            {
                                GlyphRecurrencyDef = "<FONT face=\"Wingdings 3\" color=\"" + HtmlUtil.RGBtoHex(anEvent.FlagColor) + "\">{</FONT>";
                                if (EventCaption.Glyphs.FlaggedEvent != "")
                                {
                                    GlyphRecurrencyDef = EventCaption.Glyphs.FlaggedEvent.Replace(@"\", "/");
                                    
									if (!_simulateDesigning && GlyphRecurrencyDef.IndexOf("~/") >= 0 && this.Page != null)
										GlyphRecurrencyDef = Page.ResolveUrl(GlyphRecurrencyDef);
                                    
									GlyphRecurrencyDef = "<IMG src=\"" + GlyphRecurrencyDef + "\">";
                                }

                                
                                Res.Append("<TD width=\"13px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"position:relative;top:-3px;left:1px;font-size:12pt;cursor:move;overflow:hidden;width:13px;\">" + GlyphRecurrencyDef + "</DIV></TD>");
                            }
                        }
                        else
                        {
                            if (allowdelete && !allowedit && !ReadOnly)
                            {
                                Res.Append("<TD " + fixbothprop + " width=\"20px\" " + BackgroundGradient + ">\n&nbsp;</TD>\n" +
                                "<TD " + DeleteEventHint + fixbothprop + BackgroundGradient +
                                    " width=\"20px\"><SPAN style=\"cursor:pointer;\" onclick=\"mItemCall('" + ElementID + "','Delete'," + Items.IndexOf(anEvent) +
                                    ",null,null,null,null,null,null,null,event,false,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\">" + GlyphLeftDef + "</SPAN></TD>\n");
                            }
                            else
                            {
                                if (!allowedit && !ReadOnly)
                                {
                                    Res.Append("<TD " + fixbothprop + " colspan=\"2\" width=\"20px\" " + BackgroundGradient + ">\n&nbsp;</TD>\n");
                                }
                                else
                                {
                                    Res.Append("<TD " + fixbothprop + " colspan=\"2\" width=\"20px\" " + BackgroundGradient + " align=\"right\">\n&nbsp;</TD>\n");
                                }
                            }

                            if (anEvent.Flagged)
                            {
                                GlyphRecurrencyDef = "<FONT face=\"Wingdings 3\" color=\"" + HtmlUtil.RGBtoHex(anEvent.FlagColor) + "\">{</FONT>";
                                if (EventCaption.Glyphs.FlaggedEvent != "")
                                {
                                    GlyphRecurrencyDef = EventCaption.Glyphs.FlaggedEvent.Replace(@"\", "/");
                                    
									if (!_simulateDesigning && GlyphRecurrencyDef.IndexOf("~/") >= 0 && this.Page != null)
										GlyphRecurrencyDef = Page.ResolveUrl(GlyphRecurrencyDef);
                                    
									GlyphRecurrencyDef = "<IMG src=\"" + GlyphRecurrencyDef + "\">";
                                }

                                
                                Res.Append("<TD width=\"13px\" " + BackgroundGradient + " align=\"right\"><DIV style=\"position:relative;top:-3px;left:1px;font-size:12pt;cursor:move;overflow:hidden;width:13px;\">" + GlyphRecurrencyDef + "</DIV></TD>");
                            }
                        }

                        // This tooltip is shown only when an edit type is set, a hint text exists
                        // and the event can be edited.
                        string EditNotesHint = string.Empty;
                        if (this.EditType != EditType.None && EventCaption.Hints.EditEvent != "" && !allowedit && !ReadOnly) EditNotesHint = " title=\"" + EventCaption.Hints.EditEvent + "\" ";

                        // A crossing-end glyph, a size or move lock, or a ReadOnly planner adds a
                        // last caption cell and hides the right resize bar. Otherwise the bar
                        // stays active and no extra cell is written.
                        if ((GlyphCustom != string.Empty) || allowsize || allowmove || ReadOnly)
                        {
                            // The colspan counts the caption cells: the text cell plus the edit
                            // and delete columns make 3, and the crossing-end cell makes 4. Each
                            // optional glyph adds one, so vCalendar plus flag without a crossing
                            // end gives 5.
                            if (GlyphCustom != string.Empty) CaptionFix = 4; else CaptionFix = 3;
                            if (anEvent.ShowvCalendarFile) CaptionFix++;
                            if (anEvent.Recurrency != string.Empty) CaptionFix++;
                            if (anEvent.ShowCustomGlyph) CaptionFix++;
                            if (anEvent.Flagged) CaptionFix++;

                            Res.Append("<TD " + BackgroundGradient + fixbothprop + " style=\"color:" + HtmlUtil.RGBtoHex(anEvent.Caption.ForeColor) + "\" width=\"20px\">" +
                               GlyphCustom + "</TD>" +
                                "</TR>\n<TR>\n");

                            CustomEvents = string.Empty;
                            // This branch checks EditType.Custom where the sibling branch checks
                            // DetailEdit. In the matching mode only ReadOnly blocks the Select
                            // click, while in every other mode an editing lock blocks it too.
                            if (this.EditType != EditType.Custom)
                            {
                                if (!allowedit && !ReadOnly)
                                    CustomEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                        "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                        "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                        HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                        "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                            }
                            else
                            {
                                if (!ReadOnly)
                                    CustomEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                        "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                        "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                        HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                        "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                            }

                            // When another item is being edited through a template, the notes cell
                            // gets no click handler at all.
                            if (!AllowNotesX) CustomEvents = string.Empty;

                            // The notes row uses the caption-derived height, heightEvent minus the
                            // caption height. The right resize bar is written hidden in this
                            // branch.
                            Res.Append("<TD " + EditNotesHint + " id=\"" + ElementID + "IT" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +  "\" " + CaptionCodeBold + CustomEvents + " colspan=\"" + CaptionFix.ToString() + "\" height=\"" +
                                (heightEvent - anEvent.Caption.Height).ToString() + "px\" >" + TextCodeBold + "<DIV id=\"mNOTES_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                "\" style=\"overflow:hidden;height:" +
                                (heightEvent - anEvent.Caption.Height).ToString() + "px;width:" + (width - ColCapSpan).ToString() + "px;\">" + TextCodeBoldCellDef + "</DIV>" + TextCodeBoldCell + "</TD></TR>\n" +
                                "</TABLE>\n</DIV>\n<DIV id=\"mNOTESH_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" style=\"display:none;\">" + TextCodeBoldCellDef + 
                                "</DIV></TD>\n" +
                                "<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RD\" style=\"visibility:hidden;cursor:pointer;cursor:e-resize; width:" + TrackBarWidth + "px;overflow:hidden;height:" + heightEvent.ToString() +
                                "px\" onMouseDown=\"mStartResize('" + ElementID + "', 'mITEM" + _events.IndexOf(anEvent).ToString() +
                                "RD','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD></TR></TABLE></DIV></TD>");
                        }
                        else
                        {
                            // Without the extra crossing-end cell the count starts at 3, and each
                            // optional glyph adds one as before.
                            CaptionFix = 3;
                            if (anEvent.ShowvCalendarFile) CaptionFix++;
                            if (anEvent.Recurrency != string.Empty) CaptionFix++;
                            if (anEvent.ShowCustomGlyph) CaptionFix++;
                            if (anEvent.Flagged) CaptionFix++;

                            Res.Append("</TR>\n");

                            CustomEvents = string.Empty;
                            if (this.EditType != EditType.DetailEdit)
                            {
                                if (!allowedit && !ReadOnly)
                                    CustomEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                        "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                        "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                        HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                        "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                            }
                            else
                            {
                                if (!ReadOnly)
                                    CustomEvents = "style=\"color:" + HtmlUtil.RGBtoHex(CustomForeColor) + ";cursor:pointer;\" " +
                                        "onClick=\"mItemCall('" + ElementID + "','Select','" + _events.IndexOf(anEvent).ToString() + "','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() +
                                        "','" + HtmlUtil.RGBtoHex(anEvent.SelectionColor) + "','" + HtmlUtil.RGBtoHex(anEvent.SelectionFontColor) + "','" +
                                        HtmlUtil.RGBtoHex(anEvent.BackColor) + "','" + HtmlUtil.RGBtoHex(anEvent.ForeColor) + "','" + anEvent.Key + "','" + allowedit.ToString() +
                                        "'," + bodyfix.ToString() + ",event,true,'" + anEvent.ShowViewTarget.ToString().ToLower() + "')\"; \n";
                            }

                            // Same notes row and hidden copy as above. The right resize bar here
                            // is visible in the track bar colour and starts mStartResize on mouse
                            // down.
                            Res.Append("<TR>\n<TD " + EditNotesHint + " id=\"" + ElementID + "IT" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" " + CaptionCodeBold + CustomEvents + " colspan=\"" + CaptionFix.ToString() + "\" height=\"" +
                                (heightEvent - anEvent.Caption.Height).ToString() + "px\">" + TextCodeBold + "<DIV id=\"mNOTES_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + 
                                "\" style=\"overflow:hidden;height:" +
                                (heightEvent - anEvent.Caption.Height).ToString() + "px;width:" + (width - ColCapSpan).ToString() + "px;\">" + TextCodeBoldCellDef + "</DIV>" + TextCodeBoldCell + "</TD></TR>\n" +
                                "</TABLE>\n</DIV>\n<DIV id=\"mNOTESH_" + _events.IndexOf(anEvent).ToString() + "_" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "\" style=\"display:none;\">" + TextCodeBoldCellDef +
                                "</DIV></TD>\n" +
                                "<TD><DIV id=\"mITEM" + _events.IndexOf(anEvent).ToString() + "RD\" style=\"background-color:" + HtmlUtil.RGBtoHex(anEvent.TrackBarColor) + ";cursor:pointer;cursor:e-resize; width:" +
                                TrackBarWidth + "px;overflow:hidden;height:" + heightEvent.ToString() + "px\" onMouseDown=\"mStartResize('" + ElementID + "', 'mITEM" + _events.IndexOf(anEvent).ToString() +
                                "RD','" + partsOfEvent[_events.IndexOf(anEvent)].ToString() + "',event)\">&nbsp;</DIV></TD></TR></TABLE></DIV></TD>");
                        }
                    }
                }
            }
        }
        
    }
}
