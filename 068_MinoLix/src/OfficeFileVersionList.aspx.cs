/*
 * Fills a hidden field with a JSON list of the stored versions of one uploaded-file field.
 * Page_Load decodes SourceId and the Base64 field name, reads GNID, and asks UpLoadFileSer for
 * versions with their CreateDate and UserId. It converts the result to a DataSet and adds a
 * 1-based sequence column in front. It then serializes the first table into DataJsons. If the
 * service fails or returns no rows, DataJsons is left unchanged.
 */
using System;
using System.Data;
using System.Web;
using MinoLix.OperateDataSet;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.UpLoadFile;
using Newtonsoft.Json;
using MinoLix.EMData;
using MinoLix.Util.Xml;

public partial class WebPage_Office_FileVersionList : EMSessionPage 
{
    private string fildName = string.Empty;

    /// <summary>
    /// Holds the decoded field name that Page_Load sets.
    /// </summary>
    public string FildName
    {
        get { return fildName; }
        set { fildName = value; }
    }
    protected string ConvertorRequery(string s_param) {
      
        // Query-string decoding turns '+' into a space, so the spaces are changed back before
        // Base64 decoding; "ab+c" arrives as "ab c" and is restored.
        return MinoLix.Util.Str.Encryptor.Base64deCode( s_param.Replace(" ", "+"));
    }
    protected void Page_Load(object sender, EventArgs e)
    {
           //暂时以File实体的主键作为版本的唯一标识
            string dataId =HttpUtility.UrlDecode( Request["SourceId"]);
            // Convert.ToInt32 returns 0 when GNID is absent.
            int functionId = Convert.ToInt32( Request["GNID"]);
            string fieldName =ConvertorRequery( Request["filedName"].ToString());
            FildName = fieldName;
            UpLoadFileSer fileSer = new UpLoadFileSer();
            // Comma-separated list of the file properties requested for each version.
            string propertyName = "CreateDate,UserId";
            String resultXml,msg;
            if (fileSer.GetFileVersions(propertyName, dataId, fieldName, functionId, out resultXml,out msg))
            {
                DataSet ds = OperateDataSet.ToDataSet(resultXml);
                if(!DataSetUtil.IsEmpty(ds) && ! DataSetUtil.IsEmptyRows(ds))
                {
                     if(ds != null && ds.Tables.Count>0)
                     {
                         ds.Tables[0].Columns.Add("序号", typeof(Int32));
                         // Moves the new 序号 column to position 0, so it becomes the first column
                         // in the JSON.
                         ds.Tables[0].Columns["序号"].SetOrdinal(0);

                         if (ds.Tables[0].Rows.Count > 0
                             )
                         {
                             for (int i = 0; i < ds.Tables[0].Rows.Count;i++ )
                             {
                                 // Rows are numbered in their returned order, so three versions
                                 // get 1, 2 and 3.
                                 ds.Tables[0].Rows[i]["序号"] = i + 1;
                             }
                         }
                     }
                    DataJsons.Value = JsonConvert.SerializeObject(ds.Tables[0]);

                }
            }


    }
}
