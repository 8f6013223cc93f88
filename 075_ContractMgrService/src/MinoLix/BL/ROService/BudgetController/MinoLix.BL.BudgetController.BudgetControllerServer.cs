/*
 * Calls the budget control check from BudgetControllerManager and turns its result into a boolean
 * plus error text, catching exceptions instead of letting them propagate.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using MinoLix.BL.BudgetController;

namespace MinoLix.BL.ROService.BudgetController
{
    public class BudgetControllerServer
    {
        BudgetControllerManager buctrl;

        public BudgetControllerServer()
        {
            buctrl = new BudgetControllerManager();
        }

        public bool BudgetControl(int funId, System.Data.DataSet currentData, OperState oper, out string errMsg)
        {
            bool ret = false;
            try
            {
                ret = buctrl.Control(funId, currentData, oper);
                // The manager's ErrInfo is copied after every completed call, even when Control
                // returns true.
                errMsg = buctrl.ErrInfo;
            }
            catch (Exception ex)
            {
                // On an exception, ret stays false and only the exception's message is returned.
                errMsg = ex.Message;
            }
            return ret;
        }
    }
}
