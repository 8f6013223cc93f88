/*
 * Base for business actions that run their commands on a shared connection and transaction, which
 * are held in two settable properties.
 */
using System.Runtime.CompilerServices;
using System.Data.Common;
using MinoLix.Common.EmException;


namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// Adds only plain get/set storage to BusinessOperation; the properties are not checked or kept
    /// in step with each other.
    /// </summary>
    public abstract class BusinessAction : BusinessOperation
    {
        private DbConnection transactedConnection;


        public DbConnection TransactedConnection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return transactedConnection; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { transactedConnection = value; }
        }


        private DbTransaction transaction;


        public DbTransaction Transaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return transaction; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { transaction = value; }
        }




    }
}
