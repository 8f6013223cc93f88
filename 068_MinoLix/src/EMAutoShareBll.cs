
/// <summary>
/// Wraps an EMAutoShare created for one user id and gnid: GetShareUserList has it load, copies its
/// ShareUserList and ShareUserNameList into the public fields and always returns an empty string,
/// while SetShareUserList passes the list straight through.
/// </summary>
public class EMAutoShareBll
{
    private EMAutoShare dal;
    public string ShareUserList;//返回共享人员Guid格式id,Guid格式id....
    public string ShareUserNameList;//返回共享人员中文姓名中文姓名;中文姓名

    public EMAutoShareBll(string userid, int gnid)
    {

        dal = new EMAutoShare(userid,gnid);
    }
       
    public string GetShareUserList()
    {
        dal.GetShareUserList();
        this.ShareUserList = dal.ShareUserList;
        this.ShareUserNameList = dal.ShareUserNameList;
        return "";
    }

    public void SetShareUserList(string shareUserList)
    {
        dal.SetShareUserList(shareUserList);
    }

}
