/*
 * Holds three byte values, X, Y and Z, each ranging from 0 to 255 and zero when constructed, with
 * plain get and set only.
 */
namespace BRIRENEX.WebPlanner
{
	internal class ConflictsMatrixItem
	{
		#region variables
		private byte _x;
		private byte _y;
		private byte _z;
		#endregion

		public byte X
		{
			get { return _x; }
			set { _x = value; }
		}
		public byte Y
		{
			get { return _y; }
			set { _y = value; }
		}
		public byte Z
		{
			get { return _z; }
			set { _z = value; }
		}
	
		public ConflictsMatrixItem()
		{
		}
	}
}
