/*
 * Data-transfer object that inherits the logging Error property from BaseDTO and adds five plain
 * string properties. Each is backed by its own field with no validation, so any value, null
 * included, is stored and returned as given.
 */
namespace MinoLix
{
    public class BrasaVelDTO:BaseDTO
    {
        string _DataXml;
        public string DataXml
        {
            get { return _DataXml; }
            set { _DataXml = value; }
        }

        string _DetailXml;
        public string DetailXml
        {
            get { return _DetailXml; }
            set { _DetailXml = value; }
        }

        string _PrimaryDataXml;
        public string PrimaryDataXml
        {
            get { return _PrimaryDataXml; }
            set { _PrimaryDataXml = value; }
        }

        string _TransReportID;
        public string TransReportID
        {
            get { return _TransReportID; }
            set { _TransReportID = value; }
        }

        string _PrimaryTransReportID;
        public string PrimaryTransReportID
        {
            get { return _PrimaryTransReportID; }
            set { _PrimaryTransReportID = value; }
        }
    }
}
