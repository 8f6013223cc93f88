using System.Web;
using MinoLix.Util.Xml;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Reporting;

public class ReportTemplate
{
}
