/*
 * Builds chart data for a date-segment statistics scheme and lists the schemes that belong to a
 * function id. GetChartData reads the scheme's config row and its statistic detail rows, and
 * fetches grid rows using the saved search condition for the caller's guid. When a condition
 * exists, it first rewrites the condition and stores it under a new GUID. It then groups the rows
 * by month, quarter or year, applies each statistic item, and returns chart points together with
 * the result as XML. The rewritten condition must be saved before getGridData runs, because that
 * call reads it back by fiterGuid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.DataBaseClient;
using MinoLix.EMDBDControl;
using MinoLix.EMGeneral;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using System.Xml;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class DateSegmentChartService : IDateSegmentChartService
{

    public EMChartEntityAndDataSet GetChartData(int schemaID, string guid, string viewType, bool isContrast, string beginDate, string endDate)
    {
        var dataBll = new DateSegmentChartDAO();
        //根据ID获取配置
        DataSet dsConfig = dataBll.GetDateSegmentChartConfig(schemaID);
        // When no config row exists, the method returns null instead of throwing, so callers must
        // check for null.
        if (dsConfig.IsEmptyRows())
        {
            return null;
        }

        DataRow drConfi = dsConfig.Tables[0].Rows[0];
        //根据ID获取明细
        DataSet detailDataSet = dataBll.GetDateSegmentChartDetail(schemaID);

        EMDBOperateDController dbController = new EMDBOperateDController();
        //获取列表数据
        CalnoTro commonService = new CalnoTro();
        System.Xml.XmlDocument condition = new System.Xml.XmlDocument();
        string searchCondition, sortCondition;
        commonService.GetSearchCondition(guid, out searchCondition, out sortCondition);

        // By default the grid is read with the caller's guid; this is replaced only when a saved
        // search condition exists.
        var fiterGuid = guid;
        if (!String.IsNullOrEmpty(searchCondition))
        {
            //过滤掉解决流程下的数据
            string template1 = "<XFieldName>1</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>2</XConditionValue>";
            string template2 = "<XFieldName>1</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>1</XConditionValue>";
            // Only the exact field-1 fragment with condition value 2 is rewritten to value 1; any
            // other condition text is passed through unchanged.
            if (searchCondition.Contains(template1))
            {
                searchCondition = searchCondition.Replace(template1, template2);
            }
            condition = XmlOperator.Load(searchCondition);
            XmlOperator.ModifyNodeText(condition, "SearchFieldItem", "*");
            var dbInsert = new DBInsert();
            // The edited XML is stored under a new GUID, so the condition saved under the caller's
            // guid is not changed by this call.
            fiterGuid = Guid.NewGuid().ToString();//这个GUID只能在本函数内使用
            dbInsert.SaveSearchConditionXml(fiterGuid, condition.InnerXml);
        }

        string xmlData, sql, message;
        int totalCount;
        // If this call fails, no chart is built and the returned message is thrown as an exception
        // at the end of the method.
        bool executeFlag = dbController.getGridData(fiterGuid, -100, out totalCount, out sql, out xmlData, out message);

        if (executeFlag)
        {
            DataSet gridData = DSXmlConvertor.GetDSFromXml(xmlData);
            // DateTime.Parse throws on beginDate or endDate strings it cannot read, and viewType
            // is mapped to a grouping type by GetDsTimeType.
            var ds = new DataSetDateStatistic(gridData, GetDsTimeType(viewType), drConfi.EMGet<string>("SearchField"),
                DateTime.Parse(beginDate), DateTime.Parse(endDate), true);
            foreach (DataRow row in detailDataSet.Tables[0].Rows)
            {
                var item = new StatisticItem();
                item.ColumnName = row.EMGet<string>("StatFieldName");
                // Enum.Parse throws if the StatOperation text is not a StatisticOperation member
                // name.
                item.Operator = (StatisticOperation)Enum.Parse(typeof(StatisticOperation), row.EMGet<string>("StatOperation"));
                item.OutputColName = row.EMGet<string>("StatOutputFieldName");
                ds.StatisticItems.Add(item);
            }
            ds.Execute();

            return new EMChartEntityAndDataSet()
            {
                ChartEntity = GenerateEntity(ds.OutputDataSet, drConfi, isContrast, viewType),
                DataSetXml = ds.OutputDataSet.ToXmlString()
            };
        }
        throw new Exception(message);
    }

    public Dictionary<int, string> GetSegChartSchemas(int gnid)
    {
        Dictionary<int, string> schemas = new Dictionary<int, string>();
        var bll = new FlashChartBLL();
        var list = bll.FlashChartProjectDataByDateSegment(gnid);
        if (list != null && !list.IsEmptyRows())
        {
            //生成实体，用于传递给客户端
            foreach (DataRow dr in list.Tables[0].Rows)
            {
                // Dictionary.Add throws if two rows share the same SchemaID.
                schemas.Add(dr.EMGet<int>("SchemaID"), dr.EMGet<string>("SchemaTitle"));
            }
        }
        return schemas;
    }

    private EMChartEntity GenerateEntity(DataSet dataSet, DataRow confiDr, bool isContrast, string viewType)
    {
        var cen = new EMChartEntity();
        // For an empty result, the entity is returned with no titles set and PointsData left null.
        if (!dataSet.IsEmptyRows())
        {
            cen.ChartTitle = confiDr.EMGet<string>("SchemaTitle");
            cen.XAxisField = confiDr.EMGet<string>("XAxisName");
            cen.YAxisField = confiDr.EMGet<string>("YAxisName");
            // The first result column is used as the X axis and the second as the Y axis, so the
            // output needs at least two columns.
            cen.XAxisTitle = dataSet.Tables[0].Columns[0].ColumnName;
            cen.YAxisTitle = dataSet.Tables[0].Columns[1].ColumnName;
            cen.PointsData = new List<EMChartPoint>();
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                var p = new EMChartPoint();
                // In contrast mode for month and quarter views, a label such as "A年B" splits into
                // Name "A" (series) and Argument "B". A label without 年 gives the whole text to
                // both.
                if (isContrast && viewType != "年")
                {
                    var name = row.EMGet<string>(cen.XAxisTitle);
                    p.Name = name.Split('年').FirstOrDefault();
                    p.Argument = name.Split('年').LastOrDefault();
                }
                else
                {
                    p.Name = string.Empty;
                    p.Argument = row.EMGet<string>(cen.XAxisTitle);
                }
                p.Value = row.EMGet<string>(cen.YAxisTitle);
                cen.PointsData.Add(p);
            }
        }
        return cen;
    }

    private DateStasticType GetDsTimeType(string statType)
    {
        // Any viewType other than 月, 季 or 年 falls back to monthly grouping.
        var timeType = DateStasticType.Month;
        switch (statType)
        {
            case "月":
                timeType = DateStasticType.Month;
                break;
            case "季":
                timeType = DateStasticType.Quarter;
                break;
            case "年":
                timeType = DateStasticType.Year;
                break;
        }
        return timeType;
    }
}
