/*
 * Carries three separate text lines that the constructor sets together and each property can later
 * replace, with no checks, so any of them may be null.
 */
namespace BRIRENEX.WebPlanner
{
	public class TimeStrings 
	{
		private string _line1;
		private string _line2;
		private string _line3;

		public TimeStrings( string line1, string line2, string line3 )
		{
			_line1 = line1;
			_line2 = line2;
			_line3 = line3;
		}

		public string Line1
		{
			get{ return _line1; }
			set{ _line1 = value; }
		}

		public string Line2
		{
			get{ return _line2; }
			set{ _line2 = value; }
		}

		public string Line3
		{
			get{ return _line3; }
			set{ _line3 = value; }
		}
	}
}
