/*
 * Loads the non-working days and the working time spans from the database once, when the type is
 * first used, and keeps them in two static data sets. Each new instance passes copies of both sets
 * to its base class, so changes an instance makes to its own tables do not reach the shared sets.
 */
using MinoLix.DataBaseClient;
using System.Data;

namespace MinoLix.DA.AddIn
{
    public class EMWorkHoursCalculator : EMOnWorkTime.EMWorkDayBiz
    {
        public static DataSet DSWorkTimeSpan;
        public static DataSet DSNoWorkDays;

        /// <summary>
        /// Runs once, before the first instance is built or a static field is read; if either query
        /// throws, the type cannot be initialized and every later use fails.
        /// </summary>
        static EMWorkHoursCalculator()
        {
            EMWorkHoursCalculatorDAO daoWorHour = new EMWorkHoursCalculatorDAO();
            DSNoWorkDays = daoWorHour.GetNoWorkDays();
            DSWorkTimeSpan = daoWorHour.GetWorkTimeSpanDS();
        }

        public EMWorkHoursCalculator()
            : base(DSNoWorkDays.Copy(),
			DSWorkTimeSpan.Copy()) 
		{ 
		}

        /// <summary>
        /// Reader for the two lookup tables, used only by the static constructor; it queries
        /// without parameters.
        /// </summary>
        private class EMWorkHoursCalculatorDAO : DAOBase
        {
            public DataSet GetNoWorkDays()
            {
                string strSQL = "SELECT NoWorkDate FROM EMNoWorkDays";
                return this.DaoService.GetDBDataSet(strSQL, null);
            }

            public DataSet GetWorkTimeSpanDS()
            {
                string strSQL = "select StartHour,OverHour," +
                                 "StartMinute,OverMinute,StartDate," +
                                 "OverDate from EMWorkTimespan";

                return this.DaoService.GetDBDataSet(strSQL, null);
            }
        }
    }
}
