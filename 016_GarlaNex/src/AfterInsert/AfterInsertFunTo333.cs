/*
 * This concrete class can be instantiated directly. Used that way, Execute calls only the empty
 * DoAppentEvent and so has no effect; a subclass overriding that method supplies behaviour.
 */
using System.Data.SqlClient;

namespace GarlaNex.AfterInsert
{
  public class AfterInsertFunTo333 : MinoLix.SelriVio.IAfterInsert 
    {
      private int _funId = 0;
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
