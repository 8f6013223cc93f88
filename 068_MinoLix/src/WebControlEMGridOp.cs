/*
 * Builds the EMGrid web control and fetches its data. GetEMGridData asks a remote grid service,
 * reached through AccessROServer, for one page of a saved search. It converts the returned XML
 * into a DataSet. CreateEMGrid then sets up an EMGrid with that data source, its size, key field,
 * page count, hidden columns and column widths, and finally calls Create.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using MilaVan;
using MinoLix.Util.Xml;

/// <summary>
/// 基于ASPxGridView的数据控件EMGrid的控制类
/// </summary>
public class WebControlEMGridOp
{
        public WebControlEMGridOp()
        {
        }
        #region 2008-7-30 查询增加参数
        /// <summary>
        /// 获取EMGrid的DateSource数据
        /// </summary>
        /// <param name="SearchGUID">网格对应的查询方案GUID</param>
        /// <param name="CurrentPage">当前翻页页数</param>
        /// <param name="Pagecount">总页数</param>
        /// <param name="strKeyFieldName">关键字段</param>
        /// <returns>EMGrid的DataSource</returns>       
        public DataSet GetEMGridData(string SearchGUID, int CurrentPage,
            out int Pagecount, out string strKeyFieldName)
        {
            DataSet ds = null;

            AccessROServer aRO = new AccessROServer();
            string resultStr;
            string err;
            // When the remote call returns false, null is returned, and Pagecount and
            // strKeyFieldName keep whatever the call set.
            if (aRO.GetGridData().GetGridData(SearchGUID, CurrentPage,
                out Pagecount, out strKeyFieldName, out resultStr, out err))
            {
                // The result string is XML, which DSXmlConvertor turns into a DataSet.
                ds = DSXmlConvertor.GetDSFromXml(resultStr);
            }

            return ds;
        }
        #endregion


        /// <summary>
        /// 基于ASPxGridView控件的EMGrid对象 创建方法
        /// </summary>
        /// <param name="_ClientInstanceName">webserver客户端名称</param>
        /// <param name="_DataSet">数据源</param>
        /// <param name="_ColumnResizeable">列是否可调整</param>
        /// <param name="_gridWidth">网格宽度</param>
        /// <param name="tempgridh">网格高度</param>     
        /// <param name="_keyFieldName">关键字段名称</param>
        /// <param name="PageCount">分页参数</param>
        /// <param name="FieldVisable">不需要显示的网格列属性</param>
        /// <param name="EMGridConfigName">配置文件名称</param>
        /// <param name="_userId">用户id</param>
        /// <param name="gridcolumnwidth">列宽设置字符串</param>
        /// <returns></returns>
        public EMGrid CreateEMGrid(string _ClientInstanceName, DataSet _DataSet, bool _ColumnResizeable, int _gridWidth, int tempgridh,       
            string _keyFieldName, int PageCount, string FieldVisable,string EMGridConfigName, string _userId, string gridcolumnwidth)
        {
          
            EMGrid emGrid = new EMGrid();      
            //设置网格列是否可以调整，前后台处理差异，后台需要设置为true用前台配置；前台需要把visible也设为false.
            emGrid.ColumnResizeable = _ColumnResizeable;
            // The same name serves as both the server ID and the client-side instance name.
            emGrid.ID = _ClientInstanceName;            
            emGrid.ClientInstanceName = _ClientInstanceName;
            emGrid.SourceData = _DataSet;        
            emGrid.Width = _gridWidth;
            emGrid.ContentHeight = tempgridh;
            //设置是否为编辑网格，查询设置为false
            emGrid.IsEditGrid = false;         
            emGrid.IsAppendDbClick = true;

            emGrid.KeyFieldName = _keyFieldName;
            emGrid.PageCount = PageCount;
            emGrid.ZebraCrossing = true;

            //设置不需要显示的网格列
            if (!string.IsNullOrEmpty(FieldVisable))
            {
            // Names are split on commas without trimming. So "Code,Name" hides Code and Name,
            // while "Code, Name" looks up " Name" with a leading space.
            string[] strHideFields=FieldVisable.Split(new Char[]{','});
            foreach (string  str in strHideFields)
            {
                emGrid.ControlHeadStyleSet[str].Visible = false;
            }
            }

            if (!string.IsNullOrEmpty(gridcolumnwidth))
            {
                // Only the &gt; and &lt; entities are turned back into > and <, so "a&gt;b"
                // becomes "a>b". Other entities are left as they are.
                emGrid.WidthInfo = gridcolumnwidth.Replace("&gt;", ">").Replace("&lt;", "<");
            }

            // Create is called last, after every setting above has been assigned.
            emGrid.Create();

            return emGrid;
        }
}
