/*
 * Works out which grid columns are shown or hidden, and their widths, from per-user or
 * per-function configuration held by a remote service. Each remote call goes through the CVCSM
 * field, returns JSON that is turned into a DataSet, and throws an Exception carrying the server's
 * message when the call fails. The main-grid and detail-grid lookups first try a user-specific row
 * and fall back to the function-code default. They then split the comma-separated OUTFIELDLIST or
 * FieldWidth column into a list. GetInvisibleFields takes a visible list and computes the
 * remaining schema columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


public class RemGridColumnVisibilityConfigServiceOp
{
    /// <summary>
    /// Created once in the constructor, and every method on this class uses it for its remote work.
    /// </summary>
    private ColumnVisibilityConfigServiceMethods CVCSM;
    public RemGridColumnVisibilityConfigServiceOp()
    {
        CVCSM = new ColumnVisibilityConfigServiceMethods();
    }

    public List<String> GetMainVisibleFields(int FunCode, string UserId)
    {
        List<String> visiblefields = new List<String>();
        // Uses the first row of the user's configuration when one exists; otherwise the
        // function-code default is used below.
        DataRow rs = GetEMLoadSearchFieldConfigByUser(FunCode, UserId).Tables[0].Rows.Count > 0 ? GetEMLoadSearchFieldConfigByUser(FunCode, UserId).Tables[0].Rows[0] : null;
        if (rs != null)
        {
            String outfield = rs["OUTFIELDLIST"].ToString();
            // Split keeps empty parts, so "A,B" gives ["A","B"], while an empty OUTFIELDLIST gives
            // a list containing one empty string.
            String[] columns = outfield.Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                visiblefields.Add(columns[i]);
            }
        }
        else
        {
            DataRow result = GetEMLoadSearchFieldConfigByFuncCode(FunCode);
            if (result != null)
            {
                String outfiled = result["OUTFIELDLIST"].ToString();
                String[] columns = outfiled.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    visiblefields.Add(columns[i]);
                }
            }
        }
        return visiblefields;
    }
    /// <summary>
    /// Starts with every column name from TableName's schema and removes the visible ones to build
    /// the hidden list. It also removes from the caller's visiblefields any name that is not in the
    /// schema. Example: schema A,B,C with visible B,X returns [A,C] and leaves visiblefields as
    /// [B]. An empty visiblefields returns all columns.
    /// </summary>
    public List<String> GetInvisibleFields(int FunCode, string UserID, string TableName, bool IsDetail, int iPage, List<String> visiblefields)
    {
        List<String> invisiblefields = new List<String>();
        List<String> dellsitfields = new List<string>();
        DataSet ds = GetTableSchema(TableName);
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            invisiblefields.Add(ds.Tables[0].Columns[i].ToString());
            // dellsitfields keeps the full schema list because invisiblefields shrinks in the next
            // loop.
            dellsitfields.Add(ds.Tables[0].Columns[i].ToString());

        }
        //将所有显示的字段移除不显示列表

        List<String> deListVisiblefilds = new List<string>();
        if (visiblefields.Count > 0)
        {
            for (int j = 0; j < visiblefields.Count; j++)
            {
                deListVisiblefilds.Add(visiblefields[j]);
                if (invisiblefields.Contains(visiblefields[j]))
                {
                    invisiblefields.Remove(visiblefields[j]);
                }
            }

            // The loop runs over the copy deListVisiblefilds so that removing entries from
            // visiblefields does not shift the indexes being read.
            for (int j = 0; j < deListVisiblefilds.Count; j++)
            {
                if (!dellsitfields.Contains(deListVisiblefilds[j]))
                {
                    visiblefields.Remove(deListVisiblefilds[j]);
                }
            }
        }
        return invisiblefields;
    }
    public List<String> GetDetailVisibleFields(int FunCode, string UserId, int iPage)
    {
        List<String> visiblefields = new List<String>();
        DataRow rs = GetEMDetailOutFieldListByUserAndPage(FunCode, UserId, iPage);
        // If a per-page user row exists but its OUTFIELDLIST is blank, the result is an empty
        // list, because the function-code fallback runs only when no row is found.
        if (rs != null)
        {
            String outfield = rs["OUTFIELDLIST"].ToString();
            if (!string.IsNullOrEmpty(outfield))
            {
                String[] columns = outfield.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    visiblefields.Add(columns[i]);
                }
            }
        }
        else
        {


            DataRow result = GetEMLoadSearchFieldConfigByFuncCode(FunCode);
            if (result != null)
            {
                String outfiled = result["OUTFIELDLIST"].ToString();
                String[] columns = outfiled.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    visiblefields.Add(columns[i]);
                }
            }


        }
        return visiblefields;
    }

    /// <summary>
    /// Reads widths only from the user's main-grid configuration, with no function-code fallback; a
    /// missing row or blank FieldWidth yields an empty list.
    /// </summary>
    public List<String> GetMainVisibleFieldsWidth(int FunCode, string UserId)
    {
        List<String> fieldWidth = new List<String>();
        DataTable configTable = GetEMLoadSearchFieldConfigByUser(FunCode, UserId).Tables[0];
        DataRow dr = configTable.Rows.Count > 0 ? configTable.Rows[0] : null;
        if (dr != null)
        {
            String FieldWidth = dr["FieldWidth"].ToString();
            if (!string.IsNullOrEmpty(FieldWidth))
            {
                String[] Widths = FieldWidth.Split(',');
                for (int i = 0; i < Widths.Length; i++)
                {
                    fieldWidth.Add(Widths[i]);
                }
            }
        }
        return fieldWidth;
    }
    /// <summary>
    /// Same as the main-grid version but keyed by detail function code, user and page.
    /// </summary>
    public List<String> GetDetailVisibleFieldsWidth(int detailfuncode, string UserId, int ipage)
    {
        List<String> fieldWidth = new List<String>();
        DataRow dr = GetEMDetailOutFieldListByUserAndPage(detailfuncode, UserId, ipage);
        if (dr != null)
        {
            String FieldWidth = dr["FieldWidth"].ToString();
            if (!string.IsNullOrEmpty(FieldWidth))
            {
                String[] Widths = FieldWidth.Split(',');
                for (int i = 0; i < Widths.Length; i++)
                {
                    fieldWidth.Add(Widths[i]);
                }
            }
        }
        return fieldWidth;
    }

    public DataRow GetEMDetailOutFieldListByUserAndPage(int detailfuncode, string UserId, int ipage)
    {


        DataRow rs = null;
        string jsonDetailResult, outMsg;
        DataSet dsdetail = null;
        bool success =
        CVCSM.GetEMDetailOutFieldListByUserAndPage(detailfuncode, UserId, ipage, out jsonDetailResult, out outMsg);
        if (success)
        {
            dsdetail = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(jsonDetailResult);
            // A successful call that returns no rows gives null, which callers treat as "no
            // user-specific configuration".
            rs = dsdetail.Tables[0].Rows.Count > 0 ? dsdetail.Tables[0].Rows[0] : null;
        }
        else
        {
            throw new Exception(outMsg);
        }
        return rs;
    }

    /// <summary>
    /// Callers read the column names of the first table, not its rows, to get the full field list.
    /// </summary>
    public DataSet GetTableSchema(string detailtablename)
    {
        DataSet schemaDs = null;
        string jsonDetailResult, outMsg;
        bool success =
            CVCSM.GetTableSchema(detailtablename, out jsonDetailResult, out outMsg);
        if (success)
        {
            schemaDs = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(jsonDetailResult);
        }
        else
        {
            throw new Exception(outMsg);
        }
        return schemaDs;
    }

    public void UpdateMainVisibleField(int FunCode, string UserId, string visiblefields)
    {
        string strOutMsg;
        bool success =
            CVCSM.UpdateMainVisibleField(FunCode, UserId, visiblefields, out strOutMsg);
        if (!success)
        {
            throw new Exception(strOutMsg);
        }
    }
    public void SaveMainVisibleField(int funcode, string visiblefield, string userid)
    {
        string strOutMsg;
        bool success =
            CVCSM.SaveMainVisibleField(funcode, visiblefield, userid, out strOutMsg);
        if (!success)
        {
            throw new Exception(strOutMsg);
        }
    }
    /// <summary>
    /// Returns the raw JSON from the service without converting it to a DataSet.
    /// </summary>
    public string GetCurrentMainVisibleField(int FunCode, string UserId)
    {
        string jsonDetailResult, outMsg;
        bool success =
            CVCSM.GetCurrentMainVisibleField(FunCode, UserId, out jsonDetailResult, out outMsg);
        if (!success)
        {
            throw new Exception(outMsg);
        }
        return jsonDetailResult;
    }

    public DataRow GetEMLoadSearchFieldConfigByFuncCode(int FunCode)
    {
        DataRow resultData = null;
        DataSet resultDs = null;
        string jsonDetailResult, outMsg;
        bool success =
            CVCSM.GetEMLoadSearchFieldConfigByFuncCode(FunCode, out jsonDetailResult, out outMsg);
        if (!success)
        {
            throw new Exception(outMsg);
        }
        resultDs =
         MinoLix.OperateDataSet.OperateDataSet.ToDataSet(jsonDetailResult);
        resultData = resultDs.Tables[0].Rows.Count > 0 ? resultDs.Tables[0].Rows[0] : null;
        return resultData;
    }

    /// <summary>
    /// Returns the whole DataSet instead of a single row; callers read Tables[0] and check its row
    /// count themselves.
    /// </summary>
    public DataSet GetEMLoadSearchFieldConfigByUser(int FunCode, string UserId)
    {
        DataSet resultDs = null;
        string jsonDetailResult, outMsg;
        bool success =
            CVCSM.GetEMLoadSearchFieldConfigByUser(FunCode, UserId, out jsonDetailResult, out outMsg);
        if (!success)
        {
            throw new Exception(outMsg);
        }
        resultDs =
         MinoLix.OperateDataSet.OperateDataSet.ToDataSet(jsonDetailResult);
        return resultDs;
    }

    public void UpdateDetailVisibleField(int FunCode, string UserId, string visiblefields, int ipage)
    {
        string strOutMsg;
        bool success =
            CVCSM.UpdateDetailVisibleField(FunCode, UserId, visiblefields, ipage, out strOutMsg);
        if (!success)
        {
            throw new Exception(strOutMsg);
        }
    }
    /// <summary>
    /// Calls GetEMDetailOutFieldList rather than the ByUserAndPage variant, and returns its raw
    /// JSON.
    /// </summary>
    public string GetCurrentDetailVisibleField(int FunCode, string UserId, int iPage)
    {
        string jsonDetailResult, outMsg;
        bool success =
            CVCSM.GetEMDetailOutFieldList(FunCode, UserId, iPage, out jsonDetailResult, out outMsg);
        if (!success)
        {
            throw new Exception(outMsg);
        }
        return jsonDetailResult;
    }
    public void SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage)
    {
        string strOutMsg;
        bool success =
            CVCSM.SaveDetailVisibleField(funcode, visiblefield, userid, ipage, out strOutMsg);
        if (!success)
        {
            throw new Exception(strOutMsg);
        }
    }
}
