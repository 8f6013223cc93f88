/*
 * Business layer for guidance annotations. Every method passes its arguments straight to one
 * GuidancePostilDal and returns its result unchanged. The methods cover inserting, querying by
 * source, user or ID, updating with or without a new attachment, and reading attachment bytes and
 * the source table name.
 */
using System.Data;
using System.Web;

public class GuidancePostilBll
{
    /// <summary>
    /// Data-access object created in the constructor; all calls go through this one instance.
    /// </summary>
    private GuidancePostilDal gpd;

    public GuidancePostilBll()
    {
        gpd = new GuidancePostilDal();
    }

    //插入指导批注信息
    public bool InsertPostil(string strSourceID, string strSourceType, int iCode, string strPostil, string strUserID, int isOpen, string strFileGuid, string strFileName , HttpApplicationState Application)
    {
        return gpd.InsertPostil(strSourceID, strSourceType, iCode, strPostil, strUserID, isOpen, strFileGuid, strFileName, Application);
    }

    //按sourceid、code和userid查询当前用户下的指导批注信息
    public DataSet SelPostilInfoByUserID(string strSourceID, int iCode, string strUserID)
    {
        return gpd.SelPostilInfoByUserID(strSourceID, iCode, strUserID);
    }

    //按sourceid、code和userid查询当前用户下的指导批注信息
    public DataSet SelPostilInfo(string strSourceID, int iCode, string strUserID)
    {
        return gpd.SelPostilInfo(strSourceID, iCode, strUserID);
    }

    //按sourceid、code查询所有用户的指导批注信息
    public DataSet SelPostilInfoBySourceID(string strSourceID, int iCode)
    {
        return gpd.SelPostilInfoBySourceID(strSourceID, iCode);
    }

    //按userid查询该用户名称
    public string SelUserName(string strUserID)
    {
        return gpd.SelUserName(strUserID);
    }

    //按postilid更新指导批注信息,附件有更新的情况
    public bool UpdatePostil(string strPostilID, string strPostil, int isOpen, string strFileGuid, string strFileName, HttpApplicationState Application)
    {
        return gpd.UpdatePostil(strPostilID, strPostil, isOpen,strFileGuid,strFileName, Application);
    }

    //按postilid更新指导批注信息,附件没有更新的情况
    public bool UpdatePostil(string strPostilID, string strPostil, int isOpen)
    {
        return gpd.UpdatePostil(strPostilID, strPostil, isOpen);
    }

    //按iCode查询相应的功能表名
    public string SelSourceType(int iCode)
    {
        return gpd.SelSourceType(iCode);
    }

    //按批注表主键ID查询该功能表主键的附件流
    public byte[] SelFile(string strPostilID)
    {
        return gpd.SelFile(strPostilID);
    }
}
