/*
 * Wraps one base-data table around the service returned by AccessROServer.GetBaseData(). It adds,
 * updates, deletes, un-checks and lists the table's rows, and builds HTML for its field captions.
 * Save, Delete, ReverseRuditing() and GetBaseData read the table name, key field and key value
 * held on the instance, so those must be set first, either through the properties or through the
 * three-argument constructor. The methods that take an XmlDocument read nodes such as tableName,
 * keyField and keyValue from a request document and pass them on to those methods. They turn the
 * service's empty-string success into "1" and return any other message or exception text as the
 * result.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using System.Text;
using MilaVan;

namespace BusinessPrimitive
{
    /// <summary>
    /// 创建常用基本数据的类
    /// </summary>
    public class BaseData
    {
        private string tableName;//数据库表名
        private string keyField;//数据表中关键词
        private string keyValue;//关键词对应得值
        /// <summary>
        /// Service created in both constructors; every data operation reaches the database through
        /// its GetBaseData() accessor.
        /// </summary>
        private AccessROServer serAcc;
        /// <summary>
        /// Out parameter shared by every GetBaseDataXml and GetBaseControlDataXml call; each call
        /// overwrites it, so it is read right after the call that filled it.
        /// </summary>
        private string outStr;//传出值
        /// <summary>
        /// Error text from the same service calls; it is overwritten by each one and is not exposed
        /// by any property here.
        /// </summary>
        private string ErrMsg;//传出消息值
        /// <summary>
        /// Holds the value last handed back by CreateContent, DeleteBaseData, SaveBaseData or
        /// ReverseRuditing(XmlDocument), so an instance only reflects its most recent call.
        /// </summary>
        private string resultValue;//结果值
        /// <summary>
        /// Record sent to the service by Save, serialized whole through OuterXml.
        /// </summary>
        private XmlDocument operatorObject;//操作的数据的XML文档
        /// <summary>
        /// Used as the caption column name in GetEMGrid and as the language argument of the caption
        /// query in CreateCaptionContent.
        /// </summary>
        private string _Language;
        /// <summary>
        /// 数据表名称
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }
        /// <summary>
        /// 表中关键词
        /// </summary>
        public string KeyField
        {
            get { return keyField; }
            set { keyField = value; }
        }
        /// <summary>
        /// 关键词的
        /// </summary>
        public string KeyValue
        {
            get { return keyValue; }
            set { keyValue = value; }
        }
        /// <summary>
        /// 语言
        /// </summary>
        public string lang
        {
            get { return _Language; }
            set { _Language = value; }
        }
        /// <summary>
        /// 操作数据的XML文档
        /// </summary>
        public XmlDocument OperatorObject
        {
            get { return operatorObject; }
            set { operatorObject = value; }
        }
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public BaseData()
        {
            serAcc = new AccessROServer();
        }
        /// <summary>
        /// 带有参数的构造函数
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="keyfieldname">关键词</param>
        public BaseData(string tablename, string keyfieldname,string lang)
        {
            serAcc = new AccessROServer();
            TableName = tablename;
            KeyField = keyfieldname;
            _Language = lang;
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="state">标记，如果是添加，值为add</param>
        /// <returns>如果成功，返回空字符,如果是失败，返回错误信息</returns>
        public string Save(string state)
        {
            string str = "";
            // Only the exact, case-sensitive string "add" inserts; any other value, including an
            // empty string, takes the update path keyed on keyField and KeyValue.
            if (state.Equals("add"))
            {
                // The insert sends only the table name and the record XML, so KeyField and
                // KeyValue need not be set for "add".
                serAcc.GetBaseData().AddSpecialBaseData(tableName, operatorObject.OuterXml, out str);
            }
            else
            {
                serAcc.GetBaseData().UpdateSpecialBaseData(tableName, keyField, KeyValue, operatorObject.OuterXml, out str);
            }
            // str is whatever the service wrote to its out parameter; an empty string means
            // success.
            return str;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns>如果成功，返回空字符,如果是失败，返回错误信息</returns>
        public string Delete()
        {
            string res= "";
            serAcc.GetBaseData().DelSpecialBaseData(tableName, keyField, keyValue, out res);
            return res;
        }
        /// <summary>
        /// 反审核
        /// </summary>
        /// <returns>如果成功，返回空字符,如果是失败，返回错误信息</returns>
        public string ReverseRuditing()
        {
            string res = "";
            serAcc.GetBaseData().UnCheckedData(tableName, keyField, keyValue, out res);
            return res;
        }
        /// <summary>
        /// 把数据批量导入至数据网格视图
        /// </summary>
        /// <returns>数据网格视图</returns>
        public DataSet GetBaseData()
        {
            DataSet res = null;
            // When the service reports failure, null is returned and the reason stays in ErrMsg.
            if (serAcc.GetBaseData().GetBaseDataXml(TableName, out outStr, out ErrMsg))
            {
                res = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(outStr);
            }
            return res;
        }
        /// <summary>
        /// 把数据批量导入至数据网格视图EmGrid,该方法废弃---因为数据库中不支持
        /// </summary>
        /// <returns>数据网格视图</returns>
        public EMGrid GetEMGrid(int width,int height)
        {
            DataSet DSBaseData = null;
            DataSet DSControlData = null;
            if (serAcc.GetBaseData().GetBaseDataXml(TableName, out outStr, out ErrMsg))
            {
                DSBaseData = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(outStr);
            }
            if (serAcc.GetBaseData().GetBaseControlDataXml(TableName, out outStr, out ErrMsg))
            {
                DSControlData = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(outStr);
            }
            // Each base-data column takes its caption from the control-data row whose EMFieldName
            // equals the column name, reading the column named by _Language. For example, column
            // Code gets the value in the _Language column of the row where EMFieldName='Code'.
            foreach (DataColumn column in DSBaseData.Tables[0].Columns)
            {
                DataRow[] rowArray = DSControlData.Tables[0].Select("EMFieldName='" + column.ColumnName + "'");
                column.Caption = rowArray[0][_Language].ToString();
            }
            EMGrid EMBaseDataGridView1 = new EMGrid();
            EMBaseDataGridView1.ID = "BaseData";
            EMBaseDataGridView1.SourceData = DSBaseData;
            EMBaseDataGridView1.Width = width;
            EMBaseDataGridView1.ContentHeight = height;
            EMBaseDataGridView1.IsEditGrid = false;            
            EMBaseDataGridView1.ClientInstanceName = "BaseData";
            EMBaseDataGridView1.KeyFieldName = keyField;
            EMBaseDataGridView1.IsEditGrid = false;
            EMBaseDataGridView1.ZebraCrossing = true;            
            EMBaseDataGridView1.Create();            
            return EMBaseDataGridView1;
        }
        /// <summary>
        /// 创建基本数据内空
        /// </summary>
        /// <param name="Document">查询报表需要的XMl文档</param>
        /// <returns>结果值</returns>   
        public string CreateContent(XmlDocument Document)
        {
            // Any exception while building the table makes the result "1" instead of the generated
            // HTML.
            try
            {
                SetBaseDataControl b = new SetBaseDataControl();
                b.CreateBaseDataTable(Document);
                resultValue = b.ResultHtml;
            }
            catch
            {
                resultValue = "1";
            }
            return resultValue;
        }
        /// <summary>
        /// 删除基本数据记录
        /// </summary>
        /// <param name="Document">文档</param>
        /// <returns>结果</returns>
        public string DeleteBaseData(XmlDocument Document)
        {
            try
            {
                // A fresh BaseData is filled from the document's tableName, keyField and keyValue
                // nodes, so this instance's own key fields are left unchanged and only resultValue
                // is set.
                string str = new BaseData()
                {
                    TableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "tableName"),
                    KeyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyField"),
                    KeyValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyValue"),
                    OperatorObject = Document
                }.Delete();
                // The service's empty-string success becomes "1"; any non-empty message is
                // returned unchanged.
                if (str == "")
                {
                    resultValue = "1";
                }
                else
                {
                    resultValue = str;
                }
            }
            catch (Exception ex)
            {                
                resultValue = ex.Message;
            }
            return resultValue;
        }
        /// <summary>
        ///  保存基本数据
        /// </summary>
        /// <param name="Document">存储基本数据的XMl</param>
        /// <returns> 结果值</returns>
        public string SaveBaseData(XmlDocument Document)
        {
            try
            {
                // Unlike DeleteBaseData, this overwrites this instance's TableName, KeyField,
                // KeyValue and OperatorObject before saving.
                TableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "tableName");
                KeyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyField");
                KeyValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyValue");
                // The inner text of the operatorObject node is itself XML. It is loaded as a
                // separate document, and that document is the record Save sends.
                OperatorObject = MinoLix.Util.Xml.XmlOperator.Load(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "operatorObject"));
                // The state node chooses between insert ("add") and update inside Save.
                string res = Save(MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "state"));
                if (res == "")
                {
                    resultValue = "1";
                }
                else
                {
                    resultValue = res;
                }
            }
            catch (Exception ex)
            {
                // The check matches the exception type's simple name. Any exception named
                // XmlException is reported with the fixed special-characters message; every other
                // exception returns its own text.
                if (ex.GetType().Name.Equals("XmlException"))
                {
                    resultValue = "数据中有特殊字符";
                }
                else
                {
                    resultValue = ex.Message;
                }
            }
            return resultValue;
        }
        /// <summary>
        ///  反审核数据基本数据
        /// </summary>
        /// <param name="Document">存储基本数据的XMl</param>
        /// <returns> 结果值</returns>
        public string ReverseRuditing(XmlDocument Document)
        {
            try
            {
                // Uses a new instance, as DeleteBaseData does; OperatorObject is not set because
                // UnCheckedData takes only the table, key field and key value.
                string res = new BaseData()
                {
                    TableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "tableName"),
                    KeyField = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyField"),
                    KeyValue = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "keyValue")
                }.ReverseRuditing();
                if (res == "")
                {
                    resultValue = "1";
                }
                else
                {
                    resultValue = res;
                }
            }
            catch (Exception ex)
            {
                resultValue = ex.Message;
            }
            return resultValue;
        }
        /// <summary>
        /// 创建表格
        /// </summary>
        /// <returns></returns>
        public string CreateCaptionContent()
        {
            string res = "";
            DataSet captiondata = null;
            // When the control-data lookup fails, the method returns an empty string.
            if (serAcc.GetBaseData().GetBaseControlDataXml(TableName, out outStr, out ErrMsg))
            {
                EMAssistanceServer EMAssist = new EMAssistanceServer();
                string captionxml, ErrMsg1;
                // The four header cells come from the FormBaseDataInputUIControl caption rows 0 to
                // 3, column 1, in the current language.
                EMAssist.GetGridFieldCaption("FormBaseDataInputUIControl", _Language, out captionxml, out ErrMsg1);
                DataSet captionstring = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(captionxml);
                captiondata = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(outStr);
                StringBuilder str = new StringBuilder("<table id='BDCaptionContent' style='width:100% ; height:100% ; border-collapse:collapse; border-right-color:gray;border-bottom-color:gray;' cellpadding=\"0\" cellspacing=\"0\" border='1'>");
                str.Append("<tr style=\"background-color:#316AC5;color:#fff;height:25px;\" align=\"center\">" +
                             "<td>" + captionstring.Tables[0].Rows[0][1].ToString() + "</td>" +
                             "<td>" + captionstring.Tables[0].Rows[1][1].ToString());
                str.Append("</td><td>" + captionstring.Tables[0].Rows[2][1].ToString());
                str.Append("</td><td>" + captionstring.Tables[0].Rows[3][1].ToString() + "</td></tr>");
                // One table row is built per control-data record. Column 2 is shown as text, and
                // columns 9, 10 and 11 become borderless inputs named en, cn and cnf. Every value
                // is HTML-encoded before it goes into the markup.
                foreach (DataRow dr in captiondata.Tables[0].Rows)
                {
                    str.Append("<tr style=\"background-color:#fff;height:25px;\" align=\"center\">" +
                                  "<td>" + HttpUtility.HtmlEncode(dr[2].ToString()) + "</td>" +
                                  "<td><input name='en' type='text' style='border:0px;' value='" + HttpUtility.HtmlEncode(dr[9].ToString()) + "'/>");
                    str.Append("<td><input name='cn' type='text' style='border:0px;' value='" + HttpUtility.HtmlEncode(dr[10].ToString()) + "'/>");
                    str.Append("<td><input name='cnf' type='text' style='border:0px;' value='" + HttpUtility.HtmlEncode(dr[11].ToString()) + "'/>" +
                               "</tr>");
                }
                str.Append("</table>");
                res = str.ToString();
            }
            return res;
        }
        /// <summary>
        /// Sends the request's newDataSet element, as outer XML, to SaveFormBaseDataInputUIControl
        /// under the form name read from the TName node. Returns "1" on success or the service's
        /// error message.
        /// </summary>
        public string SaveBaseDataCaption(XmlDocument Document)
        {
            string strResult = "";
            string formname = MinoLix.Util.Xml.XmlOperator.GetInnerText(Document, "TName");
            string strData = MinoLix.Util.Xml.XmlOperator.GetOuterXml(Document, "newDataSet");
            if (!serAcc.GetBaseData().SaveFormBaseDataInputUIControl(formname, strData, out ErrMsg))
            {
                strResult = ErrMsg;
            }
            else
            {
                strResult = "1";
            }
            return strResult;
            
        }
    }
}
