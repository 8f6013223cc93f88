/*
 * Hosts an advanced-search area whose HTML is generated by MinoLix.DBQuery.EMDBQuery. The parent
 * sets the function code, user, language and column count through properties before the control
 * loads. Page_Load then calls Create_MoreSearch, which asks EMDBQuery.CreateControl for the markup
 * and the row count. The markup goes into div_Search, and the row count is exposed through
 * RowCount.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;
using Mirono.DEO;
using Mirono.DEO.Typed;
using MinoLix.Util;

public partial class EMSoft_UserWebControls_MoreSearch : System.Web.UI.UserControl
{
    int iFunCode;
    string strUserCode;
    string _GUID;
    string strPopedom;
    string strLanguage;
    string strIEVer; 
    int iRowCount;
    /// <summary>
    /// Number of columns passed to the generator, which defaults to 3 when the parent does not set
    /// CreateColumnCount.
    /// </summary>
    int _createColumnCount=3;
    
    #region 全局属性，页面参数由父窗口控件传入


    #region 列数
        /// <summary> 
        /// 列数
        /// </summary> 
     public int CreateColumnCount
    {
        get
        {
            return _createColumnCount;
        }
        set
        {
            _createColumnCount = value;
        }
    }
        #endregion


        #region 功能代码
        /// <summary> 
        /// 功能代码
        /// </summary> 
    public int FunCode
    {
        get
        {
            return iFunCode;
        }
        set
        {
            iFunCode = value;
        }
    }
    #endregion



        #region 用户代码
        /// <summary> 
        /// 用户代码
        /// </summary> 
    public string UserCode
    {
        get
        {
            return strUserCode;
        }
        set
        {
            strUserCode = value;
        }
    }
    #endregion




        #region 当前处理的GUID
        /// <summary> 
        /// 当前处理的GUID
        /// </summary> 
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
    #endregion


        #region 权限字符串
        /// <summary> 
        /// 权限字符串
        /// </summary> 
    public string Popedom
    {
        get
        {
            return strPopedom;
        }
        set
        {
            strPopedom = value;
        }
    }
    #endregion


        #region 当前语言
        /// <summary> 
        /// 当前语言
        /// </summary> 
    public string Language
    {
        get
        {
            return strLanguage;
        }
        set
        {
            strLanguage = value;
        }
    }
    #endregion

    #region IE获得版本
        /// <summary> 
        /// IE获得版本
        /// </summary> 
    public string IEVer
    {
        get
        {
            return strIEVer;
        }
        set
        {
            strIEVer = value;
        }
    }
    #endregion


        #region 行数
        /// <summary> 
        /// 行数
        /// </summary> 
    public int RowCount
    {
        get
        {
            return iRowCount;
        }
        set
        {
            iRowCount = value;
        }
    }
        #endregion

#endregion

        #region 初始化加载方法
        /// <summary> 
        /// 初始化加载方法
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only an empty string stops the build here; a null UserCode still goes on to
            // Create_MoreSearch.
            if (UserCode == "")
            {
                return;
            }
            Create_MoreSearch();
        }
        #endregion

        #region 生成高级查询窗口
        /// <summary> 
        /// 生成高级查询窗口
        /// </summary> 
    private void Create_MoreSearch()
    {
        // A new generator is created on every load, including postbacks, so the search area is
        // rebuilt on each request.
        MinoLix.DBQuery.EMDBQuery AdvancedElement = new MinoLix.DBQuery.EMDBQuery();
        string strhtml;
        string message;
        // The fourth argument is always 0. CreateControl writes the row count straight into
        // iRowCount, so RowCount reflects the latest call even when it fails.
        bool result= AdvancedElement.CreateControl(this.FunCode, this.Language, this.UserCode, 0, _createColumnCount, out strhtml, out  iRowCount, out  message);
        // On failure, div_Search keeps its existing content, and the returned message is not used.
        if (result)
        this.div_Search.InnerHtml = strhtml;    
    }
   
    #endregion
}
