/*
 * Turns the year-segment chart configuration for a function into a list of entities: the DAL
 * returns a DataSet, and each row of its first table is copied field by field into one
 * EMYearSegmentChartEntity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.EMData;

/// <summary>
/// 功能：年份分割图表
/// </summary>
public class EMYearSegmentChartBll
{
     public EMYearSegmentChartBll()
    {
    }
    /// <summary>
    /// 获得图表显示参数
    /// </summary>
    /// <param name="funId"></param>
    /// <returns>实体集合</returns>
    public List<EMYearSegmentChartEntity> GetYearSegmentChartConfigData(int funId)
    {
        List<EMYearSegmentChartEntity> list = new List<EMYearSegmentChartEntity>();
        EMYearSegmentChartDal dalOperate = new EMYearSegmentChartDal();
        DataSet dsModuleTree = dalOperate.GetYearSegmentChartConfigData(funId);
        foreach (DataRow row in dsModuleTree.Tables[0].Rows)
        {
            EMYearSegmentChartEntity entity = new EMYearSegmentChartEntity();
            // SchemaID and EMGNID go through ToString and Int32.Parse, so an empty or non-numeric
            // value throws FormatException. The remaining columns are copied as strings, and an
            // empty table yields an empty list.
            entity.SchemaID = Int32.Parse(row["SchemaID"].ToString());
            entity.EMGNID = Int32.Parse(row["EMGNID"].ToString());
            entity.SearchFieldName = row["SearchFieldName"].ToString();
            entity.SearchViewName = row["SearchViewName"].ToString();
            entity.StatFieldName = row["StatFieldName"].ToString();
            entity.XAxisName = row["XAxisName"].ToString();
            entity.YAxisName = row["YAxisName"].ToString();
            entity.SchemaCaption = row["SchemaCaption"].ToString();
            list.Add(entity);
        }
        return list;
    }
}
