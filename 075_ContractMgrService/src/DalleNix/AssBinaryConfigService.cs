/*
 * Exposes a service through RemObjects SDK, whose attributes tie it to the invoker and activator
 * classes. CreateAssBtn maps a function number to a form object, builds the form, and describes
 * the toolbars found on its first control. Each toolbar becomes one row in a ListToolStrip table
 * and each toolbar item one row in a ButtonList table. Both tables go into one DataSet returned as
 * XML, and an unmapped function number returns false with empty dataXml and errMsg.
 */
namespace DalleNix
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data;
    using System.Linq;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Xml;
    using MinoLix.Util.DS;
    /// <summary>
    /// 资产管理二进制定制服务
    /// </summary>
    [Service(Name = "AssBinaryConfigService", InvokerClass = typeof(AssBinaryConfigService_Invoker), ActivatorClass = typeof(AssBinaryConfigService_Activator))]
    public partial class AssBinaryConfigService : EMServerAppBase, IAssBinaryConfigService
    {
        public AssBinaryConfigService()
        { 
            
        }
        /// <summary>
        /// 获取指定类型的数据
        /// </summary>
        /// <param name="innerXml">内部参数Xml</param>
        /// <param name="dataXml">指定类型的数据Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作结果</returns>
        public bool GetAssBinaryData(string innerXml, out string dataXml, out string errMsg)
        {
            bool isSuccess = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            try
            {
               
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// 创建资产管理二进制定制相关按钮
        /// </summary>
        /// <param name="funcode">功能编号</param>
        /// <param name="dataXml">相关按钮数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作结果</returns>
        public bool CreateAssBtn(int funcode, out string dataXml, out string errMsg)
        {
            bool isSuccess = false;
            errMsg = string.Empty;
            dataXml = string.Empty;
            // Declared dynamic, so CreateForm and CtlInfoList are resolved at run time; a missing
            // member throws RuntimeBinderException, and with no try/catch here it reaches the
            // caller.
            dynamic formControlUI = null;
            switch (funcode)
            {
                // Only this number maps to a form; every other value leaves formControlUI null.
                case 24000309:
                    formControlUI = new AssDataImport(MyApp.FormEnum.AssDataImport);
                    break;
                default:
                    break;
            }
            if (formControlUI != null)
            {
                formControlUI.CreateForm();

                DataSet ds = new DataSet();
                // Columns added by name are string-typed, so the ints and bools stored below are
                // kept as their text: visible true becomes "True".
                DataTable ListToolStrip = new DataTable("ListToolStrip");
                ListToolStrip.Columns.Add("name");
                ListToolStrip.Columns.Add("caption");
                ListToolStrip.Columns.Add("imageIndex");
                ListToolStrip.Columns.Add("hint");
                ListToolStrip.Columns.Add("visible");
                ListToolStrip.Columns.Add("controlIndex");
                ListToolStrip.Columns.Add("orderIndex");

                DataTable ButtonList = new DataTable("ButtonList");
                ButtonList.Columns.Add("name");
                ButtonList.Columns.Add("caption");
                ButtonList.Columns.Add("imageIndex");
                ButtonList.Columns.Add("enabled");
                ButtonList.Columns.Add("hint");
                ButtonList.Columns.Add("type");
                ButtonList.Columns.Add("visible");
                ButtonList.Columns.Add("controlIndex");
                ButtonList.Columns.Add("orderIndex");
                ButtonList.Columns.Add("writeLog");

                #region 将ui控件内的toolbar上的按钮创建dataSet
                // Only direct child controls of the first CtlInfoList entry that are ToolStrips
                // with at least one item are described; strips nested deeper are not found.
                var toolStrips = from item in ((System.Windows.Forms.Control.ControlCollection)formControlUI.CtlInfoList[0].Control.Controls).OfType<System.Windows.Forms.ToolStrip>()
                                 where item .Items.Count > 0
                                 select item;
                System.Collections.Generic.List<System.Windows.Forms.ToolStrip> lstTs = toolStrips.ToList();
                foreach (System.Windows.Forms.ToolStrip ts in lstTs)
                {
                    DataRow dr = ListToolStrip.NewRow();
                    dr["name"] = ts.Name;
                    dr["caption"] = ts.Text;
                    // Toolbars get image index -1, while buttons get 0.
                    dr["imageIndex"] = -1;
                    dr["hint"] = ts.Text;
                    dr["visible"] = ts.Visible;
                    // Every row, toolbar or button, takes its control and order index from the
                    // first CtlInfoList entry.
                    dr["controlIndex"] = formControlUI.CtlInfoList[0].CtrlIndex;
                    dr["orderIndex"] = formControlUI.CtlInfoList[0].OrderIndex;
                    ListToolStrip.Rows.Add(dr);

                    for (int i = 0; i < ts.Items.Count; i++)
                    {
                        DataRow btnDr = ButtonList.NewRow();
                        var toolStripItem = ts.Items[i];
                        // Prefixes the trimmed strip name so items with the same name on different
                        // strips stay distinct: " tsMain " and "btnImport" give "tsMainbtnImport".
                        btnDr["name"] = ts.Name.Trim() + toolStripItem.Name.Trim();
                        // Caption and hint both come from ToolTipText, not the item's Text.
                        btnDr["caption"] = toolStripItem.ToolTipText;
                        btnDr["imageIndex"] = 0;
                        btnDr["enabled"] = toolStripItem.Enabled;
                        btnDr["hint"] = toolStripItem.ToolTipText;
                        btnDr["type"] = 0;
                        btnDr["visible"] = toolStripItem.Visible;
                        btnDr["controlIndex"] = formControlUI.CtlInfoList[0].CtrlIndex;
                        btnDr["orderIndex"] = formControlUI.CtlInfoList[0].OrderIndex;
                        btnDr["writeLog"] = false;
                        ButtonList.Rows.Add(btnDr);
                    }
                }
                #endregion

                ds.Tables.Add(ListToolStrip);
                ds.Tables.Add(ButtonList);

                // The XML holds ListToolStrip first, then ButtonList.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                isSuccess = true;
            }

            return isSuccess;
        }
    }
}
