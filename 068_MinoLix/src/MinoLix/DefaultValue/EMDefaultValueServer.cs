/*
 * Service for saved default values of a form, built on AccessROServer. Save, update and delete go
 * through the inherited SaveUIDataServer(), while reading and detail auto-assignment config go
 * through DVLoaderSer(). Each method returns the facade's bool and passes the facade's error text
 * out through strErrMsg.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.Util.Xml;

namespace MinoLix.DefaultValue
{
    /// <summary>
    /// 管理初始化数据对象的业务服务器
    /// </summary>
    public class EMDefaultValueServer : AccessROServer
    {
       public EMDefaultValueServer()
        { }

        /// <summary>
        /// 保存DefaultValue
        /// </summary>
        /// <param name="funcode">FunMenu.Id</param>
        /// <param name="userID">用户ID</param>
        /// <param name="formName">控件的FormName</param>
        /// <param name="strDataXml">保存在后台的数据:[Ctrl=用户输入数据]</param>
        /// <param name="strErrMsg">错误提示信息</param>
        /// <returns>facade调用结果</returns>
       public bool SaveDefaultValue(int funcode, string userID, string formName, string strDataXml, out string strErrMsg)
       {
           // strErrMsg is also handed to the facade as its own out argument, so whatever the
           // facade assigns replaces this empty string.
           strErrMsg = "";
           return SaveUIDataServer().SaveDefaultValue(funcode, userID, formName, strDataXml, out strErrMsg);
       }

       /// <summary>
       /// 获得缓存数据
       /// </summary>
       /// <param name="funcode">FunMenu.Id</param>
       /// <param name="userID">用户ID</param>
       /// <param name="strDataXml">出参 缓存数据XML</param>
       /// <param name="strErrMsg">出参 错误信息</param>
       /// <returns>facade调用返回</returns>
       public bool GetDefaultValue(int funcode, string userID, out string strDataXml, out string strErrMsg)
       {
           // The loader takes the function id as a string, so funcode 1203 is passed as "1203".
           // Both out values come straight from the loader.
           return (DVLoaderSer().ManageDefaultValue(funcode.ToString(), userID, out strDataXml, out strErrMsg));
       }

       /// <summary>
       /// 修改默认数据
       /// <param name="funcode">FunMenu.Id</param>
       /// <param name="userID">用户ID</param>
       /// <param name="formName">控件的FormName</param>
       /// <param name="strDataXml">保存在后台的数据:[Ctrl=用户输入数据]</param>
       /// <param name="strErrMsg">错误提示信息</param>
       /// </summary>
     
       public bool ModifyDefaultData(int funcode, string userID, string formName, string strDataXml, out string strErrMsg) {
           strErrMsg = "";
           return SaveUIDataServer().UpdateDefaultValue(funcode, userID, formName, strDataXml, out strErrMsg);
       }

       /// <summary>
       /// Deletion takes no form name; only funcode and userID reach the facade.
       /// </summary>
       public bool DeleteDefaultData(int funcode, string userID, out string strErrMsg)
       {
           strErrMsg = "";
           return SaveUIDataServer().DelDefaultValue(funcode, userID, out strErrMsg);
       }
       /// <summary>
       /// 获取明细自动赋值配置
       /// </summary>
       public bool getDetailDefaultData(int funcode, string keyFieldVal, out string strDataXml, out string strErrMsg)
       {
           // Unlike the read above, this loader call keeps funcode as an int and adds keyFieldVal.
           // It passes the loader's out values through unchanged.
           return (DVLoaderSer().GetModuleDetailConfig(funcode, keyFieldVal, out strDataXml, out strErrMsg));
       }
    }
}
