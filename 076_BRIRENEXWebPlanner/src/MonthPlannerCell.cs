using System.Drawing.Design;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///		Represents a cell element of the <see cref="MonthPlanner"></see>.
	/// </summary>
	internal class MonthPlannerCell
	{
		/// <summary>
		///	Constructor.
		///	Initializes a new instance of <see cref="MonthPlannerCell"/>using default values.
		/// </summary>
		public MonthPlannerCell()
		{
		}

		/// <summary>
		///	Constructor.
		///	Initializes a new instance of <see cref="MonthPlannerCell"/> using the specified values.
		/// </summary>
		/// <param name="colNumber">The number of column in the calendar.</param>
		/// <param name="rowNumber">The number of row in the calendar.</param>
		public MonthPlannerCell(int colNumber, int rowNumber)
		{
			// Both values are stored as given with no range check; the parameterless constructor
			// leaves both at 0.
			_colNumber = colNumber;
			_rowNumber = rowNumber;
		}

		/// <summary>
		///	Specifies the number of column in the calendar.
		/// </summary>
		public int ColumnNumber
		{
			get
			{
				return _colNumber;
			}
			// The setters let the cell be moved to another row or column after it is created.
			set
			{
				_colNumber = value;
			}
		}

		/// <summary>
		///	Specifies the number of row in the calendar table.
		/// </summary>
		public int RowNumber
		{
			get
			{
				return _rowNumber;
			}
			set
			{
				_rowNumber = value;
			}
		}

		private int _colNumber;
		private int _rowNumber;
	}
}
