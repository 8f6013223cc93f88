/*
 * Renders the whole month planner as HTML: a CSS block, hidden form inputs, a six-row month grid
 * with navigation, and the client-side startup scripts. Render first settles which event is
 * selected and recomputes each event's Selected flag. It then walks every day of the month to emit
 * day cells, calling RenderEventsInWeek once per finished grid row so each week's events are drawn
 * below its day row. The lists Ids_Events, Length_Events and RecAr are cleared before the grid is
 * built, and whatever they hold afterwards is written into a startup script. Popup, template and
 * embedded detail-edit markup is appended last, outside design mode.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;
using BRIRENEX.WebPlanner.Design;
using System.Web.Caching;
using System.Globalization;


namespace BRIRENEX.WebPlanner
{
  public partial class MonthPlanner : DataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IPlanner
  {
    /// <summary>
    /// Builds the grid in a StringBuilder and writes it to the output in one call. The CSS block is
    /// kept separate so it can go inside the table in design mode or after it at run time.
    /// </summary>
    protected override void Render( System.Web.UI.HtmlTextWriter output )
    {
      // sb collects the control's markup. Most of it is written to output in one Write near the
      // end, after the begin tag.
      StringBuilder sb = new StringBuilder();
      int i;
      PlannerEvent currentEvent;
      // cc is the grid column (0 to 6) of the day being drawn, counted from StartDay.
      int cc = 0;
      // FirstToDraw is the number of previous-month cells in the first row, and FirstDate is the
      // first in-month date of the current row. Together they give RenderEventsInWeek the date
      // shown in column 0.
      int FirstToDraw;
      DateTime FirstDate;
      //
      string GlyphsNM = @"&gt;";
      string GlyphsNY = @"&gt;&gt;";
      string GlyphsPM = @"&lt;";
      string GlyphsPY = @"&lt;&lt;";
      //
      int mSR = 0, mC = 0;
      // mn holds the id attribute of the current cell, while mHint, mmHint and mOnDblClickPlanner
      // hold the mouse handler attributes copied into each selectable cell.
      string mn = "", mHint = "", mmHint = "", mOnDblClickPlanner = "", mnnnnn = "";
      int sd;
      int daysPerWeek = 7;
      // iHeaderWeek counts grid rows begun for the month; filler rows are added until it reaches
      // six, so the grid always shows six week rows.
      int iHeaderWeek;
      PeriodStyle mPST;
      bool mFound;

      #region Select Event
      
      // With no index set, the first event whose Selected flag is already true becomes the
      // selected one; if none is flagged, the index stays -1.
      if( ( _selectedIndex == -1 ) && ( _selectedIndex < _events.Count ) )
      {
        for( int eventIndex = 0; eventIndex < _events.Count; eventIndex++ )
        {
          PlannerEvent pe = _events[ eventIndex ];
          if( pe.Selected )
          {
            _selectedIndex = eventIndex;
            break;
          }
        }
      }
      else
      {
        // A stored index that points past the end of the event list, for example after events were
        // removed, is reset to -1 so the later _events[_selectedIndex] lookups stay in range.
        if( ( _selectedIndex != -1 ) && ( _selectedIndex >= _events.Count ) )
          _selectedIndex = -1;
      }
      #endregion      
      // CSS classes are named with ElementID as a prefix (calh title, wk day header, cal normal
      // day, calw inactive day, today, o other-month day), so each planner instance gets its own
      // style names.
      StringBuilder mStyle = new StringBuilder();
      mStyle.Append( "\n<STYLE>\n" );
      #region CalendarStyle
      // The title gets an IE gradient filter only when BackColorTo is set and the browser is IE;
      // otherwise it gets a plain background colour.
      mStyle.Append( "." + ElementID + "calh\n  " );
      mStyle.Append( "{\n  " );

      // Gradient

      if( ( TitleStyle.BackColorTo != Color.Empty )
      && ( _browser.Equals( BrowserType.IE ) ) )
      {
        mStyle.Append( " FILTER: progid:DXImageTransform.Microsoft.Gradient(GradientType=0,StartColorStr="
        + HtmlUtil.RGBtoHex( TitleStyle.BackColor )
        + ",EndColorStr="
        + HtmlUtil.RGBtoHex( TitleStyle.BackColorTo ) + ");\n  " );
      }
      else
        mStyle.Append( " background : " + HtmlUtil.RGBtoHex( TitleStyle.BackColor ) + ";\n  " );
      // Font
      mStyle.Append( FontToCSS( TitleStyle.Font, TitleStyle.ForeColor ).ToString() + "}  \n" );
      mStyle.Append( "." + ElementID + "wk\n  {\n  " );
      mStyle.Append( FontToCSS( DayHeaderStyle.Font, DayHeaderStyle.ForeColor ) + "}  \n" );
      mStyle.Append( "." + ElementID + "cal\n  {\n  " );
      mStyle.Append( FontToCSS( DayStyle.Font, DayStyle.ForeColor ) + "}\n  " );
      mStyle.Append( "." + ElementID + "calw\n  {\n  " );
      mStyle.Append( FontToCSS( InactiveDayStyle.Font, InactiveDayStyle.ForeColor ) + "}\n  " );
      mStyle.Append( "." + ElementID + "today\n  {\n  " );
      mStyle.Append( FontToCSS( TodayStyle.Font, TodayStyle.ForeColor ) + "}\n" );
      mStyle.Append( "." + ElementID + "o\n  {\n  " );
      mStyle.Append( FontToCSS( OtherMonthDayStyle.Font, OtherMonthDayStyle.ForeColor ) + "}\n  " );       

      #endregion
      mStyle.Append( "</STYLE>\n" );
      
      // These lists are emptied here so that only entries added during this render end up in the
      // arId, arLength and mRecAr script arrays.
      Ids_Events.Clear();
      Length_Events.Clear();
      RecAr.Clear();
      
      #region Preparing

      #region Events Prepare
      // Recomputes every event's Selected flag from the selected index and the current user's
      // rights. Only the event at _selectedIndex can end up selected, and only when show is true.
      for( int pe = 0; pe < _events.Count; pe++ )
      {
        PlannerEvent evnt = _events[ pe ];
        bool show = evnt.ShowSelection;
        //
        if( evnt.OwnerID != null )
        {
          // The rights checks apply only when both the event's OwnerID and the user's UserID are
          // non-empty. Own event and admin: shown if ShowSelection is set, else
          // AdminRights.Select. Another owner and not admin: never shown. Another owner and admin:
          // AdminRights.Select. Own event and not admin: ShowSelection is kept.
          if( ( evnt.OwnerID.Length > 0 ) && ( User.UserID.Length > 0 ) )
          {
            if( evnt.OwnerID == User.UserID && User.Admin )
            {
              if( evnt.ShowSelection )
                show = true;
              else
                show = User.AdminRights.Select;
            }
            else
            {
              if( evnt.OwnerID != User.UserID && !User.Admin )
                show = false;
              if( evnt.OwnerID != User.UserID && User.Admin )
                show = User.AdminRights.Select;
            }
          }
        }

        if( ( _selectedIndex > -1 ) && evnt == _events[ _selectedIndex ] && show )
          evnt.Selected = true;
        else
          evnt.Selected = false;
      
      }
      #endregion

      #region Month-Names

      MonthNames _monthNames = ( MonthNames )this.ViewState[ "FMonthNames" ];
      #endregion
      
      #region Date&Calendar

      // partsOfEvent holds one count per event, starting at 1. The template script later loops
      // from 1 up to this count to fill each part's notes elements.
      partsOfEvent.Clear();
      for( int pe = 0; pe < _events.Count; pe++ )
      {
        partsOfEvent.Add( 1 );
        currentEvent = _events[ pe ];
        // Events without an owner are attached to this planner.
        if( currentEvent.Owner == null )
          currentEvent.Owner = this;
      }

      this.Page.ClientScript.GetPostBackEventReference( this , "" );
      
      // The column width gr is the control width rounded down to a multiple of seven, divided by
      // seven, minus one. For example, width 500 gives remainder 3, then 497/7 = 71, then gr = 70,
      // so the table is 490px wide.
      int ostatok = ( int )( this.Width.Value ) % 7;

      int gr = (int)( ( this.Width.Value-ostatok )  / 7);

      gr--;

      this.RenderBeginTag( output );

      // mmD receives Items.Count along with the cell; these handlers are added to every selectable
      // day cell.
      mHint = " onmouseDown=\"return mmD('" + ElementID + "',this,event," + Items.Count + ");\" ";
      mmHint = " onmouseOver=\"return mmO('" + ElementID + "',this,event);\" ";
      // Double-click creation is wired only in single-select mode and when bf is set.
      if( SelectionMode == SelectMode.SingleSelect && bf != null )
        mOnDblClickPlanner = " ondblclick=\"mPlannerDblClick('" + ElementID + "',this,event);\" ";
      string keyDown = "";
      if( KeyboardEnabled )
        keyDown = " onkeydown=\"mTableKey();\" ";

      // Hidden inputs carry notes, caption, the shown date as day/month/year, and the selected
      // index followed by pipe-separated blank fields. Their names are derived from ElementID.
      sb.Append( "<INPUT type=\"hidden\" value=\"\" name=\"" + ElementID + "HTNotes\" id=\"" + ElementID + "myNotes\">" );
      sb.Append( "<INPUT type=\"hidden\" value=\"\" name=\"" + ElementID + "HTCaption\" id=\"" + ElementID + "myCaption\">" );
      sb.Append( "<INPUT type=\"hidden\" value=\"" + Day.ToString() + "/" + Month.ToString() + "/" + Year.ToString() + "\" name=\"" + ElementID + "_INPUT\">" );
      sb.Append( "<INPUT type=\"hidden\" value=\"" + SelectedIndex.ToString() + "| | | | |\" name=\"" + ElementID + "HT\" id=\"" + ElementID + "myid\">" );
      // The sequence number is written into the page and the stored value is then incremented, so
      // each render emits the value current before this render.
      if( !Designing )
      {
        int sequence = SequenceNumber;
        sb.Append( "<INPUT type=\"hidden\" value=\"" + sequence + "\" name=\"" + this.UniqueID + "HTS\" id=\"" + this.UniqueID + "myidS\">" );
        SequenceNumber = sequence + 1;
      }

      #endregion
      #endregion


      #region Position

      // A separate one-row notice table is emitted ahead of the planner table as part of the same
      // markup.
      sb.AppendFormat( "<table style=\"border:1px solid black;\" cellspacing=0>" );
      sb.AppendFormat( "<tr width=\"100%\">" );
      sb.AppendFormat( "<td width=\"100%\" colspan=100 style=\"font:messagebox;color:buttontext;background-color:info;border: solid 1px\">" );
      sb.AppendFormat( "This is an evaluation version of " );
      sb.AppendFormat( "<a href=\"http://www.vendor.example\">WebPlanner</a> " );
      sb.AppendFormat( "and is not for production use. " );			
      sb.AppendFormat( "To purchase a license, please go to the Example Vendor " );
      sb.AppendFormat( "<a href=\"http://www.vendor.example\">Sales page</a>." );      			
      sb.AppendFormat( "</td>" );
      sb.AppendFormat( "</tr>" );
      sb.AppendFormat( "</table>" );
      string sBack = "";
      // A background image takes precedence: paths containing "~/" are resolved against the
      // application. Without an image, IE with BackColorTo gets a gradient style; everything else
      // gets bgcolor.
      string toBack = this.BackgroundImage;
      if( toBack.Length > 0 )
      {
        if( toBack.IndexOf( "~/" ) >= 0 )
          sBack = " background=\"" + this.ResolveUrl( toBack ) + "\" ";
        else
          sBack = " background=\"" + toBack + "\" ";
      }
      else
      {
        if( _browser.Equals( BrowserType.IE ) && this.BackColorTo != Color.Empty )
        {
          sBack = ColorToStyle( this.BackColor, this.BackColorTo, this.GradientDirection, BrowserType.IE );

        }
        else
        {
          // An empty BackColor is replaced with white on the control itself, so the property keeps
          // that value after this render.
          if( this.BackColor == Color.Empty )
            this.BackColor = Color.White;
          sBack = " bgcolor=\"" + HtmlUtil.RGBtoHex( this.BackColor ) + "\"";
        }
      }
      // mPlannerTableID
      string s = "id=\"TABLE" + ElementID + "\" ";
      
      // Opera gets a table without the border-collapse style; otherwise the attributes are the
      // same.
      if( _browser.Equals( BrowserType.Opera ) )
      {
        sb.Append( "<TABLE "
        + s
        + keyDown
        + sBack
        + " onmouseup=\"mmU('"
        + ElementID
        + "',event)\" onmousemove=\"mM('"
        + ElementID
        + "',event);\" border=\"1\" bordercolor=\""
        + HtmlUtil.RGBtoHex( this.BorderColor )
        + "\" width=\""
        + ( gr * 7 ).ToString()
        + "px\" cellspacing=\"0\" height=\""
        + ( this.Height.Value ).ToString()
        + "px\" cellpadding=\"0\">\n" );
      }
      else
      {
        sb.Append( "<TABLE " + s + keyDown + " height=\"" + ( this.Height.Value ).ToString() + "px\" " + sBack + " onmouseup=\"mmU('" + ElementID + "',event)\"  onmousemove=\"mM('" + ElementID + "',event);\" border=\"1\" bordercolor=\"" + HtmlUtil.RGBtoHex( this.BorderColor )
        + "\" width=\"" + ( gr * 7 ).ToString() + "px\" cellspacing=\"0\" cellpadding=\"0\" style=\"border-collapse:collapse;\">\n" );
      }

      // The title text spans three columns, so its DIV is clipped to three column widths.
      int widthtitle = gr * 3;
      int hh = int.Parse( TitleStyle.Height.Value.ToString() );
      // hhout is the height of each blank filler row when other-month days are hidden. For
      // example, Height 600 with a title height of 30 gives (600 - 30 - 140) / 6 = 71.
      int hhout = ( int )( ( this.Height.Value - hh - 140 ) / 6 );

      #endregion
      
      #region Head

      // In design mode the CSS is embedded inside the table so the designer sees the styles; at
      // run time it is written after the markup instead.
      if( Designing )
        sb.Append( mStyle );
      // The title row spans seven columns: previous year, previous month, the month name (colspan
      // 3), next month and next year. Each arrow is drawn only when its Show flag is set.
      if( ShowTitle )
      {
        sb.Append( "<TR>\n" );
        // Backslashes in glyph paths are turned into forward slashes so file-system style paths
        // work as URLs.
        if( _glyphs.NextMonth != "" )
          GlyphsNM = "<IMG src=\"" + _glyphs.NextMonth.Replace( '\\', '/' ) + "\">";
        if( _glyphs.NextYear != "" )
          GlyphsNY = "<IMG src=\"" + _glyphs.NextYear.Replace( '\\', '/' ) + "\">";
        if( _glyphs.PreviousMonth != "" )
          GlyphsPM = "<IMG src=\"" + _glyphs.PreviousMonth.Replace( '\\', '/' ) + "\">";
        if( _glyphs.PreviousYear != "" )
          GlyphsPY = "<IMG src=\"" + _glyphs.PreviousYear.Replace( '\\', '/' ) + "\">";
        string yAlt = ( Year ).ToString();
        if( !ShowYearInTitle )
          yAlt = "";
        sb.Append( "<TD align=\"left\" style=\"border-right:0\" width=\"" + ( gr ).ToString() + "px\" class=\"" + ElementID + "calh\">\n" );
        if( ShowPreviousYear )
        {
          sb.Append( "<DIV style=\"overflow:hidden;width:" + ( gr ).ToString() + "px\"><SPAN onclick=\"PrevYear('" + ElementID + "')\" style=\"cursor:pointer;\">\n" + GlyphsPY + "</SPAN>\n</DIV>\n" );
        }
        sb.Append( "</TD>\n<TD align=\"left\" style=\"border-left:0px;border-right:0px;\" class=\"" + ElementID + "calh\" width=\"" + ( gr ).ToString() + "px\">\n" );
        if( ShowPreviousMonth )
          sb.Append( "<SPAN onclick=\"PrevMonth('" + ElementID + "');\" style=\"cursor:pointer;\">" + GlyphsPM + "</SPAN>\n" );
        // MonthNames is indexed by Month - 1, so January uses entry 0; the year is added only when
        // ShowYearInTitle is set.
        sb.Append( "</TD>\n<TD style=\"border-left:0px;border-right:0px;\" colspan=\"3\" class=\"" + ElementID + "calh\"><CENTER><DIV style=\"overflow:hidden; width:" + widthtitle + "px;  height:100%;\">" + this.MonthNames[ Month - 1 ] + " " + yAlt + "</DIV></CENTER></TD>\n<TD style=\"border-left:0px;border-right:0px;\" width=\"" + ( gr ).ToString() + "\" class=\"" + ElementID + "calh\" align=\"right\">\n" );
        if( ShowNextMonth )
          sb.Append( "<SPAN onclick=\"NextMonth('" + ElementID + "');\" style=\"cursor:pointer;\">" + GlyphsNM + "</SPAN>\n" );
        sb.Append( "</TD>\n<TD style=\"border-left:0px;\" width=\"" + ( gr ).ToString() + "\" class=\"" + ElementID + "calh\" align=\"right\">\n" );
        if( ShowNextYear )
          sb.Append( "<SPAN onclick=\"NextYear('" + ElementID + "');\" style=\"cursor:pointer;\">" + GlyphsNY + "</SPAN>\n" );
        sb.Append( "</TD>\n</TR>\n<TR>\n" );
      }
      // Writes one header cell per column, starting from StartDay.
      for( int i0 = 0; i0 < daysPerWeek; i0++ )
      {
        mnnnnn = "";
        // t0 wraps the weekday number into 0 to 6, and the switch maps 0 to Sun through 6 to Sat.
        // If StartDay's number is 1, column 6 gives 7, wraps to 0, and shows Sun.
        int t0 = i0 + MonthPlannerUtil.DayOfWeekInt( StartDay );
        if( i0 + MonthPlannerUtil.DayOfWeekInt( StartDay ) > 6 )
          t0 = t0 - 7;
        switch( t0 )
        {
          case 1:
            mnnnnn = this.DayNames.Mon; break;
          case 2:
            mnnnnn = this.DayNames.Tue; break;
          case 3:
            mnnnnn = this.DayNames.Wed; break;
          case 4:
            mnnnnn = this.DayNames.Thu; break;
          case 5:
            mnnnnn = this.DayNames.Fri; break;
          case 6:
            mnnnnn = this.DayNames.Sat; break;
          case 0:
            mnnnnn = this.DayNames.Sun; break;
        }
        string colorHH = "";
        // The header cell gets a bgcolor only when DayHeaderStyle sets a back colour.
        if( DayHeaderStyle.BackColor != Color.Empty )
          colorHH = " bgcolor=\"" + HtmlUtil.RGBtoHex( DayHeaderStyle.BackColor ) + "\" ";
        sb.Append( "<TD " + colorHH + "valign=\"top\" width=\"" + gr.ToString() + "px\" class=\"" + ElementID + "wk\">\n<div style=\"overflow:hidden; width:" + gr.ToString() + "px\">\n<CENTER>" + mnnnnn + "</CENTER>\n</DIV>\n</TD>\n" );
      }
      sb.Append( "</TR>\n" );
      #endregion

      #region Calculate first 

      iHeaderWeek = 1;
      DateTime startMonth = new DateTime( Year, Month, 1 );
      // When the 1st does not fall in the StartDay column, the first row opens with cells for the
      // previous month's last days.
      if( MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek ) != MonthPlannerUtil.DayOfWeekInt( StartDay ) )
      {
        sb.Append( "<TR>\n" );
        // The leading cell count is 7 minus (StartDay - weekday of the 1st), reduced by 7 when
        // above 6. With StartDay 1 and the 1st on day 3, 7 - (-2) = 9 becomes 2 leading cells;
        // with the 1st on day 0, it is 6 cells.
        int lengthToBegin = MonthPlannerUtil.DayOfWeekInt( StartDay ) - MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek );

        lengthToBegin = 7 - lengthToBegin;
        if( lengthToBegin > 6 )
          lengthToBegin -= 7;
        for( i = 0; i < lengthToBegin; i++ )
        {
          mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "\" ";
          
          // A cell id ending in "NS" marks a day that must not take new items: it already has an
          // event while overlap is not allowed, or it lies in a read-only period style.
          if( ( FindEventAtDay( startMonth.AddDays( -lengthToBegin + i ) ) > 0 ) && ( !OverlapAllowed ) )
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          
          mPST = null;
          mFound = false;
          // Only the first period style whose start and end dates enclose the day counts. mFound
          // is needed because mPST keeps the last style tried even when none matched.
          for( int y = 0; y < _periodStyles.Count; y++ )
          {
            mPST = ( PeriodStyle )_periodStyles[ y ];
            if( ( DateTime.Compare( mPST.StartDate, startMonth.AddDays( -lengthToBegin + i ) ) <= 0 ) && ( DateTime.Compare( mPST.EndDate, startMonth.AddDays( -lengthToBegin + i ) ) >= 0 ) )
            {
              mFound = true;
              break;
            }
          }
          if( ( mPST != null ) && ( mFound != false ) && ( mPST.ReadOnly == true ) )
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          // With ShowDaysInOtherMonth, leading cells get the mouse handlers and their day number;
          // without it they keep only the id and show a blank.
          if( ShowDaysInOtherMonth )
            sb.Append( "<TD " + mOnDblClickPlanner + mmHint + mHint + mn + " class=\"" + ElementID + "o\" valign=\"top\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" style=\"width:" + gr.ToString() + "px;\" height=\"20px\" " );
          else
            sb.Append( "<TD " + mn + " class=\"" + ElementID + "o\" valign=\"top\" style=\"width:" + gr.ToString() + "px;\" height=\"20px\" " );
          
          string dayText = "&nbsp;";
          if( ShowDaysInOtherMonth )
          {
            dayText = startMonth.AddDays( -lengthToBegin + i ).Day.ToString();
          }
          sb.Append( "> " + dayText + "</TD>\n" );
          mC++;
        }
      }

      // FirstToDraw uses the same formula as the leading cell count, so it equals the number of
      // previous-month cells in the first row.
      FirstDate = startMonth;
      FirstToDraw = MonthPlannerUtil.DayOfWeekInt( StartDay ) - MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek );
      FirstToDraw = 7 - FirstToDraw;
      if( FirstToDraw > 6 )
        FirstToDraw -= 7;
      // startMonth advances one day per pass, so it is always the date being drawn; after the loop
      // it is the 1st of the next month.
      for( int numDay = 0; numDay < DateTime.DaysInMonth( Year, Month ); numDay++ )
      {
        if( startMonth.Day > numDay )
        {
          // cc is the column of this day with the same wrap rule. With StartDay 1, a Wednesday (3)
          // gives 7 + 2 = 9, reduced to column 2; a day equal to StartDay gives 7, reduced to
          // column 0.
          cc = MonthPlannerUtil.DayOfWeekInt( StartDay ) - MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek );
          cc = 7 - cc;
          if( cc > 6 )
            cc -= 7;
          // Column 0 opens a new row. Every row after the one holding the 1st increments
          // iHeaderWeek.
          if( cc == 0 )//strart date
          {
            FirstDate = startMonth;
            sb.Append( "<TR>" );
            if( numDay > 0 )
              iHeaderWeek++;
          }
          if( !( cc == daysPerWeek ) )
          {
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "\" ";
            if( FindEventAtDay( startMonth.Date ) > 0 && ( !OverlapAllowed ) )
              mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
            mPST = null;
            mFound = false;
            for( int y = 0; y < _periodStyles.Count; y++ )
            {
              mPST = ( PeriodStyle )_periodStyles[ y ];
              if( ( DateTime.Compare( mPST.StartDate, startMonth ) <= 0 ) && ( DateTime.Compare( mPST.EndDate, startMonth ) >= 0 ) )
              {
                mFound = true;
                break;
              }
            }
            if( ( mPST != null ) && ( mFound != false ) && ( mPST.ReadOnly == true ) )
              mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
            // Today's cell uses the today class. Today, inactive and normal cells all hold a small
            // table with the day number and, unless ReadOnly, an insert button shown as "+" or the
            // Insert glyph.
            if( System.DateTime.Compare( startMonth.Date, System.DateTime.Today.Date ) == 0 )
            {
              string strBut = "+";
              if( Glyphs.Insert != String.Empty )
                strBut = "<img src=\"" + Glyphs.Insert + "\">";
              string resAdd = String.Empty;
              if( !ReadOnly )
                resAdd = "<SPAN class=\"" + ElementID + "today\" style=\"cursor:pointer;\">" + strBut + "</SPAN>";
              sb.Append( "<TD " + mOnDblClickPlanner + mmHint + mHint + mn + " valign=\"top\" width=\"" + gr.ToString() + "px\" height=\"20px\"  class=\"" + ElementID + "today\">\n<TABLE style=\"border-collapse:collapse\" cellspacing=\"0\" border=\"0\" width=\"" + ( gr ).ToString() + "px\" cellpadding=\"0\"  class=\"" + ElementID + "today\">\n<TR>\n<TD valign=\"top\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" class=\"" + ElementID + "today\"  width=\"100%\">\n" + startMonth.Day.ToString() + "</TD>\n<TD align=\"right\" valign=\"top\">\n" + resAdd + "\n</TD>\n</TR>\n" );
              sb.Append( "</TABLE>\n\n" );
            }
            else
            {
              // A day is drawn with the inactive class when its weekday is switched on in
              // InactiveDays.
              bool oka = false;
              if( this.InactiveDays.Sat && ( startMonth.DayOfWeek == DayOfWeek.Saturday ) )
                oka = true;
              if( this.InactiveDays.Sun && ( startMonth.DayOfWeek == DayOfWeek.Sunday ) )
                oka = true;
              if( this.InactiveDays.Mon && ( startMonth.DayOfWeek == DayOfWeek.Monday ) )
                oka = true;
              if( this.InactiveDays.Tue && ( startMonth.DayOfWeek == DayOfWeek.Tuesday ) )
                oka = true;
              if( this.InactiveDays.Wed && ( startMonth.DayOfWeek == DayOfWeek.Wednesday ) )
                oka = true;
              if( this.InactiveDays.Thu && ( startMonth.DayOfWeek == DayOfWeek.Thursday ) )
                oka = true;
              if( this.InactiveDays.Fri && ( startMonth.DayOfWeek == DayOfWeek.Friday ) )
                oka = true;
              if( oka )
              {
                string strBut = "+";
                if( Glyphs.Insert != String.Empty )
                  strBut = "<img src=\"" + Glyphs.Insert + "\">";
                string resAdd = String.Empty;
                if( !ReadOnly )
                  resAdd = "<SPAN class=\"" + ElementID + "today\" style=\"cursor:pointer;\">" + strBut + "</SPAN>";
                sb.Append( "<TD " + mOnDblClickPlanner + mmHint + mHint + mn + " valign=\"top\" width=\"" + gr.ToString() + "px\" height=\"20px\" class=\"" + ElementID + "calw\">\n<TABLE style=\"border-collapse:collapse\" cellspacing=\"0\" border=\"0\" width=\"" + ( gr ).ToString() + "px\" cellpadding=\"0\" class=\"" + ElementID + "calw\">\n<TR>\n<TD width=\"100%\" valign=\"top\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" class=\"" + ElementID + "calw\" width=\"" + gr.ToString() + "px\">" + startMonth.Day.ToString() + "</TD>\n<TD align=\"right\" valign=\"top\">\n " + resAdd + "\n</TD>\n</TR>\n" );
                sb.Append( "</TABLE>\n" );
              }
              else
              {
                string strBut = "+";
                if( Glyphs.Insert != String.Empty )
                  strBut = "<img src=\"" + Glyphs.Insert + "\">";
                string resAdd = String.Empty;
                if( !ReadOnly )
                  resAdd = "<SPAN class=\"" + ElementID + "today\" style=\"cursor:pointer;\">" + strBut + "</SPAN>";
                sb.Append( "<TD " + mOnDblClickPlanner + mmHint + mHint + mn + " valign=\"top\" width=\"" + gr.ToString() + "px\" height=\"20px\" class=\"" + ElementID + "cal\">\n<TABLE style=\"border-collapse:collapse\" cellspacing=\"0\" border=\"0\" width=\"" + ( gr ).ToString() + "px\" cellpadding=\"0\" class=\"" + ElementID + "cal\">\n<TR>\n<TD valign=\"top\" width=\"100%\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" class=\"" + ElementID + "cal\" width=\"" + gr.ToString() + "\">" + startMonth.Day.ToString() + "</TD>\n<TD align=\"right\" valign=\"top\">\n" + resAdd + "\n</TD>\n</TR>\n" );
                sb.Append( "</TABLE>\n" );
              }
            }
          }
        }
        // When the last column is reached, the row is closed and that week's events are rendered
        // before the next row starts.
        if( cc == daysPerWeek - 1 )
        {
          sb.Append( "</TD>\n</TR>\n" );
          sd = 6;
          mC = 0;
          // In the first week, FirstDate minus FirstToDraw is the previous-month date in column 0,
          // so events are laid out from the row's real first cell. FirstToDraw is then zeroed so
          // later weeks start at FirstDate.
          if( FirstToDraw > 0 )
            RenderEventsInWeek( FirstDate.AddDays( -FirstToDraw ), 0, sd, mSR, sb );
          else
            RenderEventsInWeek( FirstDate, FirstToDraw, sd, mSR, sb );
          FirstToDraw = 0;
          // The next row's first date is the day after this one, and the row counter moves on.
          FirstDate = startMonth.AddDays( 1 );
          mSR++;
        }
        else
          mC++;
        startMonth = startMonth.AddDays( 1 );
      }

      #endregion

      #region finish
      // endMonth starts at the 1st of the next month and supplies the day numbers of trailing
      // cells.
      DateTime endMonth = new DateTime( Year, Month, 1 );
      endMonth = endMonth.AddDays( DateTime.DaysInMonth( endMonth.Year, endMonth.Month ) );
      // If the next month's 1st is not in column 0, the last row is completed with next-month
      // cells.
      if( MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek ) != MonthPlannerUtil.DayOfWeekInt( StartDay ) )
      {
        // lengthToEnd is the column where the next month's 1st would fall, so cells run from that
        // column to 6. For example, column 3 gives 4 trailing cells.
        int lengthToEnd = MonthPlannerUtil.DayOfWeekInt( StartDay ) - MonthPlannerUtil.DayOfWeekInt( startMonth.DayOfWeek );
        lengthToEnd = 7 - lengthToEnd;
        if( lengthToEnd > 6 )
          lengthToEnd -= 7;
        // tempEnd is the date in column 0 of this last row; it is passed to RenderEventsInWeek for
        // that week.
        DateTime tempEnd = startMonth.AddDays( -lengthToEnd );
        sd = lengthToEnd;
        for( i = sd; i < 7; i++ )
        {
          string dayText = "&nbsp;";
          if( ShowDaysInOtherMonth )
          {
            dayText = endMonth.Day.ToString();
            endMonth = endMonth.AddDays( 1 );
          }
          mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "\" ";
          // endMonth has already moved past the shown day when other-month days are shown, so
          // endMonth.AddDays(-1) is the day in this cell for the event and period checks.
          if( FindEventAtDay( endMonth.AddDays( -1 ) ) > 0 && ( !OverlapAllowed ) )
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          mPST = null;
          mFound = false;
          for( int y = 0; y < _periodStyles.Count; y++ )
          {
            mPST = ( PeriodStyle )_periodStyles[ y ];
            if( ( DateTime.Compare( mPST.StartDate, endMonth.AddDays( -1 ) ) <= 0 ) && ( DateTime.Compare( mPST.EndDate, endMonth.AddDays( -1 ) ) >= 0 ) )
            {
              mFound = true;
              break;
            }
          }
          if( ( mPST != null ) && ( mFound != false ) && ( mPST.ReadOnly == true ) )
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          // Hiding other-month days clears the id and all handler attributes. The cleared handlers
          // stay empty for the rest of this render, including filler rows.
          if( !ShowDaysInOtherMonth )
          {
            mn = "";
            mmHint = "";
            mHint = "";
            mOnDblClickPlanner = "";
          }
          sb.Append( "<TD " + mOnDblClickPlanner + mmHint + mHint + mn + " valign=\"top\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" style=\"width:" + gr.ToString() + "px\" height=\"20px\" class=\"" + ElementID + "o\">" + dayText + "</TD>\n" );
          mC++;
        }
        sb.Append( "</TR>" );
        mC = 0;
        // Events in the last row cover all seven columns when other-month days are shown;
        // otherwise they stop at column sd - 1, the last in-month day. For example, with sd 3 they
        // cover columns 0 to 2.
        if( ShowDaysInOtherMonth )
          RenderEventsInWeek( tempEnd, 0, 6, mSR, sb );
        else
          RenderEventsInWeek( tempEnd, 0, sd - 1, mSR, sb );
        mSR++;
      }
      // Filler rows continue with next-month dates until six rows exist in total.
      while( iHeaderWeek < 6 )
      {
        sb.Append( "<TR>\n" );
        for( i = 0; i < 7; i++ )
        {
          string dayText = "&nbsp;";
          if( ShowDaysInOtherMonth )
          {
            dayText = endMonth.Day.ToString();
            endMonth = endMonth.AddDays( 1 );
          }
          //
          mn = "id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "\" ";
          if( FindEventAtDay( endMonth.AddDays( -1 ) ) > 0 && ( !OverlapAllowed ) )
            mn = "id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          mPST = null;
          mFound = false;
          for( int y = 0; y < _periodStyles.Count; y++ )
          {
            mPST = ( PeriodStyle )_periodStyles[ y ];
            if( ( DateTime.Compare( mPST.StartDate, endMonth.AddDays( -1 ) ) <= 0 ) && ( DateTime.Compare( mPST.EndDate, endMonth.AddDays( -1 ) ) >= 0 ) )
            {
              mFound = true;
              break;
            }
          }
          if( ( mPST != null ) && ( mFound != false ) && ( mPST.ReadOnly == true ) )
            mn = " id=\"mSR" + mSR.ToString() + "C" + mC.ToString() + "NS\" ";
          if( !ShowDaysInOtherMonth )
          {
            mn = "";
            mmHint = "";
            mHint = "";
            mOnDblClickPlanner = "";
          }
          sb.Append( "<TD width=\"100%\" align=\"" + ( ( DayNumberAlignment ).ToString().ToLower() ) + "\" " + mOnDblClickPlanner + mmHint + mHint + mn + " height=\"20\" class=\"" + ElementID + "o\">" + dayText + "</TD>\n" );
          mC++;
        }
        sb.Append( "</TR>\n" );
        // With other-month days shown, endMonth has moved seven days for this row, so
        // endMonth.AddDays(-7) is the row's first date for event layout. Otherwise a blank row of
        // height hhout is added instead.
        if( ShowDaysInOtherMonth )
          RenderEventsInWeek( endMonth.AddDays( -7 ), 0, 6, mSR, sb );
        else
        {
          sb.Append( "<TR>\n" );
          mC = 0;
          for( i = 0; i < 7; i++ )
          {
            sb.Append( "<TD  height=\"" + hhout.ToString() + "\" id=\"" + ElementID + "calns\">&nbsp;</TD>\n" );
          }
          sb.Append( "</TR>\n" );
        }
        mSR++;
        iHeaderWeek++;
      }
      sb.Append( "</TABLE>\n" );
      // The popup editor markup is added only at run time and only for the Popup edit type.
      if( !Designing )
        if( this.EditType == EditType.Popup )
          sb.Append( RenderPopup() );
      #endregion
      // The grid is written, then the run-time CSS, then child contents and the end tag. The CSS
      // therefore follows the table instead of preceding it.
      output.Write( sb );
      if( !Designing )
        output.Write( mStyle );
      
      this.RenderContents( output );
      this.RenderEndTag( output );

      // Three hidden, empty DIVs with fixed ids are written after the control at run time.
      if( !Designing )
      {
        output.WriteLine( "<div style=\"display:none;visibility:hidden;\" id=\"wp2wl\"></div>" );
        output.WriteLine( "<div style=\"display:none;visibility:hidden;\" id=\"wp2wla\"></div>" );
        output.WriteLine( "<div style=\"display:none;visibility:hidden;\" id=\"wl2mp\"></div>" );
      }
      // The startup script turns Ids_Events, Length_Events and RecAr, as filled during this
      // render, into client-side arrays.
      string rec = "var arId = new Array();\n";

      for( int i4 = 0; i4 < Ids_Events.Count; i4++ )
        rec += " arId[" + i4.ToString() + "] = " + Ids_Events[ i4 ].ToString() + ";\n";

      rec += "var arLength = new Array();\n";
      for( int i4 = 0; i4 < Length_Events.Count; i4++ )
        rec += "arLength[" + i4.ToString() + "] = " + Length_Events[ i4 ].ToString() + ";\n";
      
      for( int i4 = 0; i4 < RecAr.Count; i4++ )
        rec += " mRecAr[" + i4.ToString() + "] = " + RecAr[ i4 ].ToString() + ";\n";
      
      // The same owner and rights rules used for the Selected flag decide whether the selected
      // event's index, part and colours are handed to the client.
      for( int eventIndex = 0; eventIndex < _events.Count; eventIndex++ )
      {
        PlannerEvent ppevnt = _events[ eventIndex ];
        bool show = ppevnt.ShowSelection;
        
        if( ppevnt.OwnerID != null )
        {
          if( ( ppevnt.OwnerID.Length > 0 ) && ( User.UserID.Length > 0 ) )
          {
            if( ppevnt.OwnerID == User.UserID && User.Admin )
            {
              if( ppevnt.ShowSelection )
                show = true;
              else
                show = User.AdminRights.Select;
            }
            else
            {
              if( ppevnt.OwnerID != User.UserID && !User.Admin )
                show = false;
              if( ppevnt.OwnerID != User.UserID && User.Admin )
                show = User.AdminRights.Select;
            }
          }
        }

        if( ( _selectedIndex > -1 ) && ( ppevnt == _events[ _selectedIndex ] ) && show )
        {
          Color selectedBackColor;
          // Missing event colours default to white background and black text in the script values.
          if( ppevnt.BackColor != Color.Empty )
            selectedBackColor = ppevnt.BackColor;
          else
            selectedBackColor = Color.White;
          Color selectedForeColor;
          if( ppevnt.ForeColor != Color.Empty )
            selectedForeColor = ppevnt.ForeColor;
          else
            selectedForeColor = Color.Black;
          rec += "" + "mOldSelIndex = " + eventIndex.ToString() + ";\nmOldSelPart = " + _selectedEventPart.ToString() + ";\nmOldColor = \"" + HtmlUtil.RGBtoHex( selectedBackColor ) + "\";\nmOldFontColor = \"" + HtmlUtil.RGBtoHex( selectedForeColor ) + "\";\n";
        }
      }
      // CellRow and CellCol are emitted only when FirstSelectableCell returns a column of 0 or
      // more.
      MonthPlannerCell FirstCell = FirstSelectableCell();
      if( FirstCell.ColumnNumber >= 0 )
      {
        rec += "var CellRow = " + FirstCell.RowNumber.ToString() + ";\n" + "var CellCol = " + FirstCell.ColumnNumber.ToString() + ";\n";
      }

      // For in-place editing with an item being edited, the script moves focus to that item's edit
      // element.
      if( ( this.EditType == EditType.InPlace ) && ( _editedItemIndex != -1 ) )
      {
        rec += "\n document.getElementById('mEDITITEM" + _editedItemIndex.ToString() + "').focus();\n";
      }
      // MonthPlannerPostBack wraps this control's postback reference so client code can trigger a
      // postback without an argument.
      rec += "\nfunction MonthPlannerPostBack() {\n" + this.Page.ClientScript.GetPostBackEventReference( this, "" )
        + "\n}\n";
      // The script is registered under the fixed key "StartUpScripts" for this control type, with
      // script tags added by ScriptManager.
      System.Web.UI.ScriptManager.RegisterStartupScript( this, this.GetType(), "StartUpScripts", rec, true );

      // templates
      
      if( ( EventTemplate != null ) || ( EditEventTemplate != null ) )
      {
        string scriptData = string.Empty;

        // For each item that uses a template, the script copies the rendered template's HTML into
        // the item's notes elements and then empties the template element.
        for( int k = 0; k < Items.Count; k++ )
        {
          PlannerEvent evt = Items[ k ];

          if( evt.UseTemplate )
          {
            // The template element id is ElementID + "ctl" + the zero variable + (k + 3).
            scriptData += "\nif (" + k + " < 10)\n   zero = \"0\";\n\ntpl = document.getElementById(\"" + ElementID + "ctl\" + (zero + " + ( k + 3 ) + "));\nif (tpl)\n{\n";

            // A non-edited item gets the template copied into both notes elements of every part,
            // from 1 to partsOfEvent[k]. The edited item is filled only in template edit mode, and
            // only in part 1.
            if( k != this.EditedIndex )
            {
              for( int c7 = 1; c7 <= int.Parse( partsOfEvent[ k ].ToString() ); c7++ )
              {
                scriptData += "  document.getElementById(\"mNOTES_" + k + "_" + c7 + "\").innerHTML = tpl.innerHTML;\n";
                scriptData += "  document.getElementById(\"" + ElementID + "NOTESH_" + k + "_" + c7 + "\").innerHTML = tpl.innerHTML;\n";
              }
            }
            else
              if( this.EditType == EditType.Template )
                scriptData += "  document.getElementById(\"mNOTES_" + k + "_1\").innerHTML = tpl.innerHTML;\n";
            scriptData += "  tpl.innerHTML = \"\";\n}\n";
          }
        }

        if( scriptData.Length > 0 )
        {
          // The shared zero and tpl variables are declared once, before all item blocks. The
          // script is registered only when at least one item used a template.
          scriptData = "\nvar zero = \"\";var tpl;\n" + scriptData;
          System.Web.UI.ScriptManager.RegisterStartupScript( this, this.GetType(), this.ID + "setTemplates", scriptData, true );
        }
      }

      if( !Designing )
      {
        if( this.EditType == EditType.DetailEditEmbedded )
        {
          // The embedded editor is an absolutely positioned DIV, hidden by default, containing a
          // caption bar, an IFRAME, a hidden DIV and OK/Cancel buttons that call mpokClick and
          // mpecClick.
          int fd_width = this.DetailEdit.Width;
          int cpt_height = 28;
          // The caption DIV has 4px padding on each side, so outside IE its width and height are
          // reduced by 8, from 28 to a height of 20.
          if( !( this._browser == BrowserType.IE ) )
          {
            fd_width -= 8;
            cpt_height -= 8;
          }

          string drag_cursor = "cursor:default;";
          string drag_int = string.Empty;
          // Dragging is wired to the caption only when EmbeddedAllowDrag is set; otherwise the
          // caption keeps the default cursor.
          if( this.DetailEdit.EmbeddedAllowDrag )
          {
            drag_cursor = "cursor:move;";
            drag_int = "onmousedown=\"MonthPlannerStartDrag(event)\"";
          }

          // The IFRAME sits 32px from the top, below the caption, and is 70px shorter and 8px
          // narrower than the editor, leaving room for the caption and the button row.
          output.Write( "<DIV id=\"" + ElementID + "embedded\" style=\"border:1px solid black;filter: progid:DXImageTransform.Microsoft.Shadow(color=#777777, Direction=135, Strength=3);z-index:4001;display:none;background:"
                      + HtmlUtil.RGBtoHex( this.DetailEdit.EmbeddedBackColor ) + ";position:absolute;left:0px;top:0px;height:"
                      + this.DetailEdit.Height + "px;width:"
                      + this.DetailEdit.Width + "px\">"
                      + "<DIV " + drag_int + " style=\"background:"
                      + HtmlUtil.RGBtoHex( this.DetailEdit.EmbeddedCaptionColor ) + ";padding:4px;"
                      + drag_cursor
                      + "position:relative;height:"
                      + cpt_height + "px;width:"
                      + fd_width + "px;\">"
                      + "<table cellspacing=0 cellpadding=0 border=0 style=\"font-family:"
                      + this.DefaultEvent.Font.Name + ";font-size:10pt;color:"
                      + HtmlUtil.RGBtoHex( this.DetailEdit.EmbeddedCaptionForeColor )
                      + ";font-weight:bold;width:"
                      + fd_width + "px\"><tr><td id=\"" + ElementID + "CaptionText\">" + this.DetailEdit.EmbeddedCaptionText
                      + "</td><td align=right onclick=\"mpecClick()\" style=\"cursor:default;background:red;border:1px solid white;width:20px;text-align:center;color:white;\" title=\"Close\"><font face=\"webdings\">r</font></td></tr></table></div>"
                      + "<IFRAME id=\"" + ElementID + "iFrame\" "
                      + "frameborder=\"no\" src=\"\" style=\"position:absolute;left:4px;top:32px;height:"
                      + ( this.DetailEdit.Height - 70 ) + "px;width:" + ( this.DetailEdit.Width - 8 )
                      + "px\"></IFRAME><div id=\"" + ElementID + "iDiv\" "
                      + "style=\"position:relative;left:4px;top:4px;height:"
                      + ( this.DetailEdit.Height - 70 ) + "px;width:"
                      + ( this.DetailEdit.Width - 8 ) + "px;z-index:100;visibility:hidden;\"></div>"
                      + "<div align=right style=\"position:relative;padding:4px;top:4px;\"><INPUT style=\"\" TYPE=\"BUTTON\" VALUE=\"OK\" onclick=\"mpokClick()\">"
                      + "<INPUT style=\"\" TYPE=\"BUTTON\" VALUE=\"Cancel\" onclick=\"mpecClick()\">"
                      + "\t<div style=\"position:relative;height:4px;width:100%;overflow:hidden;\"></div></div>"
                      + "</DIV>\n" );
        }

        // The custom click script defines ElementID + "CustomClick(EventID)", with a body taken
        // verbatim from ClientEvents.EventCustomClick.
        if( this.ClientEvents.EventCustomClick != string.Empty )
        {
          System.Web.UI.ScriptManager.RegisterStartupScript( this, this.GetType(), "CustomClick", "function " + ElementID + "CustomClick(EventID){" + this.ClientEvents.EventCustomClick + "}\n", true );
        }

        // CellsSelected becomes a global EventCellsSelected(StartTime, EndTime) function with a
        // body taken verbatim from the client event text.
        if( this.ClientEvents.CellsSelected != string.Empty )
        {
          System.Web.UI.ScriptManager.RegisterStartupScript( this, this.GetType(), "CellsSelected", "function EventCellsSelected(StartTime,EndTime){" + this.ClientEvents.CellsSelected + "}\n", true );
        }

        // _hiddenEvents, filled outside this method, is written out as built.
        output.WriteLine( _hiddenEvents.ToString() );

        // A hint style class named ElementID without underscores plus "Hint" is appended to
        // _hiddenHints before the whole buffer is written.
        _hiddenHints.Append("<style>."
          + ElementID.Replace( "_", "" )
          + "Hint{z-index:1000;cursor:resize;border:1px solid #000000;background:"
          + HtmlUtil.RGBtoHex( this.EventHints.BackColor ) 
          + ";filter: alpha(opacity=100) progid:DXImageTransform.Microsoft.Shadow(color=#777777, Direction=135, Strength=3);visibility:hidden;position:absolute;padding:3px;}</style>");
        
        output.Write( _hiddenHints );
      }
    }
  }
}
