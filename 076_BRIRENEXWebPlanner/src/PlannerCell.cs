/*
 * Holds a position number and a row number for one cell as plain read-write integers, with no
 * range checks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BRIRENEX.WebPlanner
{
	internal class PlannerCell
	{
		/// <summary>
		/// Provide a startup for our PlannerCell
		/// </summary>
		public PlannerCell()
		{}

		/// <summary>
		/// The parameterless constructor leaves both numbers at zero.
		/// </summary>
		public PlannerCell(	int positionNumber,
									int rowNumber)
		{
			_positionNumber = positionNumber;
			_rowNumber = rowNumber;
		}

		private int _positionNumber;
		public int PositionNumber
		{
			get { return _positionNumber; }
			set { _positionNumber = value; }
		}

		private int _rowNumber;
		public int RowNumber
		{
			get { return _rowNumber; }
			set { _rowNumber = value; }
		}
	}
}
