/*
 * Runs two empty, overridable steps after an insert: ModifyContractDraftFlag first, then
 * DoAppentEvent.
 */
using System.Data.SqlClient;

namespace GarlaNex.AfterInsert
{
   public abstract class AfterInsertFunTo303 : MinoLix.SelriVio.IAfterInsert 
    {
      private int _funId = 0;
      private object _KeyFieldVal = null;

      public int funId { get { return _funId; } set { _funId = value; } }
      public object KeyFieldVal { get { return _KeyFieldVal; } set { _KeyFieldVal = value; } }

       /// <summary>
       /// Execute is virtual, unlike in the sibling hooks, so a subclass can reorder or skip either
       /// step.
       /// </summary>
       public virtual void Execute()
       {
           ModifyContractDraftFlag();
           DoAppentEvent();
       }

       /// <summary>
       /// This runs before DoAppentEvent, so anything the event override relies on from this step
       /// is already done.
       /// </summary>
       public virtual void ModifyContractDraftFlag()
       {
       }

       public virtual void DoAppentEvent()
       {
       }

    }
}
