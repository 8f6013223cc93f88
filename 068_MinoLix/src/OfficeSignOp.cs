/*
 * Thin wrapper that passes sign-button configuration requests for a user and function through to
 * OfficeSignDal.
 */
using System.Data;
using System.Web;

public class OfficeSignOp
{
    private OfficeSignDal OSD;
	public OfficeSignOp()
	{
        OSD = new OfficeSignDal();
	}

    /// <summary>
    /// 获取按钮配置信息
    /// </summary>
    public DataSet GetSignBtnConfig(string userID, int funID)
    {
        return OSD.GetSignBtnConfig(userID, funID);
    }
}
