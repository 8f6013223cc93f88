/*
 * Data access for report templates, built on DAOBase. One method lists the templates available to
 * a module and position as XML text. The other two read a single template's stored bytes, or its
 * configuration columns, from EMReportTemplate by template number. Each method clears the
 * inherited ParamList before adding its own parameters, because the list belongs to the instance
 * and is reused.
 */
using System;
using System.Data;
using System.Data.Common;

//添加引用
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.Util.Xml;
using System.Xml;


public class EMFastReportDAL : DAOBase
{
    /// <summary>
    /// 基对象构造函数
    /// </summary>
    public EMFastReportDAL()
        : base()
    {
    }

    /// <summary>
    /// 根据模块id和用户岗位获得该模块下该用户所具有权限的报表模板
    /// </summary>
    /// <param name="funId">模块Id</param>
    /// <param name="comUseRpt">是否是常用报表</param>
    /// <param name="positionID">岗位编号</param>
    /// <returns></returns>
    public bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type, out string dataXml, out string errorMsg)
    {
        // Stays false unless both the listing and the XML conversion finish. Any exception is
        // caught without being rethrown, so the caller sees false with errorMsg still empty.
        bool returnValue = false;

        dataXml = string.Empty;
        errorMsg = string.Empty;
        try
        {
            this.ParamList.Clear();

            MinoLix.frameworkCommon.DAL.EMWinReporttemplateDal reportDAL = new MinoLix.frameworkCommon.DAL.EMWinReporttemplateDal();
            DataSet myDataSet = new DataSet();

            // The DataSet created above is replaced through the out parameter. funId, positionID
            // and type are passed through together with the fixed "DOTNET" argument.
            reportDAL.RetrieveRptTemplatelistDS(funId, positionID, type, out myDataSet, "DOTNET");  //改成通用的中间件DA

            // The whole DataSet is serialized to XML text for the caller.
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(myDataSet);

            returnValue = true;
        }
        catch (Exception)
        {
        }
        return returnValue;
    }

    /// <summary>
    /// 从报表模板库中提取要设计的模板
    /// </summary>
    /// <param name="reportTempateID">报表模板编号</param>
    /// <returns></returns>
    public byte[] GetReportTemplateStream(string reportTempateID)
    {
        //得到sql脚本
        string sql = SqlUtil.GetSelSql("报表模板", "EMReportTemplate",
                        "编号=@reportTempateID");
        //参数清空
        this.ParamList.Clear();
        //添加参数
        this.ParamList.Add("@reportTempateID", reportTempateID);

        //获得读取器
        DbDataReader dbReader = this.DaoService.GetDBDataReader(
            CommandType.Text, sql, this.ParamList);

        byte[] reportTempateBytes = null;
        // Only the first column of the first row is read. With no matching row, or a DBNull value,
        // the method returns null.
        if (dbReader.Read() && dbReader[0] != DBNull.Value)
        {
            reportTempateBytes = (byte[])dbReader[0];
        }
        dbReader.Close();
        return reportTempateBytes;
    }

    /// <summary>
    /// 提取报表模板配置字段
    /// </summary>
    /// <param name="reportTempateID">报表模板编号</param>
    /// <returns></returns>
    public DataSet GetReportTemplateConfig(string reportTempateID)
    {
        DataSet reportTempateConfigDs = new DataSet();
        string sql = SqlUtil.GetSelSql("编号,序号,模板名称,审核标志,页面名称,出现场合,类型,岗位编号列表,工作流岗位编号列表,工作流岗位名称列表",
            "EMReportTemplate", "编号=@reportTempateID");
        this.ParamList.Clear();
        this.ParamList.Add("@reportTempateID", reportTempateID);
        // The empty DataSet created above is discarded in favour of the one DataAccess returns for
        // this template number.
        reportTempateConfigDs = this.DataAccess.GetDBDataSet(sql, this.ParamList);
        return reportTempateConfigDs;
    }
}
