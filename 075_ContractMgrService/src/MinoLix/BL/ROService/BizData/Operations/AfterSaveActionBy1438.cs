/*
 * Stores a bidder ID and a bid amount, and writes that amount into the matching row of the bidder
 * information table. The constructor sets only the ID, so BidMoney must be assigned before
 * ModifyBidMoney or the row receives 0.
 */
using MinoLix.Util;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.DA;

namespace MinoLix.BL.ROService.BizData.Operations
{
    public class AfterSaveActionBy1438
    {     
        public string BidderID { get; set; }

        public AfterSaveActionBy1438(string bidderid)
        {
            BidderID = bidderid;
        }
       

        public void ModifyBidMoney()
        {
            EMParameterList eMParameterList = new EMParameterList();
            eMParameterList.Add("@BidderId", BidderID);
            eMParameterList.Add("@BidMoney", BidMoney);
            string updateSql = SqlUtil.GetUpdatesql("投标人信息表", "投标金额=@BidMoney", "投标人编号=@BidderId");
            new DataAccessCreator().DataAccess.ExecuteNonQuery(System.Data.CommandType.Text, updateSql, eMParameterList);
        }

        public float BidMoney { get; set; }
    }
}
