/*
 * Answers a detail-grid request by loading the detail rows kept in application state under the
 * posted XMLFileName, and returns them as one JSON grid page. When a detail configuration matches
 * FunCode and agio data exists for MasterfunId, it first fills currency columns by multiplying by
 * the posted rate and saves the rows back. ProcessRequest sets up the cache container and writes
 * the string that getDetialGridData builds.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.IO;
using MinoLix.EMData;
using MinoLix.Util.DS;
using MinoLix.DetailDataVindication;
using MinoLix.BeldeVex;
using DevExpress.Web;
using MinoLix.BaseBusiness;
using Newtonsoft.Json;

public class DetailDvindicationHandler : MinoLix.Handler.HandlerBaseClass
{
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;
        StreamReader read = new StreamReader(request.InputStream);
        string text = read.ReadToEnd();
        EMDataCache.EMClientDataCache Instance = new EMDataCache.EMClientDataCache();
        Instance.DataCacheContainer = application;
        context.Response.Write(this.getDetialGridData(context));
    }
    private string getDetialGridData(HttpContext context)
    {
        string result = "";
        string sXMLFileName = context.Request["XMLFileName"];
        // int.Parse throws if FunCode or MasterfunId is missing or not an integer, so the request
        // fails instead of producing JSON.
        int iDetailTableGNID = int.Parse(context.Request["FunCode"]);
        int iAgiotageDataGNID = int.Parse(context.Request["MasterfunId"]);
        string PostCode = context.Request["PostCode"];
        string UserCode = context.Request["UserCode"];
        string Language = context.Request["Language"];
        string HunLV = context.Request["HunLV"];
        // These are set through the DataStoreTypeManager type, so they apply beyond this request;
        // the operator below copies them and finds the temp data set by ApplicationKey.
        DataStoreTypeManager.DetailGridEditStoreType = new Nullable<MinoLix.BeldeVex.DataStoreType>(MinoLix.BeldeVex.DataStoreType.ApplicationDataSetStore);
        DataStoreTypeManager.DetailGridEditContainer = context.Application;
        //取出临时表中的数据
        EMDetailGridOperator DetailEMGridOp = new EMDetailGridOperator();
        DetailEMGridOp.DataStoreType = DataStoreTypeManager.DetailGridEditStoreType;
        DetailEMGridOp.OpStroreContainer = DataStoreTypeManager.DetailGridEditContainer;
        DetailEMGridOp.ApplicationKey = sXMLFileName;
        string sApplicationDataSetName;
        DataSet dataTemp = DetailEMGridOp.TempDataStoreOp.Load(out sApplicationDataSetName);
        DV_DetailEMGridOperator dv_DetailEMGridOp = new DV_DetailEMGridOperator();

        EMDataCache.EMClientDataCache Instance = new EMDataCache.EMClientDataCache();
        Instance.DataCacheContainer = context.Application; ;
        if (Instance.EMSysModuleDetailConfig != null)
        {
            // Picks the detail configuration whose DetailTableGNID equals FunCode.
            EMSysModuleDetailConfig cfg = Instance.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", iDetailTableGNID);

            EMAgiotageClientJsBll bllAgiotage = new EMAgiotageClientJsBll();
            
            DataSet dsAgiotage = bllAgiotage.GetAgiotageData(iAgiotageDataGNID);
            if (cfg != null && !DataSetUtil.IsEmptyRows(dsAgiotage))
            {
                // Each matching agio row names a source column (originalcurrency) and a target
                // column (standardcurrency) in the temp table for the configured detail table.
                DataRow[] rowArry = dsAgiotage.Tables[0].Select("includecytablename='" + cfg.DetailTableName + "'");
                //获取两个字端
                foreach (DataRow row in rowArry)
                {
                    //汇率转换
                    foreach (DataRow rowTemp in dataTemp.Tables[0].Rows)
                    {
                        // The target becomes source × HunLV, or 0 when the source cell is empty;
                        // for example source "100" with HunLV "6.5" gives 650. HunLV is parsed
                        // only for non-empty cells, and non-numeric text makes double.Parse throw.
                        rowTemp[row["standardcurrency"].ToString()] = (string.IsNullOrEmpty(rowTemp[row["originalcurrency"].ToString()].ToString()) ? 0 : double.Parse(rowTemp[row["originalcurrency"].ToString()].ToString()) * double.Parse(HunLV));
                    }
                }
                string sApp;
                // Saving writes the converted rows back to the temp store, so later loads under
                // the same key see the converted values.
                DetailEMGridOp.TempDataStoreOp.Save(dataTemp, out sApp);
            }
            if (cfg != null)
            {
                string sMasterTableKeyFieldName = cfg.MasterTableKeyFieldName;
            }
        }

        StringBuilder strJson = new StringBuilder();
        // total and records both hold the row count and page is fixed at 1, so the whole table is
        // sent as a single page.
        strJson.Append("{\"total\":" + dataTemp.Tables[0].Rows.Count);
        strJson.Append(",\"page\":" + 1);
        strJson.Append(",\"records\":" + dataTemp.Tables[0].Rows.Count);
        strJson.Append(",\"rows\":");

        // Dates are written as yyyy-MM-dd, so any time part is not in the output.
        Newtonsoft.Json.Converters.IsoDateTimeConverter dtConverter = new Newtonsoft.Json.Converters.IsoDateTimeConverter();
        dtConverter.DateTimeFormat = "yyyy-MM-dd";

        // Newtonsoft.Json writes a DataTable as an array of objects keyed by column name, which
        // becomes the rows value.
        strJson.Append(Newtonsoft.Json.JsonConvert.SerializeObject(dataTemp.Tables[0], Newtonsoft.Json.Formatting.Indented, dtConverter));
        strJson.Append("}");
        result = strJson.ToString();

        return result;
    }
}
