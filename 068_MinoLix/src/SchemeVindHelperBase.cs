/*
 * Base class for scheme maintenance. It parses client XML for a new or edited scheme,
 * Base64-decodes the name and description, and passes the values to the virtual ExecAdd and
 * ExecUpdate, which do nothing here. AdvSearchSchemeVindHelper overrides both to call the remote
 * service. The class also builds EMGrid scheme lists. GetSchemeList picks a service by SchemeType
 * and relabels the flag columns, and the two grid builders differ in size, visible columns, and
 * whether rows not marked as common are filtered out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data;
using System.Xml;
using MinoLix.Util.Str;
using MilaVan;


public class SchemeVindHelperBase
{
    /// <summary>
    /// 构造函数。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SchemeVindHelperBase() { }
    /// <summary>
    /// 适用与查询方案，排序方案
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddRow(int funcCode, String userId, String RowXml, string viewName)
    {
        String strIndex = "";
        String schemeName = "";
        String schemedes = "";
        bool openMark = false;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(RowXml);

        // Every call creates a new GUID, so adding twice creates two separate schemes.
        strIndex = Guid.NewGuid().ToString();
        // Each element is optional. When an element is missing, the empty string or false default
        // is kept.
        if (xmlDoc.GetElementsByTagName("SchemeName").Count > 0)
        {
            schemeName = Encryptor.Base64deCode(xmlDoc.GetElementsByTagName("SchemeName").Item(0).InnerText);
        }
        if (xmlDoc.GetElementsByTagName("OpenMark").Count > 0)
        {
            // The text is parsed as an integer and any nonzero value means true, so "1" gives true
            // and "0" gives false. Text that is not a number throws.
            openMark = Convert.ToBoolean(Convert.ToInt32(xmlDoc.GetElementsByTagName("OpenMark").Item(0).InnerText));
        }
        if (xmlDoc.GetElementsByTagName("Description").Count > 0)
        {
            // 11-2 的通讯过去有个Bug <Description>AA==</Description>，解码的时候会出错.
            //增加此判断之后处理成一个空字符串.
            if (!MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "Description").Equals("AA==")) 
            {
                schemedes = Encryptor.Base64deCode(xmlDoc.GetElementsByTagName("Description").Item(0).InnerText);
            }
            else
            {
                schemedes = "";
            }
        }
        //v11.5 add : 09-05 增加不同gridview时， 勾选常用标记
        String sChkcommonUse = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "chkcommonUse");
        // In this class ExecAdd does nothing, so AddRow has an effect only through an override.
        ExecAdd(strIndex, schemeName, schemedes, openMark, funcCode, userId, viewName, sChkcommonUse);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update(String sourceXml)
    {
        String schemeCode = "";
        String schemeName = "";
        String description = "";
        
        bool publicMark = false;
              
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(sourceXml);

        // Without a SchemeId the method returns silently and ExecUpdate is never called.
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDoc, "SchemeId").Count > 0)
        {
            schemeCode = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "SchemeId");
        }
        else
        {
            return;
        }
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDoc, "SchemeName").Count > 0)
        {
            schemeName = Encryptor.Base64deCode(MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "SchemeName"));
        }
        
        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDoc, "OpenMark").Count > 0)
        {
            // Uses the same integer-to-bool rule as in AddRow.
            publicMark = Convert.ToBoolean(Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "OpenMark")));
        }

        if (MinoLix.Util.Xml.XmlOperator.GetNodeList(xmlDoc, "Description").Count > 0)
        {
            // 11-2 的通讯过去有个Bug <Description>AA==</Description>，解码的时候会出错.
            //增加此判断之后处理成一个空字符串.
            if (!MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "Description").Equals("AA=="))
            {
                description = Encryptor.Base64deCode(MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "Description"));
            }
            else
            {
                description = "";
            }
        }

        //v11.5 add : 09-05 增加不同gridview时， 勾选常用标记
        String chkcommonUse = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "chkcommonUse");
        // ExecUpdate is virtual and does nothing in this class.
        ExecUpdate(schemeCode, schemeName, description, publicMark, chkcommonUse);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void ExecAdd(String schemeCode, String schemeName, String description, bool publicMark, int funcCode, String userId, String viewNamestring, String chkcommonUse) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void ExecUpdate(String schemeCode, String schemeName, String description, bool publicMark, String chkcommonUse) { }


    #region 1 公共方案列表GRID的展现
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMGrid GetEMGrid(String UserId, String ViewName,String SchemeType,  String KeyFieldName)
    {
        EMGrid EmGrid = new EMGrid();
        EmGrid.SourceData = GetSchemeList(UserId, ViewName, SchemeType);
        EmGrid.KeyFieldName = KeyFieldName;
        EmGrid.IsEditGrid = false;
        EmGrid.ID = "SchemeGrid";

        // This replaces the KeyFieldName assigned above, so the grid key is always 编号.
        EmGrid.KeyFieldName = "编号";

        EmGrid.ClientInstanceName = "SchemeGrid";
        EmGrid.Width = 288;
        EmGrid.ContentHeight = 155;
        EmGrid.ControlHeadStyleSet["说明"].Visible = false;
        EmGrid.ControlHeadStyleSet["编号"].Visible = false;
        EmGrid.ControlHeadStyleSet["责任人编号"].Visible = false;
        // Only the xml查询条件 column is checked for first. The other columns hidden or resized here
        // are indexed directly.
        if (EmGrid.SourceData.Tables[0].Columns.Contains("xml查询条件"))
        {
            EmGrid.ControlHeadStyleSet["xml查询条件"].Visible = false;
        }
        EmGrid.ControlHeadStyleSet["公开标志"].Width = 40;
        EmGrid.ControlHeadStyleSet["常用标志"].Width = 40;
        EmGrid.ZebraCrossing = true;


        // Create is called after all settings are made, so that they take effect when the grid is
        // built.
        EmGrid.Create();

        return EmGrid;
    }

    #endregion

    #region 方案grid 仅从自己创建的方案中取
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EMGrid GetSchemeEMGrid(String UserId, String ViewName, String SchemeType, String KeyFieldName)
    {
        EMGrid EmGrid = new EMGrid();

        DataSet dsSource = GetSchemeList(UserId, ViewName, SchemeType);
        // Select returns an array, so rows can be removed from the table during the loop. Only
        // rows with a nonzero 常用标志 remain.
        foreach (DataRow dr in dsSource.Tables[0].Select("常用标志=0 or 常用标志 is null"))
        {
            dsSource.Tables[0].Rows.Remove(dr);

        }
        // Commits the table's pending changes, so the remaining rows carry no pending row state.
        dsSource.AcceptChanges();
        EmGrid.SourceData = dsSource;
        EmGrid.KeyFieldName = KeyFieldName;

        EmGrid.IsEditGrid = false;
        EmGrid.ID = "SchemeGrid";

        EmGrid.KeyFieldName = "编号";

        EmGrid.ClientInstanceName = "SchemeGrid";
        EmGrid.Width = 350;
        EmGrid.ContentHeight = 160;
        EmGrid.ControlHeadStyleSet["说明"].Width = 248;
        EmGrid.ControlHeadStyleSet["方案名称"].Width = 180;
        EmGrid.ControlHeadStyleSet["公开标志"].Visible = false;
        if (dsSource.Tables[0].Columns.Contains("xml查询条件"))
        {
            EmGrid.ControlHeadStyleSet["xml查询条件"].Visible = false;
        }
        EmGrid.ControlHeadStyleSet["编号"].Visible = false;
        EmGrid.ControlHeadStyleSet["责任人编号"].Visible = false;
        EmGrid.ZebraCrossing = true;
        // Unlike GetEMGrid, this grid adds double-click handling, a wider layout, and a hidden
        // 公开标志 column.
        EmGrid.IsAppendDbClick = true;
        EmGrid.Create();
        return EmGrid;
    }
    #endregion

   

    

    [MethodImpl(MethodImplOptions.NoInlining)]
    private DataSet GetSchemeList(String UserId, String ViewName, String SchemeType)
    {
        DataSet ds = null;
        String xml = "";
        String strErrorMsg = "";

        #region AdvanceSearch 是AdvSearch 的别名，今后高级查询方面关系的表型，逐渐用AdvSearch替代该表名，建议使用AdvSearch.
        #endregion
        bool IsOK = false;
        // Only the exact value "AdvSearchScheme" uses AdvanceSearch_Ser. Any other value,
        // including null, goes to the group summary service.
        if (SchemeType == "AdvSearchScheme")
        {
            AdvanceSearch_Ser svc = new AdvanceSearch_Ser();
            IsOK = svc.GetExistMethod(UserId, ViewName, out xml, out strErrorMsg);
        }
        else
        {
            AccessROServer rw = new AccessROServer();
            IsOK = rw.GetGroupSummaryService().GetGroupMethodForUserId(UserId, ViewName, out xml, out strErrorMsg);
        }
        if (!IsOK)
            throw new Exception(strErrorMsg);

        ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xml);
        // Captions are changed only when the DataSet has content. An empty or null result is
        // returned as it is.
        if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(ds))
        {
            if (ds.Tables[0].Columns.Contains("公开标志"))
            {
                // Only the display caption changes. Code still refers to the column by its
                // original name.
                ds.Tables[0].Columns["公开标志"].Caption = "公开";
            }
            if (ds.Tables[0].Columns.Contains("常用标志"))
            {
                ds.Tables[0].Columns["常用标志"].Caption = "常用";
            }
        }
        return ds;
    }
}
