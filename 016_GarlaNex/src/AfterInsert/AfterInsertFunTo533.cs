/*
 * Runs after an insert by calling DoAppentEvent. That method is empty here, so a subclass provides
 * the real work, reading funId and KeyFieldVal.
 */
using System.Data.SqlClient;

namespace GarlaNex.AfterInsert
{
   public abstract class AfterInsertFunTo533 : MinoLix.SelriVio.IAfterInsert 
    {
      private int _funId = 0;
      /// <summary>
      /// Null until assigned, so overrides must handle a missing key.
      /// </summary>
      private object _KeyFieldVal = null;

      public int funId { get { return _funId; } set { _funId = value; } }
      public object KeyFieldVal { get { return _KeyFieldVal; } set { _KeyFieldVal = value; } }

      public void Execute()
      {
          DoAppentEvent();
      }

      public virtual void DoAppentEvent()
      {
      }

    }
}
