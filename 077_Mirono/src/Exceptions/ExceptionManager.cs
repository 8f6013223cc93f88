using System.Collections.Generic;
using Mirono.Log;

namespace Mirono.Exceptions
{
    /// <summary>
    /// Forwards dependency exceptions to the shared Logger, using the exception's ID as the log
    /// type.
    /// </summary>
    public class ExceptionManager
    {
        List<DependencyException> items;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Yenisei.Exceptions.ExceptionManager"/> class.
        /// </summary>
        public ExceptionManager()
        {
            items = new List<DependencyException>();
        }

        /// <summary>
        /// Logs the ex.
        /// </summary>
        /// <param name="ex">The ex.</param>
        public void Log(DependencyException ex)
        {
            Logger.Log(ex.ID, ex);
        }
    }
}
