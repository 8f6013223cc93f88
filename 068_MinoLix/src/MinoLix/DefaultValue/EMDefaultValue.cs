/*
 * Handles default-value requests for a function code and a user. ExecDefualtValue reads ExecMode
 * from the request XML and saves, loads detail defaults, deletes or gets default data through an
 * EMDefaultValueServer created together with the object. Save and delete reply with the lowercase
 * text true or false, while the two load modes reply with the data string itself. Failures are
 * only logged at Debug level through NLog, and an ExecMode that matches no case returns an empty
 * string.
 */
using System;
using System.Web;
using MinoLix.Util.Xml;
using System.Xml;
using NLog;

namespace MinoLix.DefaultValue
{
    /// <summary>
    /// EMDefaultValue 的摘要说明
    /// </summary>
    public class EMDefaultValue
    {
        /// <summary>
        /// The one server instance used by every mode and by both public wrappers.
        /// </summary>
        private EMDefaultValueServer dbser;

        public EMDefaultValue()
        {
            
            dbser = new EMDefaultValueServer();
        }

        /// <summary>
        /// 执行业务逻辑
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        public string ExecDefualtValue(XmlDocument oDoc)
        {
            string strRes = "";

            string strExecMode = XmlOperator.GetInnerText(oDoc, "ExecMode");

            switch (strExecMode)
            {
                case "SaveDefaultValue"://保存默认值
                    // int.Parse throws for a missing or non-numeric funcode, and the exception
                    // leaves this method uncaught.
                    int funcode=int.Parse(XmlOperator.GetInnerText(oDoc, "funcode"));
                   string DefaultDataXml=XmlOperator.GetInnerText(oDoc, "DefaultDataXml");
                   string USERID = XmlOperator.GetInnerText(oDoc, "UserID");
                   string saveMode=XmlOperator.GetInnerText(oDoc,"SaveMode");
                   string strError = "";
                   bool b = false;
                   if (saveMode == "create")
                   {      
                       // In create mode the user's existing defaults are deleted before saving;
                       // the delete's result is not checked, and its error text is replaced by the
                       // save's.
                       dbser.DeleteDefaultData(funcode, USERID,out strError);
                       b=SaveDefaultValue(funcode, USERID, "", DefaultDataXml, out strError);
                   }
                   else
                   {
                       // Any other SaveMode modifies the existing record in place.
                       b = dbser.ModifyDefaultData(funcode, USERID, "", DefaultDataXml, out strError);
                   }
                    if (!b)
                    {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Debug(strError);
                    }
                    // Example: a successful save replies "true", not "True" as bool.ToString
                    // gives.
                    strRes = b.ToString().ToLower();
                    break;
                case "LoadDetailDefaultValue"://加载从表默认值
                    int funcodeDetail = int.Parse(XmlOperator.GetInnerText(oDoc, "funcode"));
                    string DefaultDataXmlDetail = XmlOperator.GetInnerText(oDoc, "DefaultDataXml");
                    string keyFiledval=XmlOperator.GetInnerText(oDoc,"KeyFieldVal");

                    //关于主表焦不焦点没有默认从表数据的情况，即使查出来也不能返回，而是要把默认值清空，这个是从客户端控制的，这根数据加载是不控制这个的
                    string strErrDetail;
                    string strDefaultDataDetail;
                    
                   // Loads detail defaults by the master record's key; the reply is whatever data
                   // string the server set, even when b1 is false.
                   bool b1= dbser.getDetailDefaultData(funcodeDetail, keyFiledval, out strDefaultDataDetail, out strErrDetail);
                    if (!b1)
                    {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Debug(strErrDetail);
                    }
                    strRes = strDefaultDataDetail;               
                    break;
                case "DelDefaultValue"://删除默认值
                    int funcode1 = int.Parse(XmlOperator.GetInnerText(oDoc, "funcode"));
                    string USERID1 = XmlOperator.GetInnerText(oDoc, "UserID");
                    string DefaultDataXml1 = XmlOperator.GetInnerText(oDoc, "DefaultDataXml");
                   
                    string strError1 = "";
                    bool b2=dbser.DeleteDefaultData(funcode1, USERID1, out strError1);
                    if (!b2)
                    {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Debug(strError1);
                    }
                    strRes = b2.ToString().ToLower();
                    break;
                case "GetDefaultValue":
                    int funcode2 = int.Parse(XmlOperator.GetInnerText(oDoc, "funcode"));
                    string USERID2 = XmlOperator.GetInnerText(oDoc, "UserID");
                    string DefaultDataXml2;
                    string strError2;

                    // The data string set by the server is returned whatever b3 is; a failure is
                    // only logged.
                    bool b3 = GetDefaultValue(funcode2, USERID2, out DefaultDataXml2, out strError2);

                    if (!b3)
                    {
                        Logger logger = LogManager.GetCurrentClassLogger();
                        logger.Debug(strError2);
                    }

                    strRes = DefaultDataXml2;

                    break;
            }

            return strRes;
        }

        /// <summary>
        /// 保存默认值
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="suserID"></param>
        /// <param name="formName"></param>
        /// <param name="strDataXml"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveDefaultValue(int funcode, string suserID, string formName, string strDataXml, out string strErrMsg)
        {
            // Passes straight through to the server, so the boolean and the error message are the
            // server's own.
            return dbser.SaveDefaultValue(funcode, suserID, formName, strDataXml, out strErrMsg);           

        }

        /// <summary>
        /// 获取默认值
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="userID"></param>
        /// <param name="strDataXml"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetDefaultValue(int funcode, string userID, out string strDataXml, out string strErrMsg)
        {
            // Passes straight through to the server, like SaveDefaultValue.
            return dbser.GetDefaultValue(funcode, userID,out strDataXml, out strErrMsg);
        }

    }
}
