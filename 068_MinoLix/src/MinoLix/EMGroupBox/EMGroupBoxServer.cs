/*
 * Exposes a module's group-box settings through AccessROServer: reading them by function code or
 * by key value, adding, modifying and deleting them. Each of these passes its arguments and out
 * values straight to the object returned by groupBoxSer() and returns that object's bool result,
 * with errors reported in the out message. GetTabSheetList instead asks DVLoaderSer() for a
 * module's tab-sheet caption in a given language.
 */
using RemObjects.SDK;
using MinoLix.DA;
using Mirono.DEO;
using MinoLix.DataBaseClient;
using System.Data;
using System.Data.Common;
using MinoLix.Handler;
using System.Data.OleDb;

using System.Web;
using MilaVan;
using EMDataCache;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Web;

using MinoLix.Util.Xml;
using MinoLix.Util;
using MinoLix.Util.DS;

namespace MinoLix.EMGroupBox
{
    public class EMGroupBoxServer : global::AccessROServer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EMGroupBoxServer()
        {
            
        }
        /// <summary>
        /// 根据模块功能号获取分组缩放数据
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="dataxml"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public bool GetData(int funcode, out string dataxml, out string errmsg)
        {
            // groupBoxSer() is called afresh for every operation; this class keeps no service
            // instance in a field.
            return this.groupBoxSer().GetData(funcode, out dataxml, out errmsg);
        }

        /// <summary>
        /// This is the same read as GetData, but keyed by KeyValue instead of the module function
        /// code.
        /// </summary>
        public bool GetDataByKeyValue(string KeyValue, out string dataxml, out string errmsg)
        {
            return this.groupBoxSer().GetDataByKeyValue(KeyValue, out dataxml, out errmsg);
        }

        /// <summary>
        /// 新增模块的GroupBox设置信息
        /// </summary>
        /// <param name="strdataXml"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public bool AddGroupBox(string strdataXml, out string errmsg)
        {
            return this.groupBoxSer().Add(strdataXml, out errmsg);
        }
        /// <summary>
        /// 修改模块的GroupBox设置信息
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <param name="strDataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool ModifyGroupBox(string KeyValue, string strDataXml, out string errMsg)
        {
            return this.groupBoxSer().Modify(KeyValue, strDataXml, out errMsg);
        }
        /// <summary>
        /// 删除模块的GroupBox设置信息
        /// </summary>
        /// <param name="strKeyFieldValue"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeleteData(string strKeyFieldValue, out string strErrMsg)
        {
            // Delete takes the key field value as a string, like the key passed to ModifyGroupBox.
            return this.groupBoxSer().Delete(strKeyFieldValue, out strErrMsg);
        }
        /// <summary>
        /// 获取选项卡sheet的caption列表加入语言包
        /// </summary>
        /// <param name="iFunCode"></param>
        /// <param name="strLanguage"></param>
        /// <returns></returns>
        public string GetTabSheetList(int iFunCode, string strLanguage)
        {
            string strTableSheetCaption;
            string strTableSheetTitle;
            // Only the caption is returned; the title from the same lookup is discarded.
            this.DVLoaderSer().GetTableSheetCaption(iFunCode, strLanguage, out strTableSheetCaption, out strTableSheetTitle);
            return strTableSheetCaption;
        }

    }
}
