/*
 * Reads the binary ImageField stored for one GUID in EMTempImage, returning success as a bool and
 * the bytes through an out parameter.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 工程附件文件数据操作--批量上传附件时的图片记录
    /// </summary>
    public class AnnexOperateDAO : DAOBase
    {
        public bool GetImageField(string guid, out byte[] imageField)
        {
            try
            {
                
                ParamList.Clear();
                ParamList.Add("@GUID", guid);

                string sqlTxt = SqlUtil.GetSelSql("ImageField", "EMTempImage", "GUID=@GUID");
                object imageObj = DaoService.ExecuteScalar(CommandType.Text, sqlTxt, ParamList);
                // A value that is not a byte array makes this cast throw. Like any other failure,
                // it is logged, imageField is set to null and false is returned.
                imageField = (byte[])imageObj;
                return true;
            }
            catch (Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(e);
                imageField = null;
                return false;
            }

        }
    }
}
