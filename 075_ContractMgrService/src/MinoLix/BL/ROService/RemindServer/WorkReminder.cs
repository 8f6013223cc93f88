/*
 * Business-layer wrapper that asks WorkReminderDAL for a DataSet of work or notify reminders for a
 * user and serializes it to XML through DSXmlConvertor. Both methods start with empty outputs and
 * false. Any exception is turned into a logged message in errMsg, and true is returned only when
 * the query and the conversion both finish.
 */
using System;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;
using MinoLix.DA.ROService.Reminder;

namespace MinoLix.BL.ROService.RemindServer
{
    public class WorkReminder
    {
        /// <summary>
        /// Created once in the constructor and reused by both methods.
        /// </summary>
        private WorkReminderDAL reminderDal;

        public WorkReminder()
        {
            reminderDal = new WorkReminderDAL();
        }

        public Boolean GetWorkRemind(String userId, out String dataXml, out String errMsg)
        {
            Boolean isOk = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                System.Data.DataSet dsReturn = reminderDal.GetWorkRemind(userId);

                    dataXml = DSXmlConvertor.GetXmlFromDS(dsReturn);
                    isOk = true;
            }
            catch (Exception e)
            {
                isOk = false;
                // dataXml stays the empty string here, since its assignment is the step that threw
                // or was never reached.
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return isOk;

        }

        public Boolean GetNotifyRemind(String userId, out String dataXml, out String errMsg)
        {
            Boolean isOk = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                System.Data.DataSet dsReturn = reminderDal.GetNotifyRemind(userId);

                    dataXml = DSXmlConvertor.GetXmlFromDS(dsReturn);
                    isOk = true;
            }
            catch (Exception e)
            {
                isOk = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }
            return isOk;

        }
        


    }
}
