  /*
   * Business action that, when 交货方向 holds a non-empty string, runs one of two statistics stored
   * procedures for the current contract inside the action's transaction.
   */
  namespace ContractMgrService.ROService.Rules
  {
    using System;
    using System.Data;
    using MinoLix.DataBaseClient;
    using ContractMgrService.Logic;

    /// <summary>
    /// 调用储存过程，对合同中的商品条款与执行情况中的商品数据进行统计
    /// </summary>
    internal class PerformContractCommercialItemsStatics : BusinessAction
    {
        public override void Execute()
        {
            object obj = this.NewData["交货方向"];
            if (!(obj is System.String) || String.IsNullOrEmpty((string)obj))
            {
                return;
            }

            string contractNO = (string)this.NewData.MainDataSet.Tables[0].Rows[0]["合同编号"];
            CommandType cmdType = CommandType.StoredProcedure;
            // Only the exact value 收货 picks the received/unreceived procedure; any other non-empty
            // value runs the send/unsend one.
            string cmdText = (string)obj == "收货" ? 
                "EMSpecifyContractReceivedAndUnreceivedStatistic" 
                : "EMSpecifyContractSendAndUnsendStatistic";
            string[] paraNames = {"@合同编号"};

            // Passing TransactedConnection and Transaction runs the procedure within this action's
            // Transaction rather than on a separate connection.
            DataSetPrimitives.ExecuteNonQuery(cmdType, cmdText, paraNames, new object[] { contractNO }, this.TransactedConnection, this.Transaction);
        }
    }
  }
