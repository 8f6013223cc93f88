/*
 * Declares ReportTemplate as a class with no members.
 */
using System.Web;
using MinoLix.Util.Xml;
using Aspose.Words;
using Aspose.Words.Drawing;

public class ReportTemplate
{
}
