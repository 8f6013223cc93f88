/*
 * Builds vCalendar 1.0 text for planner events and either saves it as a .vcs file in the current
 * request's folder or streams it to the browser as a download. Each public method joins a header,
 * one VEVENT block per event and a footer. Each block converts start and end times with
 * DateUtil.DateTimeToIso and escapes the caption and notes. The streaming methods do nothing when
 * Page is null.
 */
using System;
using System.Web;
using System.IO;
using System.Web.UI;
using BRIRENEX.WebPlanner;

namespace BRIRENEX.WebPlanner
{
	internal class vCalendar
	{
		public vCalendar()
		{
		}
		private static void WriteToFile(string Text, string FileName)
		{
			try
			{
				// An empty name falls back to "webplanner", so the output becomes webplanner.vcs
				// in the folder mapped from the current request path.
				if(FileName==string.Empty)
					FileName="webplanner";
				// File.CreateText overwrites any existing file with the same name.
				StreamWriter sw = File.CreateText(System.Web.HttpContext.Current.Server.MapPath(".\\") +FileName+".vcs");
				sw.WriteLine(Text);
				sw.Close();
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
		}
		public static void SavevCalendarFile(PlannerEvent pe, Page Page, string FileName)
		{
			string content = GeneratevCalHeader()+ GeneratevCalBody(Page,DateUtil.DateTimeToIso(pe.StartTime),DateUtil.DateTimeToIso(pe.EndTime),pe.Caption.Text,pe.Notes) + GeneratevCalFooter();
			WriteToFile(content, FileName);
		}
		public static void SavevCalendarFileAllEvents(PlannerEventCollection items, Page Page, string FileName)
		{

			string allcontent = GeneratevCalHeader();
			// An empty collection still yields a valid calendar that holds only the header and
			// footer.
			foreach(PlannerEvent pEvent in items)
				allcontent+=GeneratevCalBody(Page,DateUtil.DateTimeToIso(pEvent.StartTime),DateUtil.DateTimeToIso(pEvent.EndTime),pEvent.Caption.Text,pEvent.Notes);

			allcontent+=GeneratevCalFooter();

			WriteToFile(allcontent, FileName);
		}
		public static void GeneratevCalendarFile(PlannerEvent pe, Page Page)
		{
			if(Page!=null)
			{
				Page.Response.ClearHeaders();
				Page.Response.ContentType = "text/x-vcalendar";
				// Clearing drops any buffered page output, so the download holds only the calendar
				// text.
				Page.Response.Clear();   
				Page.Response.AddHeader("content-disposition","attachment; filename=webplanner.vcs");
				Page.Response.Write(GeneratevCalHeader());
				Page.Response.Write(GeneratevCalBody(Page,DateUtil.DateTimeToIso(pe.StartTime),DateUtil.DateTimeToIso(pe.EndTime),pe.Caption.Text,pe.Notes));
				Page.Response.Write(GeneratevCalFooter());
				// Ending the response keeps the rest of the page's output out of the downloaded
				// file.
				Page.Response.End();    
			}
		}
		public static void GeneratevCalendarFileAllEvents(PlannerEventCollection items, Page Page)
		{
			if(Page!=null)
			{
				Page.Response.ClearHeaders();
				Page.Response.ContentType = "text/x-vcalendar";
				Page.Response.Clear();   
				Page.Response.AddHeader("content-disposition","attachment; filename=webplanner.vcs");
				Page.Response.Write(GeneratevCalHeader());
				foreach(PlannerEvent pEvent in items)
					Page.Response.Write(GeneratevCalBody(Page,DateUtil.DateTimeToIso(pEvent.StartTime),DateUtil.DateTimeToIso(pEvent.EndTime),pEvent.Caption.Text,pEvent.Notes));
				Page.Response.Write(GeneratevCalFooter());
				Page.Response.End();    
				
			}
		}
		private static string GeneratevCalBody(Page Page,string starttime,string endtime,string subject,string body)
		{
			string strHeader = "BEGIN:VEVENT\n";
			strHeader += "DTSTART:" + starttime + "\n";
			strHeader += "DTEND:" + endtime + "\n";
			strHeader += "SUMMARY;ENCODING=QUOTED-PRINTABLE:" + EncodeQuotedPrintable(subject) + "\n";
			// DESCRIPTION always ends with an encoded CRLF ("=0D=0A"), even when the notes are
			// null or empty.
			strHeader +=  "DESCRIPTION;ENCODING=QUOTED-PRINTABLE:" + EncodeQuotedPrintable(body) + "=0D=0A\n";
			strHeader += "PRIORITY:3\n";
			strHeader += "END:VEVENT\n";
			return strHeader;
		}
		private static string EncodeQuotedPrintable(string text)
		{
			if(text==null)
				return string.Empty;
			// '=' is replaced first so that the '=' in the later codes is not escaped again; for
			// example, "a=b\n" becomes "a=3Db=0A". Other characters pass through unchanged.
			return text.Replace("=", "=3D").Replace("\r", "=0D").Replace("\n", "=0A");
		}
		private static string GeneratevCalHeader()
		{
			string strHeader = "BEGIN:VCALENDAR\n";
			strHeader += "VERSION:1.0\n";
			return strHeader;
		}
		private static string GeneratevCalFooter()
		{
			string strHeader = "END:VCALENDAR\n";
			return strHeader;
		}
	}
}
