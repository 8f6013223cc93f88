/*
 * Writes a bid amount for one bidder. The constructor takes the bidder ID, and BidMoney is set
 * afterwards. ModifyConfirmBidMoney then runs an update built by SqlUtil.GetUpdatesql, setting
 * 中标金额 in 投标人信息表 where 投标人编号 matches.
 */
using MinoLix.DA;
using MinoLix.DataBaseClient;

namespace MinoLix.BL.ROService.BizData.Operations
{
  public class AfterSaveActionBy1442
  {
    public AfterSaveActionBy1442(string bidderid)
    {
      BidderID = bidderid;
    }

    public void ModifyConfirmBidMoney()
    {
      var dataparas = new EMParameterList();
      dataparas.Add("@BidderId", BidderID);
      // BidMoney defaults to 0 when never set, and that 0 would be written for the bidder.
      dataparas.Add("@BidMoney", BidMoney);

      string strSql = Util.Str.SqlUtil.GetUpdatesql("投标人信息表", "中标金额=@BidMoney", "投标人编号=@BidderId");
      DataAccessCreator creator = new DataAccessCreator();
      creator.DataAccess.ExecuteNonQuery(System.Data.CommandType.Text, strSql, dataparas);
    }

    private string _id;
    private float _BidMoney;

    public string BidderID
    {
      get { return _id; }
      set { _id = value; }
    }

    public float BidMoney
    {
      get { return _BidMoney; }
      set { _BidMoney = value; }
    }

  }
}
