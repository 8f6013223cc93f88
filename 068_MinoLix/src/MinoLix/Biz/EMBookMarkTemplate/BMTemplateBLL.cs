/*
 * Business layer over BMTemplateDAL for bookmark-based document templates. Most methods pass their
 * arguments straight to the one data-access instance created in the constructor and return its
 * result unchanged. The logic that lives here builds query filters and turns rows into text for
 * the client. The template list lookups compose a parameterized WHERE fragment whose parameter
 * names and values are paired by position. Template reads turn association and bookmark rows into
 * JavaScript object-literal arrays, and the free-template methods render bookmark editing widgets
 * as HTML and archive a stored bookmark XML before a changed one is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Net;
using System.ServiceModel;
using System.Web;
using MinoLix.Util.DS;
using MinoLix.Biz.EMBookMarkTemplate;

namespace MinoLix.Biz.EMBookMarkTemplate
{
    public class BMTemplateBLL
    {
        /// <summary>
        /// Single data-access instance created in the constructor and reused by every method of
        /// this object.
        /// </summary>
        BMTemplateDAL _dal;
        /// <summary>
        ///构造函数 
        /// </summary>
        public BMTemplateBLL()
        {
            //模板数据访问类
            _dal = new BMTemplateDAL();
        }

        #region 与Word模板相关

        #region 添加模板
        /// <summary>
        /// 添加模板
        /// </summary>
        /// <param name="template">实体</param>
        /// <param name="tempGUID">新添加的模板GUID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool AddTemplate(EMBookmarkTemplate template, string tempGUID, out string errMsg)
        {
            // This overload hands the DAL a caller-chosen GUID for the new template; the overload
            // below passes none.
            return _dal.AddTemplate(template, tempGUID, out errMsg);
        }

        /// <summary>
        /// 添加模板
        /// </summary>
        /// <param name="template">实体</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool AddTemplate(EMBookmarkTemplate template, out string errMsg)
        {
            return _dal.AddTemplate(template, out errMsg);
        }
        #endregion

        #region  读取模板
        /// <summary>
        /// 读取模板
        /// </summary>
        /// <param name="templateID">模板ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplate(string templateID, out string errMsg, out object obj)
        {
            // These starting instances are discarded, because the DAL assigns both variables
            // through out parameters.
            DataSet templateData = new DataSet();
            DataSet bmReMarkData = new DataSet();
            // templateData feeds the association builder and bmReMarkData feeds the bookmark
            // builder, so swapping the two out arguments would attach each JSON to the wrong
            // property.
            bool flag = _dal.GetTemplate(templateID, out templateData, out bmReMarkData, out errMsg, out obj);
            if (flag)
            {
                // On success the DAL's obj must be an EMBookmarkTemplate or the cast throws; on
                // failure obj is returned exactly as the DAL left it and no JSON is built.
                EMBookmarkTemplate template = (EMBookmarkTemplate)obj;
                template.AssociateJson = BuilderAssJSON(templateData);
                template.BookMarkJson = BuilderBMListJson(bmReMarkData);
                obj = template;
            }
            return flag;
        }

        /// <summary>
        /// 构建书签数据JSON
        /// </summary>
        /// <param name="bmMarkDs">书签数据</param>
        /// <returns>书签定义json</returns>
        private string BuilderBMListJson(DataSet bmMarkDs)
        {
            // Produces a JavaScript object-literal array with unquoted keys and single-quoted
            // strings, one object per row of the first table; an empty or row-less set yields an
            // empty string rather than "[]".
            if (!DataSetUtil.IsEmptyRows(bmMarkDs))
            {
                StringBuilder sbBMJson = new StringBuilder();
                sbBMJson.Append("[");
                foreach (DataRow drBM in bmMarkDs.Tables[0].Rows)
                {
                    sbBMJson.Append("{");
                    // GNID, BMType and FormatType are written without quotes or encoding, so their
                    // column text must already be numeric literals; the text fields go through
                    // JavaScriptStringEncode so embedded quotes and backslashes are escaped inside
                    // the single-quoted literals.
                    sbBMJson.Append("GNID:" + drBM["ViewGNID"].ToString());
                    sbBMJson.Append(",BMName:'" + HttpUtility.JavaScriptStringEncode(drBM["BMName"].ToString()));
                    sbBMJson.Append("',BMType:" + drBM["BMType"].ToString());
                    sbBMJson.Append(",FieldName:'" + HttpUtility.JavaScriptStringEncode(drBM["FieldName"].ToString()));
                    sbBMJson.Append("',FieldType:'" + HttpUtility.JavaScriptStringEncode(drBM["FieldType"].ToString()));
                    sbBMJson.Append("',ViewName:'" + HttpUtility.JavaScriptStringEncode(drBM["ViewName"].ToString()));
                    sbBMJson.Append("',FormatType:" + drBM["FormatType"].ToString());
                    sbBMJson.Append(",Expression:'" + HttpUtility.JavaScriptStringEncode(drBM["Expression"].ToString()));
                    sbBMJson.Append("',FieldMapXml:'" + HttpUtility.JavaScriptStringEncode(drBM["FieldMapXml"].ToString()));
                    sbBMJson.Append("',EMBKDescription:'" + HttpUtility.JavaScriptStringEncode(drBM["EMBKDescription"].ToString()));
                    sbBMJson.Append("'},");
                }
                // Once at least one row has been written, the removed character is the comma after
                // the last object; for example, one row gives [{GNID:5,BMName:'a',...}].
                sbBMJson.Remove(sbBMJson.Length - 1, 1);
                sbBMJson.Append("]");
                return sbBMJson.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 构建关联数据JSON
        /// </summary>
        /// <param name="associateDs">关联数据配置</param>
        /// <returns>关联定义json</returns>
        private string BuilderAssJSON(DataSet associateDs)
        {
            // Same shape as the bookmark builder: GLGNID and AssociateType are emitted unquoted,
            // the three name fields sit inside single quotes, and an empty set gives an empty
            // string.
            if (!DataSetUtil.IsEmptyRows(associateDs))
            {
                StringBuilder sbAssociate = new StringBuilder();
                sbAssociate.Append("[");
                foreach (DataRow drAss in associateDs.Tables[0].Rows)
                {
                    sbAssociate.Append("{");
                    sbAssociate.Append("GLGNID:" + drAss["AssociateGNID"].ToString());
                    sbAssociate.Append(",AssociateType:" + drAss["AssociateType"].ToString());
                    sbAssociate.Append(",GLGNName:'" + drAss["GLGNName"].ToString());
                    sbAssociate.Append("',GLGNFieldName:'" + drAss["AssociateFieldName"].ToString());
                    sbAssociate.Append("',MainFieldName:'" + drAss["MainFieldName"].ToString());
                    sbAssociate.Append("'},");
                }
                sbAssociate.Remove(sbAssociate.Length - 1, 1);
                sbAssociate.Append("]");
                return sbAssociate.ToString();
            }
            else
                return "";
        }

        #endregion

        #region   更新FromField图片

        /// <summary>
        /// 更新FromField中的图片
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="KeyFieldVal">功能对应表的主键值</param>
        /// <param name="ImgFieldName">对应表中的图片字段</param>
        /// <param name="butteList">二进制流</param>
        /// <param name="userID">用户ID</param>
        /// <param name="ImgName">注释</param>
        /// <param name="updataSignState">是否更新签章状态</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool updateImgField(int funId, string KeyFieldVal, string ImgFieldName, byte[] butteList, string userID, string ImgName, bool updataSignState)
        {
            return _dal.updateImgField(funId, KeyFieldVal, ImgFieldName, butteList, userID, ImgName, updataSignState);
        }
        #endregion

        #region   选择模板
        /// <summary>
        /// 选择模板
        /// </summary>
        /// <param name="templateID">模板ID</param>
        /// <param name="GNID">功能编号</param>
        /// <param name="SourceID">功能对应表的主键值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool ChooseTemplate(string templateID, int GNID, string SourceID, out string errMsg)
        {
            return _dal.ChooseTemplate(templateID, GNID, SourceID, out errMsg);
        }
        #endregion

        #region   删除指定模板的书签记录对应信息
        /// <summary>
        /// 删除指定模板的书签记录对应信息
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="BmName"></param>
        /// <returns></returns>
        public int DeleteBookMarkData(string templateId, string BmName)
        {
            return _dal.DeleteBookMarkData(templateId, BmName);
        }
        #endregion

        #region   清除模板
        /// <summary>
        /// 清除模板
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="SourceID">功能对应表的主键值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool ClearTemplate(int GNID, string SourceID, out string errMsg)
        {
            return _dal.ClearTemplate(GNID, SourceID, out errMsg);
        }
        #endregion

        #region  根据功能编号获得编辑器可用模板列表
        /// <summary>
        /// 根据功能编号获得编辑器可用模板列表
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="language">语言环境</param>
        /// <param name="deptcode">部门编号</param>
        /// <param name="ds">模板数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplateByGNID(int GNID, string language, string deptcode, out DataSet ds, out string errMsg)
        {
            // Each name in partnames pairs with the value at the same index in partvalues, so both
            // arrays must change together. The department code is wrapped in % for a substring
            // LIKE match: deptcode 'D01' matches any AllowUseDetpCode containing 'D01', and an
            // empty deptcode becomes '%%', which matches any non-null value.
            string[] partnames = { "@MainGNID", "@AllowUseDetpCode" };
            object[] partvalues = { GNID, "%" + deptcode + "%" };
            string searchstr = "MainGNID=@MainGNID and AllowUseDetpCode like @AllowUseDetpCode";
            return _dal.GetTemplateList(searchstr, language, partnames, partvalues, out ds, out errMsg);
        }

        /// <summary>
        /// 根据功能编号获得编辑器可用模板列表
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="language">语言环境</param>
        /// <param name="deptcode">部门编号</param>
        /// <param name="UserId">员工id</param>
        /// <param name="ds">模板数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplateByGNID(int GNID, string language, string deptcode, string UserId, out DataSet ds, out string errMsg)
        {
            string[] partnames = { "@MainGNID", "@AllowUseDetpCode", "@UserID" };
            object[] partvalues = { GNID, "%" + deptcode + "%", UserId };
            //根据该员工能使用的部门权限控制员工为创建人或下级人员创建的模板
            string searchstr = "MainGNID=@MainGNID and (AllowUseDetpCode like @AllowUseDetpCode or UserID=@UserID or OpenFlag=1) and (AbandonFlag=0 or AbandonFlag is Null)";
            return _dal.GetTemplateList(searchstr, language, partnames, partvalues, out ds, out errMsg);
        }

        /// <summary>
        /// 根据功能编号获得编辑器可用模板列表
        /// 并根据模板名称进行过滤
        /// </summary>
        /// <param name="GNID">功能编号</param>
        /// <param name="language">语言环境</param>
        /// <param name="deptcode">部门编号</param>
        /// <param name="UserId">员工id</param>
        /// <param name="ds">模板数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplateByGNID(int GNID, string language, string deptcode, string UserId, out DataSet ds, out string errMsg, string templateName)
        {
            string[] partnames = { "@MainGNID", "@AllowUseDetpCode", "@UserID", "@templateName" };
            // templateName is wrapped in % like deptcode, so an empty or null name becomes '%%'
            // and the name condition matches any non-null TemplateName.
            object[] partvalues = { GNID, "%" + deptcode + "%", UserId, "%" + templateName + "%" };
            //根据该员工能使用的部门权限控制员工为创建人或下级人员创建的模板
            string searchstr = "MainGNID=@MainGNID and TemplateName like @TemplateName and (AllowUseDetpCode like @AllowUseDetpCode or UserID=@UserID or OpenFlag=1) and (AbandonFlag=0 or AbandonFlag is Null)";
            return _dal.GetTemplateList(searchstr, language, partnames, partvalues, out ds, out errMsg);
        }
        #endregion

        #region  根据功能编号获得管理模板列表

        /// <summary>
        /// 根据员工默认的部门信息获取可以管理的模板列表
        /// </summary>
        /// <param name="language">语言环境</param>
        /// <param name="deptcode">部门编号</param>
        /// <param name="ds">模板数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplateBydept(string deptcode, string language, out DataSet ds, out string errMsg)
        {
            // Unlike the GNID overloads, no function filter is applied: every template whose
            // department list contains deptcode is returned.
            string[] partnames = { "@AllowUseDetpCode" };
            object[] partvalues = { "%" + deptcode + "%" };
            string searchstr = "AllowUseDetpCode like @AllowUseDetpCode";
            return _dal.GetTemplateList(searchstr, language, partnames, partvalues, out ds, out errMsg);
        }

        /// <summary>
        /// 根据员工默认的部门信息获取可以管理的模板列表
        /// </summary>
        /// <param name="language">语言环境</param>
        /// <param name="deptcode">部门编号</param>
        /// <param name="Userid">员工id</param>
        /// <param name="SelTemplateName">模板名称</param>
        /// <param name="ds">模板数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplateBydept(string deptcode, string language, string Userid, string SelTemplateName, out DataSet ds, out string errMsg)
        {
            string[] partnames = { "@AllowUseDetpCode", "@UserID", "@SelTemplateName" };
            object[] partvalues = { "%" + deptcode + "%", Userid, "%" + SelTemplateName + "%" };
            string searchstr = "";
            //根据模板名称查询模板库
            if (string.IsNullOrEmpty(SelTemplateName))
            {
                searchstr = "AllowUseDetpCode like @AllowUseDetpCode or Userid=@UserID or OpenFlag=1";
            }
            else
            {
                // The parentheses make the OR group evaluate before the AND with the name filter;
                // without them OpenFlag=1 alone would bypass the name condition.
                searchstr = "(AllowUseDetpCode like @AllowUseDetpCode or Userid=@UserID or OpenFlag=1) and (TemplateName like @SelTemplateName)";
            }

            return _dal.GetTemplateList(searchstr, language, partnames, partvalues, out ds, out errMsg);
        }
        #endregion

        #region 根据功能编号和对象编号获得新模板编号
        /// <summary>
        /// 根据功能编号和对象编号获得新模板编号
        /// </summary>
        /// <param name="SourceId">功能编号</param>
        /// <param name="GNID">对象编号</param>
        /// <param name="TemplateID">模板编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetTemplatebySourceID(string SourceId, int GNID, out string TemplateID, out string errMsg)
        {
            return _dal.GetTemplatebySourceID(SourceId, GNID, out TemplateID, out errMsg);
        }
        #endregion



        #region   编辑模板
        /// <summary>
        /// 编辑模板
        /// </summary>
        /// <param name="template">模板实体</param>
        /// <param name="tempGUID">模板ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool EditTemplate(EMBookmarkTemplate template, string tempGUID, out string errMsg)
        {
            return _dal.EditTemplate(template, tempGUID, out errMsg);
        }

        #endregion

        #region   删除模板
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="contentGUID">模板ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool DelTemplate(string contentGUID, out string errMsg)
        {
            return _dal.DelTemplate(contentGUID, out errMsg);
        }
        #endregion

        #region   获得关联功能配置数据
        /// <summary>
        /// 获得关联功能配置数据
        /// </summary>
        /// <param name="GNID"> </param>
        /// <param name="language"> </param>
        /// <param name="jsonStr"> </param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool GetAssociateConfig(int GNID, string language, out string jsonStr, out string errMsg)
        {
            // jsonStr starts empty and stays empty when the DAL fails or returns no rows, while
            // the return value reflects only whether the DAL call succeeded.
            DataSet associateData = new DataSet();
            jsonStr = "";
            bool flag = _dal.GetAssociateConfig(GNID, language, out associateData, out errMsg);
            StringBuilder sbAssociate = new StringBuilder();
            if (flag && !DataSetUtil.IsEmptyRows(associateData))
            {
                sbAssociate.Append("[");
                foreach (DataRow drAss in associateData.Tables[0].Rows)
                {
                    sbAssociate.Append("{");
                    // Columns are read by the Chinese names returned by this DAL query, and,
                    // unlike BuilderAssJSON, no AssociateType is emitted.
                    sbAssociate.Append("GLGNID:" + drAss["关联功能编号"].ToString());
                    sbAssociate.Append(",GLGNName:'" + drAss["关联功能名称"].ToString());
                    sbAssociate.Append("',GLGNFieldName:'" + drAss["关联字段名称"].ToString());
                    sbAssociate.Append("',MainFieldName:'" + drAss["主功能关联字段名称"].ToString());
                    sbAssociate.Append("'},");
                }
                // Drops the comma after the last object before closing the array, as in the
                // template JSON builders.
                sbAssociate.Remove(sbAssociate.Length - 1, 1);
                sbAssociate.Append("]");
                jsonStr = sbAssociate.ToString();
            }

            return flag;
        }
        #endregion

        #region   更新书签排序编号
        /// <summary>
        /// 更新书签排序编号
        /// </summary>
        /// <param name="keyID"> </param>
        /// <param name="EMSort"> </param>
        /// <returns></returns>
        public int UpdateBookSort(string keyID, int EMSort)
        {
            return _dal.UpdateBookSort(keyID, EMSort);
        }
        #endregion

        #endregion

        #region 自由模板相关

        #region   获得自由模板可用书签列表
        /// <summary>
        /// 获得自由模板可用书签列表
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        public DataSet GetFreeBookMarkData(string templateId)
        {
            return _dal.GetFreeBookMarkData(templateId);
        }

        #endregion

        #region   获得自由模板可用书签Html
        /// <summary>
        /// 获得自由模板可用书签Html
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="SourceID"></param>
        /// <param name="GNID"></param>
        /// <returns>获得自由模板可用书签Html</returns>
        public string GetFreeBookMarkHtml(string templateID, string SourceID, int GNID)
        {
            // dsBM lists the template's bookmarks to render. dsFBM, from BMSysModuleDal for this
            // template, source record and function, supplies a BMText per BMName to prefill each
            // textarea.
            DataSet dsBM = _dal.GetFreeBookMark(templateID);
            BMSysModuleDal smDal = new BMSysModuleDal();
            DataSet dsFBM = smDal.GetFreeBookMarkDS(templateID, SourceID, GNID);
            StringBuilder sbHtml = new StringBuilder();
            // dsBM must contain at least one table, because Tables[0] is read directly; when it
            // has no rows the result is an empty string.
            if (dsBM.Tables[0].Rows.Count > 0)
            {
                //赋值模式
                bool valType = false;
                // Prefilling is turned on only when dsFBM exists and has a table; otherwise every
                // textarea starts empty.
                if (dsFBM != null && dsFBM.Tables.Count > 0)
                {
                    valType = true;
                }
                foreach (DataRow dv in dsBM.Tables[0].Rows)
                {
                    sbHtml.Append("<div class=\"Widget\">");
                    string bMName = dv["BMName"].ToString();//书签名称
                    string htmlBMName = WebUtility.HtmlEncode(bMName);
                    string embkDesc = WebUtility.HtmlEncode(dv["EMBKDescription"].ToString());//tip提示
                    string subMark = bMName;
                    string strValue = "";

                    // Only the header text is shortened: a 25-character name shows its first 20
                    // characters plus "...", while the BMName attributes keep the full encoded
                    // name.
                    if (bMName.Length > 20)
                    {
                        subMark = bMName.Substring(0, 20) + "...";
                    }

                    // Bookmarks whose names start with the 表单_ prefix get a header that calls
                    // showChooseFilePanl instead of HeaderClick; the rest of the markup is the
                    // same.
                    if (bMName.StartsWith("表单_"))
                    {
                        //动态表单选择
                        sbHtml.Append("<div  class='widget-head' onclick='showChooseFilePanl(this)' style='cursor:pointer;text-align:left;' BMName='" + htmlBMName + "' title='" + embkDesc + "'><div class='FreeTitleTxt' title='" + embkDesc + "'>" + WebUtility.HtmlEncode(subMark) + "</div></div>");
                    }
                    else
                    {
                        sbHtml.Append("<div class='widget-head' onclick='HeaderClick(this)' style='cursor:pointer;text-align:left;' BMName='" + htmlBMName + "' title='" + embkDesc + "'><div class='FreeTitleTxt' title='" + embkDesc + "'>" + WebUtility.HtmlEncode(subMark) + "</div></div>");
                    }

                    if (valType)
                    {
                        // Only the first matching row's BMText is used when several rows share a
                        // name; no match leaves strValue empty.
                        DataRow[] drs = dsFBM.Tables[0].Select("BMName='" + bMName + "'");
                        if (drs.Length > 0)
                        {
                            strValue = drs[0]["BMText"].ToString();//书签对应值
                        }
                    }
                    //添加内容
                    sbHtml.Append("<div class='widget-content' style='display:none' title='" + embkDesc + "'>");
                    sbHtml.Append("<textarea onclick='txtFocus(this)' onblur='txtBlur(this)' title='" + embkDesc + "' bmName=\"" + htmlBMName + "\" cols=\"30\" rows=\"4\">");
                    sbHtml.Append(WebUtility.HtmlEncode(strValue));
                    sbHtml.Append("</textarea></div>");

                    sbHtml.Append("</div>");
                }
            }
            return sbHtml.ToString();
        }
        #endregion

        #region   保存自由模板书签值
        /// <summary>
        /// 保存自由模板书签值
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="GNID"></param>
        /// <param name="SourceID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool SaveFreeBookMark(string templateID, int GNID, string SourceID, string dataXml, out string errMsg)
        {
            // Reads the XML currently saved for this template, function and source record so it
            // can be archived before it is overwritten.
            DataSet dsFreeBM = _dal.GetFreeBookMarkData(templateID, GNID, SourceID);
            //当原有数据不为空时，备份原有数据
            if (!DataSetUtil.IsEmptyRows(dsFreeBM))
            {
                DataRow dr = dsFreeBM.Tables[0].Rows[0];
                //如果数据库里面的书签值和要改变的书签值相等，则不保存
                if (dr["FreeBookMarkXml"] != DBNull.Value && !dr["FreeBookMarkXml"].ToString().Equals(dataXml))
                {
                    //备份历史记录
                    _dal.AddBMHistory(templateID, GNID, SourceID, dr["FreeBookMarkXml"].ToString(), out errMsg);
                }
            }
            //保存自由模板自定义书签数据
            return _dal.SaveFreeBookMark(templateID, GNID, SourceID, dataXml, out errMsg);
        }
        #endregion

        #region   获得自由模板书签历史数据
        /// <summary>
        /// 获得自由模板书签历史数据
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="GNID"></param>
        /// <param name="SourceID"></param>
        /// <returns></returns>
        public DataSet GetBMHistoryData(string templateID, int GNID, string SourceID)
        {
            return _dal.GetBMHistoryData(templateID, GNID, SourceID);
        }
        #endregion

        #region   选择自由模板
        /// <summary>
        /// 选择自由模板
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="userID"></param>
        /// <param name="flag"></param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功：true成功 false失败</returns>
        public bool ChangeTemplateState(string templateID, string userID, bool flag, out string errMsg)
        {
            return _dal.ChangeTemplateState(templateID, userID, flag, out errMsg);
        }


        #endregion

        #endregion

        #region Biz 实现合并billID时复制的模板问题
        /// <summary>
        /// 合并时复制的模板
        /// 合并billID时，影响模板合同、采购订单、送货单、收货单
        /// </summary>
        /// <param name="funid">功能id</param>
        /// <param name="sourceID">旧billID</param>
        /// <param name="newsourceID">新取得的billID</param>
        /// <returns></returns>
        public int UpdateWordTemplate(int funid, string sourceID, string newsourceID)
        {
            return _dal.UpdateWordTemplate(funid, sourceID, newsourceID);
        }

        #endregion

        #region cs模板biz

        /// <summary>
        /// Unlike the filtered list methods above, searchStr goes to the DAL as given with no
        /// parameter arrays, and the DataSet comes back directly rather than through an out
        /// parameter.
        /// </summary>
        public DataSet GetTemplateList(string searchStr, out string errMsg)
        {
            return _dal.GetTemplateList(searchStr, out errMsg);

        }

        /// <summary>
        /// 根据模板ID取得路径
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public string GetTemplateByID(string templateID)
        {
            return _dal.GetTemplateByID(templateID);
        }

        public DataSet GetTemplateDSByID(string templateID)
        {
            // Companion to GetTemplateByID that returns the DAL's DataSet for the template instead
            // of a single string.
            return _dal.GetTemplateDSByID(templateID);
        }
        #endregion

    }
}
