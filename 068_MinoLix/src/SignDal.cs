/*
 * Reads and writes seal records in the EMSecuritySign table through the DAOBase members ParamList,
 * DataAccess and DaoService. ParamList is shared state on the instance, so every method clears it
 * before binding its own parameters, and calls on one instance must not overlap. Readers return a
 * DataSet or the stored image bytes. Both CreateSign overloads parse an XML request and then
 * either insert a row with a fresh GUID or update the row named by SignId. Only the overload that
 * takes an uploaded file also writes the FileStream column.
 */
using System;
using System.Linq;
using MinoLix.DA;
using System.Xml;
using NLog;
using System.Data;
using System.IO;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;

public class SignDal : DAOBase
{
    /// <summary>
    ///     获取登录用户可用的印章列表
    /// </summary>
    /// <param name="UserID"></param>
    /// <returns></returns>
    public DataSet GetSignList(string UserID)
    {
        ParamList.Clear();
        // AllowUserID 为逗号分隔的用户编号列表，按完整编号匹配；UserID为空时列出全部印章
        ParamList.Add("@UserID", string.IsNullOrEmpty(UserID) ? "%" : "%," + UserID + ",%");
        return base.DataAccess.GetDBDataSet("select SignID,SignName,SignFileName,UseFlag,ApproveFlag from EMSecuritySign where ','+AllowUserID+',' like @UserID", ParamList);
    }

    /// <summary>
    ///     获取印章内容
    /// </summary>
    /// <param name="SignId"></param>
    /// <returns></returns>
    public DataSet GetSign(string SignId)
    {
        ParamList.Clear();
        ParamList.Add("@SignId", SignId);
        // The filter is the key, so the DataSet holds at most one row, and the row includes the
        // access list and password fields.
        return base.DataAccess.GetDBDataSet("select SignID,SignName,SignFileName,AllowUserID,AllowUserName,SignFileName,SignPassword,UseFlag,ApproveFlag,Description from EMSecuritySign where SignId=@SignId", ParamList);
    }

    /// <summary>
    ///     获取印章流
    /// </summary>
    /// <param name="SignId"></param>
    /// <param name="buffer"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool LoadStream(string SignId, out byte[] buffer, out string errMsg)
    {
        Boolean res = false;
        buffer = null;
        errMsg = "";
        try
        {
            String strSql;
            strSql = SqlUtil.GetSelSql("FileStream", "EMSecuritySign", "SignId=@SignId");
            ParamList.Clear();
            ParamList.Add("@SignId", SignId);
            using (DbDataReader Reader = DaoService.GetDBDataReader(CommandType.Text, strSql, ParamList))
            {
                // The result of Read is not checked. If no row matches, the indexer on the next
                // line throws, and the catch returns false with that message.
                Reader.Read();
                if (Reader["FileStream"] != DBNull.Value)
                {
                    buffer = (byte[])Reader["FileStream"];
                    res = true;
                }
            }
        }
        catch (Exception exp)
        {
            errMsg = exp.Message;
            LogManager.GetCurrentClassLogger().Error(exp);
        }
        return res;
    }


    /// <summary>
    /// 删除印章
    /// </summary>
    /// <param name="SignId"></param>
    /// <param name="FileName"></param>
    /// <returns></returns>
    public int DelSign(string SignId, string FileName)
    {
        ParamList.Clear();
        ParamList.Add("@SignId", SignId);
        String strSql = SqlUtil.GetDelsql("EMSecuritySign", "SignId=@SignId");
        
        // Returns the count that ExecuteNonQuery reports for the delete on SignId.
        return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
    }

    /// <summary>
    /// 生成印章
    /// </summary>
    /// <param name="xml"></param>
    public void CreateSign(string xml)
    {
        XmlDocument doc = new XmlDocument();
        // LoadXml throws on malformed XML before any parameter is bound or any SQL runs.
        doc.LoadXml(xml);
        // 可用的人员
        string AllowUserID = XmlOperator.GetInnerText(doc, "AllowUserID");
        // 人员名称列表
        string AllowUserName = XmlOperator.GetInnerText(doc, "AllowUserName");
        string SignName = XmlOperator.GetInnerText(doc, "SignName");
        string SignFileName = XmlOperator.GetInnerText(doc, "SignFileName");
        string SignPassword = XmlOperator.GetInnerText(doc, "SignPassword");
        // Convert.ToBoolean accepts "true" or "false" in any letter case. Other text throws
        // FormatException, so nothing is written.
        bool UseFlag = Convert.ToBoolean(XmlOperator.GetInnerText(doc, "UseFlag"));
        bool ApproveFlag = Convert.ToBoolean(XmlOperator.GetInnerText(doc, "ApproveFlag"));
        String Description = XmlOperator.GetInnerText(doc, "Description");
        String SaveFlag = XmlOperator.GetInnerText(doc, "SaveFlag");
        String SignId = XmlOperator.GetInnerText(doc, "SignId");
        ParamList.Clear();
        ParamList.Add("@AllowUserID", AllowUserID);
        ParamList.Add("@AllowUserName", AllowUserName);
        ParamList.Add("@SignName", SignName);
        ParamList.Add("@SignFileName", SignFileName);
        ParamList.Add("@SignPassword", SignPassword);
        ParamList.Add("@UseFlag", UseFlag);
        ParamList.Add("@ApproveFlag", ApproveFlag);
        ParamList.Add("@Description", Description);
        String strInSql = "";
        // The match is exact and case-sensitive. Only "Insert" creates a row, and that row gets a
        // new GUID, so the XML SignId is ignored. Any other value, including empty, updates the
        // existing row.
        if (SaveFlag == "Insert")
        {
            ParamList.Add("@SignId", Guid.NewGuid().ToString());
            strInSql = SqlUtil.GetInsertsql("EMSecuritySign", "SignID,SignName,SignFileName,AllowUserID,AllowUserName,SignPassword,UseFlag,ApproveFlag,Description", "@SignId,@SignName,@SignFileName,@AllowUserID,@AllowUserName,@SignPassword,@UseFlag,@ApproveFlag,@Description");
        }
        else
        {
            ParamList.Add("@SignId", SignId);
            // This overload has no file, so the update leaves the stored FileStream bytes as they
            // were.
            strInSql = "update EMSecuritySign set SignName=@SignName,SignFileName=@SignFileName,AllowUserID=@AllowUserID,AllowUserName=@AllowUserName,SignPassword=@SignPassword,UseFlag=@UseFlag,ApproveFlag=@ApproveFlag,Description=@Description where SignID=@SignID";
        }
        DataAccess.ExecuteNonQuery(CommandType.Text, strInSql, ParamList);
    }

    /// <summary>
    ///   生成印章
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="theFile"></param>
    public void CreateSign(string xml, HttpPostedFile theFile)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        // 可用的人员
        string AllowUserID = XmlOperator.GetInnerText(doc, "AllowUserID");
        // 人员名称列表
        string AllowUserName = XmlOperator.GetInnerText(doc, "AllowUserName");
        string SignName = XmlOperator.GetInnerText(doc, "SignName");
        string SignFileName = XmlOperator.GetInnerText(doc, "SignFileName");
        string SignPassword = XmlOperator.GetInnerText(doc, "SignPassword");
        bool UseFlag = Convert.ToBoolean(XmlOperator.GetInnerText(doc, "UseFlag"));
        bool ApproveFlag = Convert.ToBoolean(XmlOperator.GetInnerText(doc, "ApproveFlag"));
        String Description = XmlOperator.GetInnerText(doc, "Description");
        String SaveFlag = XmlOperator.GetInnerText(doc, "SaveFlag");
        String SignId = XmlOperator.GetInnerText(doc, "SignId");


        // The upload is copied into an array sized by ContentLength. For example, a 20480-byte
        // image gives a 20480-element array, which is bound as @FileStream.
        Stream myStream = theFile.InputStream;
        byte[] fileStream = new byte[theFile.ContentLength];
        myStream.Read(fileStream, 0, theFile.ContentLength);

        // Clearing happens after the file is read, so the parameter list holds only the values for
        // this statement.
        ParamList.Clear();
        ParamList.Add("@AllowUserID", AllowUserID);
        ParamList.Add("@AllowUserName", AllowUserName);
        ParamList.Add("@SignName", SignName);
        ParamList.Add("@SignFileName", SignFileName);
        ParamList.Add("@SignPassword", SignPassword);
        ParamList.Add("@UseFlag", UseFlag);
        ParamList.Add("@ApproveFlag", ApproveFlag);
        ParamList.Add("@Description", Description);
        ParamList.Add("@FileStream", fileStream);
        String strInSql = "";
        if (SaveFlag == "Insert")
        {
            ParamList.Add("@SignId", Guid.NewGuid().ToString());
            strInSql = SqlUtil.GetInsertsql("EMSecuritySign", "SignID,SignName,SignFileName,AllowUserID,AllowUserName,SignPassword,UseFlag,ApproveFlag,Description,FileStream", "@SignId,@SignName,@SignFileName,@AllowUserID,@AllowUserName,@SignPassword,@UseFlag,@ApproveFlag,@Description,@FileStream");
        }
        else
        {
            ParamList.Add("@SignId", SignId);
            // Unlike the file-less overload, this update replaces the stored image bytes with the
            // new upload.
            strInSql = "update EMSecuritySign set SignName=@SignName,SignFileName=@SignFileName,AllowUserID=@AllowUserID,AllowUserName=@AllowUserName,SignPassword=@SignPassword,UseFlag=@UseFlag,ApproveFlag=@ApproveFlag,Description=@Description,FileStream=@FileStream where SignID=@SignID";
        }
        DataAccess.ExecuteNonQuery(CommandType.Text, strInSql, ParamList);
    }
}
