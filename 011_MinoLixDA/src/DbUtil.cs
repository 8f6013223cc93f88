namespace MinoLix.DA
{
	/// <summary>
	/// Database utility class.  
	/// </summary>
	public static class DbUtil
	{
        /// <summary>
        /// Convert null object to DBNull object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object CheckNull(object obj)
        {
            // Only null is converted; DBNull and every other value pass through unchanged.
            if (obj == null)
            {
                return System.DBNull.Value;
            }
            return obj;
        }

        /// <summary>
        /// Judge whether the object is DBNull object.
        /// </summary>
        /// <param name="obj">The object to judge.</param>
        /// <returns></returns>
        public static bool IsDBNullValue(object obj)
        {
            // Reference comparison against the single DBNull instance; null returns false.
            if (obj == System.DBNull.Value)
            {
                return true;
            }
            return false;
        }
	}
}
