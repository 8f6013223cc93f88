/*
 * Serves the attached-file feature for a form identified by the GUID and sourceID given to the
 * constructor, in the language given as lang. ExecAppendFile reads an ExecMode element from a
 * request XmlDocument, passes the other elements to EMAppenFileServer or AppendFileDAL, and
 * returns a text result. GetEMGrid and the GetappendFileListhtml overloads read the file rows and
 * relabel the columns with captions for the table 附加文件表 in lang. They then render the rows either
 * as an EMGrid or as HTML built by CreateFileListHtml. The three constructor values are kept in
 * properties and are read by these later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using MinoLix.Util.Xml;
using System.Xml;
using System.Data;
using System.Web.UI.WebControls;
using MinoLix.DAL;
using System.Web.SessionState;
using MilaVan;
using System.Web.UI;


namespace MinoLix.EMAppendFile
{
    public class EMAppendFile
    {
        private string _Language;
        public string lang
        {
            get { return _Language; }
            set { _Language = value; }
        }

        private string _GUID;
        public string GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                this._GUID = value;
            }
        }
        private string _sourceID;
        public string sourceID
        {
            get
            {
                return this._sourceID;
            }
            set
            {
                this._sourceID = value;
            }
        }

        /// <summary>
        /// Values are stored as given, with no checks; GetEMGrid and the list methods read them
        /// later through the properties.
        /// </summary>
        public EMAppendFile(string GUID, string sourceID, string lang)
        {
            this.GUID = GUID;
            this.sourceID = sourceID;
            this.lang = lang;
        }
        /// <summary>实现附加文件的功能
        /// 
        /// </summary>
        /// <param name="oDoc"></param>
        /// <returns></returns>
        public string ExecAppendFile(XmlDocument oDoc)
        {
            // Result stays empty when ExecMode matches no case, because the switch has no default
            // branch.
            string Result = "";
            EMAppenFileServer appendFileService = new EMAppenFileServer();
            string ExecMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
            switch (ExecMode)
            {
                case "SaveNewFile":
                    string Modulesourceid = XmlOperator.GetInnerText(oDoc, "sourceID");
                    string ModuleGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                    string fileName = XmlOperator.GetInnerText(oDoc, "fileName");
                    string fileCategory = XmlOperator.GetInnerText(oDoc, "fileCategory");
                    string fileSubject = XmlOperator.GetInnerText(oDoc, "fileSubject");
                    string author = XmlOperator.GetInnerText(oDoc, "author");
                    string comment = XmlOperator.GetInnerText(oDoc, "comment");
                    string tempFileGUId = XmlOperator.GetInnerText(oDoc, "tempFileGUID");
                    // The module's sourceID and GUID are taken from the request elements, not from
                    // this object's properties; SaveNewFile, ModifySave and DeleteData return
                    // lower-case "true" or "false".
                    bool isSucc = appendFileService.Save(Modulesourceid, ModuleGUID, fileName, fileCategory, fileSubject,
                        author, comment, tempFileGUId);
                    Result = isSucc.ToString().ToLower();
                    break;
                case "ModifySave":
                    string modifySourceID = XmlOperator.GetInnerText(oDoc, "sourceID");
                    string modifyGUID = XmlOperator.GetInnerText(oDoc, "GUID");
                    string modifyFileName = XmlOperator.GetInnerText(oDoc, "fileName");
                    string modifyFileCategory = XmlOperator.GetInnerText(oDoc, "fileCategory");
                    string modifyFileSubject = XmlOperator.GetInnerText(oDoc, "fileSubject");
                    string modifyAuthor = XmlOperator.GetInnerText(oDoc, "author");
                    string modifyComment = XmlOperator.GetInnerText(oDoc, "comment");
                    string modifyTempFileGUId = XmlOperator.GetInnerText(oDoc, "tempFileGUID");
                    bool isModify = appendFileService.Modify(modifySourceID, modifyFileName, modifyFileCategory,
                                                             modifyFileSubject, modifyAuthor,
                                                             modifyComment, modifyTempFileGUId);
                    Result = isModify.ToString().ToLower();
                    break;
                case "IsCheckedData":
                    string UserID = XmlOperator.GetInnerText(oDoc, "UserID");
                    string Language = XmlOperator.GetInnerText(oDoc, "Language");
                    string iFunCode = XmlOperator.GetInnerText(oDoc, "iFunCode");
                    string strKeyFieldValue = XmlOperator.GetInnerText(oDoc, "strKeyFieldValue");
                    string strMode = XmlOperator.GetInnerText(oDoc, "strMode");
                    string strMessage;
                    // Int32.Parse throws on a missing or non-numeric iFunCode, and nothing here
                    // catches it.
                    bool bSucceed = appendFileService.IsCheckDataModification(Int32.Parse(iFunCode), UserID,
                                                                              Language, strKeyFieldValue, strMode,
                                                                              out strMessage);
                    // bool.ToString gives "True" or "False" with a capital letter, unlike the
                    // lower-cased results of the other boolean branches.
                    Result = bSucceed.ToString();
                    break;
                case "ObtainFileAccordID":
                    string key=XmlOperator.GetInnerText(oDoc,"KeyFieldValue");
                    Result = appendFileService.ObtainFileAccordID(key);
                    break;
                case "DeleteData":
                    string keyid = XmlOperator.GetInnerText(oDoc, "KeyFieldValue");
                    bool isSuccess = appendFileService.Delete(keyid);
                    Result = isSuccess.ToString().ToLower();
                    break;
                case "BatchUpdate":
                    //批更
                    string sourceID = XmlOperator.GetInnerText(oDoc, "SourceID");
                    // Unlike the other branches, this one reads the source id from an element
                    // named SourceID with a capital S, and XML names are case-sensitive. Every
                    // KeyFieldValue node is collected in document order, so one request can carry
                    // several keys.
                    XmlNodeList xmlKeyList = XmlOperator.GetNodeList(oDoc, "KeyFieldValue");
                    List<string> keyList = new List<string>();
                    foreach (XmlNode i in xmlKeyList)
                    {
                        keyList.Add(i.InnerText);
                    }
                    AppendFileDAL dal = new AppendFileDAL();
                    // Result is filled by BatchUpdate through its out parameter instead of coming
                    // from a boolean.
                    dal.BatchUpdate(sourceID, keyList, out Result);
                    break;
            }
            return Result;
        }

        public EMGrid GetEMGrid(int width, int height)
        {
            string Langguage = lang;
            #region 为Grid注入数据
            string result = "";
            DataSet ds = null;
            EMAppenFileServer fileManager = new EMAppenFileServer();
            string keyFieldName;
            // When ObtainAllAppendFile returns false, ds stays null and is still passed to caption
            // translation and to the grid.
            if (fileManager.ObtainAllAppendFile(this.GUID, this.sourceID, out result, out keyFieldName))
            {
                ds = DSXmlConvertor.GetDSFromXml(result);
            }
            #endregion
            #region 语言化
            EMAssistanceServer assist = new EMAssistanceServer();
            string outFieldCaption, outerror;
            // Captions come back as XML text and are turned into a DataSet before they relabel the
            // grid's columns.
            assist.GetGridFieldCaption("附加文件表", Langguage, out outFieldCaption, out outerror);
            DataSet FieldCaptionDS = DSXmlConvertor.GetDSFromXml(outFieldCaption);
            global::TranslateDataSet.ModifyDataSetCaption_Language(ds, FieldCaptionDS);
            #endregion
            EMGrid AppendFileGrid = new EMGrid();
            AppendFileGrid.ID = "AppendFile";
            AppendFileGrid.SourceData = ds;
            AppendFileGrid.Width = width;
            AppendFileGrid.ContentHeight = height;
            AppendFileGrid.IsEditGrid = false;
            AppendFileGrid.ClientInstanceName = "AppendFile";
            // The grid key is the 编号 column, the same id that CreateFileListHtml writes into
            // FileID.
            AppendFileGrid.KeyFieldName = "编号";
            AppendFileGrid.ZebraCrossing = true;
            AppendFileGrid.IsAppendDbClick = true;
            AppendFileGrid.IsEditGrid = false;
            AppendFileGrid.Create();
            return AppendFileGrid;
        }
        /// <summary>
        /// 取得文件列表字符串
        /// </summary>
        /// <returns></returns>
        public string GetFileListStr(XmlDocument oDoc)
        {
            // int.Parse and bool.Parse throw on a missing or malformed value; bool.Parse accepts
            // "true" or "False" in any letter case but not "1", so BoolEditFlag must be a word.
            int iFunCode = int.Parse(XmlOperator.GetInnerText(oDoc, "iFunCode"));
            string isEditable = XmlOperator.GetInnerText(oDoc, "BoolEditFlag");
            bool flag = bool.Parse(isEditable);
           // The list is built for the sourceID property set in the constructor.
           return this.GetappendFileListhtml(iFunCode, sourceID, flag);
        }
        /// <summary>
        /// 创建文件列表字符串
        /// </summary>
        /// <returns></returns>
        private string CreateFileListHtml(DataSet ds, bool isEditable)
        {
            // Extensions in this list have their own icon under ../images/filetype; any other
            // extension is shown with other.gif.
            List<string> filepermit = new List<string> {"avi", "css", "doc", "docx", "gif", "htm", "jpg", "js", "psd", "rar", "txt", "xls", "xlsx", "xml", "xsl", "zip" };
            string result = string.Empty;
            StringBuilder sb = new StringBuilder();
            #region 获取html
            // Only the first table is read: with no rows the result is an empty string, and a
            // DataSet without tables throws.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string filename = dr["文件名称"].ToString();
                // The extension is the text after the last dot, lowercased, so "Plan.v2.DOCX"
                // gives "docx". A name with no dot stays one piece, so "README" gives "readme",
                // which then falls back to "other".
                string[] strarr = filename.Split(new char[] { '.' });
                string extend = strarr[strarr.Length - 1].ToLower();
                StringBuilder stb = new StringBuilder();
                // stb builds a tooltip in a header=[...] body=[...] form that holds the author,
                // category and registration date; it is attribute-encoded into the Title of the
                // inner div.
                stb.Append("header=[" + HttpUtility.HtmlEncode(filename) + "] body=[");
                stb.Append("<table border='0' cellpadding='0' cellspacing='0'>");
                stb.Append("<tr><td>文件作者：" + HttpUtility.HtmlEncode(dr["文件作者"].ToString()));
                stb.Append("</tr><tr><td>文件类别：" + HttpUtility.HtmlEncode(dr["文件类别"].ToString()));
                // DateTime.Parse throws if 登记日期 is empty or not a date, and that stops the whole
                // list.
                stb.Append("</tr><tr><td>登记日期：" + DateTime.Parse(dr["登记日期"].ToString()).ToString("yyyy-MM-dd") + "</td><tr></table>]");
                string attrFileID = HttpUtility.HtmlAttributeEncode(dr["编号"].ToString());
                string attrFileName = HttpUtility.HtmlAttributeEncode(filename);
                // The outer div gets the real extension because the switch to "other" below
                // happens after it is written; only the inner div and the icon see "other".
                sb.Append("<div class=\"divFile\"  FileExtend=\"" + HttpUtility.HtmlAttributeEncode(extend) + "\" FileID=\"" + attrFileID + "\" FileName=\"" + attrFileName + "\"  >");
                if (!filepermit.Contains(extend))
                {
                    extend = "other";
                }
                sb.Append("<div class=\"divFileName\" ondblclick=\"brosweFile(this)\" FileExtend=\"" + HttpUtility.HtmlAttributeEncode(extend) + "\" FileID=\"" + attrFileID + "\" FileName=\"" + attrFileName + "\" Title=\"" + HttpUtility.HtmlAttributeEncode(stb.ToString()) + "\">");
                sb.Append("<img src='../images/filetype/" + extend + ".gif'/>");
                sb.Append(HttpUtility.HtmlEncode(filename));
                sb.Append("</div>");
                // Delete and edit icons are written only when editing is allowed, and they start
                // hidden with display:none.
                if (isEditable)
                {
                    sb.Append("<div class=\"file_Cmd\" style='display:none'><img class='delete' style='margin-right:2px;float:left' border='0' title='删除'/>");
                    sb.Append("<img class=\"edit\" style='margin-right:2px;float:left' border='0' title='编辑'/></div>");
                }
                sb.Append("</div>");
            }
            result = sb.ToString();
            #endregion
            return result;
        }
        public string GetappendFileListhtml(int ignid, string soruceid, bool isPermitEdit)
        {
            bool bool_appendFileGrid = isPermitEdit;
            System.Data.DataSet ds_FileData;//附加
            int int_FuncNodeId = ignid;

            AppendFileDAL _appendfiledal = new AppendFileDAL();
            // Rows are fetched by the function node id ignid and the sourceID property set in the
            // constructor.
            _appendfiledal.GetFilelist(int_FuncNodeId, sourceID, out ds_FileData);
           
            #region 本地化语言 add[2014.7.8]
            string result = string.Empty;
            // Captions for 附加文件表 in lang are applied and HTML is built only when the DataSet has
            // rows; otherwise the result is an empty string.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_FileData))
            {
                MinoLix.frameworkCommon.DAL.FieldCaptionTranslaterDAL fieldCaptionTranslaterDAL = new MinoLix.frameworkCommon.DAL.FieldCaptionTranslaterDAL();
                DataSet outFieldCaptionDs;
                fieldCaptionTranslaterDAL.RetrieveConfigTableFieldCaptionDS(lang, "附加文件表", out outFieldCaptionDs);
                global::TranslateDataSet.ModifyDataSetCaption_Language(ds_FileData, outFieldCaptionDs);
               
                result = CreateFileListHtml(ds_FileData, bool_appendFileGrid);

            }
            return result;
            #endregion
        }
        public string GetappendFileListhtml(int ignid, string soruceid,string userID,string formGuid, bool isPermitEdit)
        {
            bool bool_appendFileGrid = isPermitEdit;
            System.Data.DataSet ds_FileData = null;//附加
            AppendFileDAL _appendfiledal = new AppendFileDAL();
         
              //复制文件add[2014.8.27]
                string er;
                // The list is the DataSet that BatchCopyFile returns through its out parameter,
                // called with ignid, formGuid, the sourceID property and userID.
                _appendfiledal.BatchCopyFile(ignid, formGuid, sourceID, userID, out er, out ds_FileData);
           
            #region 本地化语言 add[2014.7.8]
            string result = string.Empty;
            // From here the steps match the first overload: captions are translated and HTML is
            // built only when rows exist, otherwise an empty string is returned.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds_FileData))
            {
                MinoLix.frameworkCommon.DAL.FieldCaptionTranslaterDAL fieldCaptionTranslaterDAL = new MinoLix.frameworkCommon.DAL.FieldCaptionTranslaterDAL();
                DataSet outFieldCaptionDs;
                fieldCaptionTranslaterDAL.RetrieveConfigTableFieldCaptionDS(lang, "附加文件表", out outFieldCaptionDs);
                global::TranslateDataSet.ModifyDataSetCaption_Language(ds_FileData, outFieldCaptionDs);
                result=CreateFileListHtml(ds_FileData, bool_appendFileGrid);
            }
            return result;
            #endregion
        }
    }
}
