/*
 * Serves report templates and rendered reports to remote callers. GetAssRptTemplateData and
 * GetRptTemplateInfo build a WHERE clause over SysReportTemplate, fill the inherited paraList, run
 * the query through dataAccessIntf and return the rows as XML. In GetAssRptTemplateData, GetSql
 * must run before the query because GetSql is what clears and refills paraList. The four OpenBS
 * methods pass the caller's XML to EMReportHelper with two StringBuilders by ref, and report
 * success only when the error builder comes back empty. OpenBSDataControllerRep first rebuilds a
 * query saved in session data through GetQueryBuilderParams.
 */
namespace ContractMgrService.ROService.ReportServer
{
	using System;

	using RemObjects.SDK;
	using RemObjects.SDK.Types;


	public class ReportServer : ContractMgrService.ROService.Common.DataAccessBase
	{
		/// <summary>
		/// Returns true with the template rows as XML. Otherwise it returns false, leaves dataXml
		/// empty and puts the handler's message in errorMsg, so no exception reaches the caller.
		/// </summary>
		public Boolean GetAssRptTemplateData(int funId, Boolean comUseRpt, string positionID, string type, out System.String dataXml, out System.String errorMsg)
		{
			Boolean Result = false;
			dataXml = string.Empty;
			errorMsg = string.Empty;

			try
			{
				string strSql = GetSql(funId, comUseRpt, positionID, type);

				// GetSql has just reset paraList to the parameters its clause names, so the query
				// runs with exactly those values.
				dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));

				Result = true;
			}
			catch (System.Exception ex)
			{
				errorMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
				Result = false;
			}

			return Result;
		}

		private string GetSql(int funId, Boolean comUseRpt, string positionID, string type)
		{
			string strResult = string.Empty;
			string strSql = string.Empty;
			string strComUseRpt = string.Empty;
			// Convert.ToInt32 maps true to 1 and false to 0, so the common-report flag is compared
			// as the text '1' or '0'.
			int intComUseRpt = Convert.ToInt32(comUseRpt);
			strComUseRpt = intComUseRpt.ToString();

            paraList.Clear();
            // A null positionID becomes '%%', which matches any non-null position list.
            paraList.Add("@positionID", "%" + positionID + "%");
            // AND binds tighter than OR, so this default clause matches two sets of rows. The
            // first is rows of the function whose type is @type, or that are a MainControl for
            // 单据页面, with no position check. The second is rows of the function of type @type with
            // the common flag that also pass the position filter.
            strSql = "功能编号='" + funId.ToString() + "' and (类型=@type or ( 类型='MainControl' and 出现场合='单据页面')) or ((类型=@type and 属于常用报表='" + strComUseRpt + "') and 功能编号='" + funId.ToString() + "') and 岗位编号列表 like @positionID ";
            if (type == "FixedWorkFlow")
            {
                // Here the types are written as literals, so both FixedWorkFlow and
                // FreeWorkFlowRecord templates are returned and @type is not needed.
                strSql = "功能编号='" + funId.ToString() + "' and (类型='FixedWorkFlow' or 类型='FreeWorkFlowRecord')  and 属于常用报表='" + strComUseRpt + "' and 岗位编号列表 like @positionID ";
            }
            else if (type == "FreeWorkFlowRecord")
            {
                strSql = "功能编号='" + funId.ToString() + "' and 类型=@type  and 属于常用报表='" + strComUseRpt + "' and 岗位编号列表 like @positionID ";
            }
            // @type is bound for every clause that names it, including the default one, and a null
            // type binds as an empty string.
            if (type != "FixedWorkFlow")
            {
                paraList.Add("@type", type ?? string.Empty);
            }

			strResult = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,序号,模板名称,审核标志,页面名称,出现场合,类型", "SysReportTemplate", strSql, "序号");
			
			return strResult;
		}

		//获取报表模板信息
		public Boolean GetRptTemplateInfo(int funId, String userID, Boolean comUseRpt, string positionID, string reportMode, string flowCode, out System.String dataXml, out System.String errorMsg)
		{
			Boolean Result = false;
			dataXml = string.Empty;
			errorMsg = string.Empty;

			try
			{
				string strSql = string.Empty;
				string strWhere;
				string strComUseRpt = string.Empty;

				int intComUseRpt = Convert.ToInt32(comUseRpt);
				strComUseRpt = intComUseRpt.ToString();

				paraList.Clear();
				// The type is always bound. A null reportMode binds as an empty string and then
				// matches only rows with an empty type.
				paraList.Add("@reportMode", reportMode ?? string.Empty);
				strWhere = "功能编号='" + funId.ToString() + "' and 类型=@reportMode";
				// Any reportMode outside these four cases keeps only the function and type
				// conditions.
				switch (reportMode)
				{
					case "FreeWorkFlowRecord":
						// Free workflow templates are narrowed to the one whose 页面名称 equals
						// flowCode, and the common flag is not checked for them.
						strWhere = strWhere + " and 页面名称=@flowCode";
						paraList.Add("@flowCode", flowCode ?? string.Empty);
						break;
					case "MainControl":
						strWhere = strWhere + " and 属于常用报表='" + strComUseRpt + "'";
						break;
					case "SingleRecord":
						strWhere = strWhere + " and 属于常用报表='" + strComUseRpt + "'";
						break;
					case "FixedWorkFlow":
						strWhere = strWhere + " and 属于常用报表='" + strComUseRpt + "'";
						break;
				}

				// The comparison ignores case, so any spelling of "admin" skips the position
				// filter and sees every template of the type. For every other user the position ID
				// is wrapped in % so it matches anywhere inside the position list, as in GetSql.
				if (string.Compare(userID, "admin", true) != 0)
				{
					strWhere = strWhere + " and 岗位编号列表 like @positionID";
					paraList.Add("@positionID", "%" + positionID + "%");
				}

				strSql = MinoLix.Util.Str.SqlUtil.GetSelSql("编号,序号,模板名称,审核标志,页面名称", "SysReportTemplate", strWhere, "序号");

				dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(strSql, paraList));

				Result = true;

			}
			catch (System.Exception ex)
			{
				errorMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
				Result = false;
			}

			return Result;
		}

		/// <summary>
		/// Rebuilds the query saved under guid, hands it with its parameter values to the report
		/// helper and returns the report text. The result is true only when the helper reports no
		/// error.
		/// </summary>
		public bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip, string guid, int reportType, out string PORepStr, out string errMsg)
		{
			bool result = false;

			System.Text.StringBuilder sbError = new System.Text.StringBuilder();
			System.Text.StringBuilder stmStringOut = new System.Text.StringBuilder();

			try
			{
                string strFromPart, strWhereParat, strOrderPart;
				System.Collections.ArrayList paraList = new System.Collections.ArrayList();
				strFromPart = "";
				strWhereParat = "";
				strOrderPart = "";
				// When no session XML is found or the rebuild fails, paraList comes back null and
				// the Count check below throws. The catch then returns false with that exception's
				// message. The errMsg set by this call is overwritten on every path.
				GetQueryBuilderParams(guid, out strFromPart, out strWhereParat, out strOrderPart, out paraList, out errMsg); //保存查询器的参数

				// param stays null when the builder produced no parameters; otherwise it holds the
				// values in the builder's order.
				object[] param = null;
				if (paraList.Count > 0)
				{
					param = new object[paraList.Count];
					for (int i = 0; i <= paraList.Count - 1; i++)
					{
						param[i] = paraList[i];
					}
				}

                // The three parts are joined with no separators, so each must carry its own
                // keyword and spacing. Every '@' is then turned into ':', including any inside
                // literal text.
                string sql = "SELECT * " + strFromPart + strWhereParat + strOrderPart;
                sql = sql.Replace("@", ":");
				MinoLix.GarneTro.EMReportHelper.OpenBSDataControllerRep(userAndTempIDXml, sql, param, AZip, reportType, ref stmStringOut, ref sbError);

				string repStr = stmStringOut.ToString();
				PORepStr = repStr;
				errMsg = sbError.ToString();
				// A non-empty error from the helper gives false, while PORepStr still carries
				// whatever output the helper wrote.
				if (string.IsNullOrEmpty(errMsg))
				{
					result = true;
				}
			}
			catch (System.Exception ex)
			{
				sbError = new System.Text.StringBuilder();
				sbError.Append(ex.Message);
				PORepStr = "";
				errMsg = sbError.ToString();
			}

			return result;
		}

        private void GetQueryBuilderParams(string GUID, out string fromPart, out string whereParat, out string orderPart, out  System.Collections.ArrayList paraList, out string errMsg)
        {
            fromPart = "";
            whereParat = "";
            orderPart = "";
            paraList = null;
            errMsg = "";
            try
            {
                string strSessionXml = "";
				// Loads the XML stored for this session GUID. An empty result leaves every out
				// value at its empty default and leaves paraList null.
				new ROService.GeneralService.EMSessionManager().ManagerEMSessionXml(GUID, "", "GetSessionXML", out errMsg, out strSessionXml); //通过会话GUID得到持久化的数据XML
                if (string.IsNullOrEmpty(strSessionXml))
                {
                    return;
                }

                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                xd.LoadXml(strSessionXml); //通过持久化的数据XML，创建SQL组装器（qb）

                MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder qb = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
                DataServer ds = new DataServer();
                // GetCreateSearchSql fills qb from the document, and the query parts and parameter
                // values are read back from qb afterwards.
                ds.GetCreateSearchSql(xd, qb);//创建查询sql
                fromPart = qb.StrOutFromPart;
                whereParat = qb.StrOutWherePart;
                orderPart = qb.StrOutOrderPart;
                paraList = qb.ParamsValueList; //存储参数
            }
            catch (System.Exception ex)
            {
                // Any parts assigned before the failure are kept, and paraList may remain null.
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }

		public bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string errMsg)
		{
			bool result = false;
			System.Text.StringBuilder sbError = new System.Text.StringBuilder();
			System.Text.StringBuilder stmStringOut = new System.Text.StringBuilder();

			try
			{
                // No saved query is used here: only the XML, the zip flag and the report type
                // reach the helper.
                MinoLix.GarneTro.EMReportHelper.OpenBSDataVindicatorRep(userAndTempIDXml, AZip, reportType, ref stmStringOut, ref sbError);

				string repStr = stmStringOut.ToString();
				PORepStr = repStr;
				errMsg = sbError.ToString();
				if (string.IsNullOrEmpty(errMsg))
				{
					result = true;
				}
			}
			catch (System.Exception ex)
			{
				sbError = new System.Text.StringBuilder();
				sbError.Append(ex.Message);
				PORepStr = "";
				errMsg = sbError.ToString();
			}

			return result;
		}

		public bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string errMsg)
		{
			bool result = false;

			System.Text.StringBuilder sbError = new System.Text.StringBuilder();
			System.Text.StringBuilder stmStringOut = new System.Text.StringBuilder();

			try
			{
				MinoLix.GarneTro.EMReportHelper.OpenBSFreeWFRep(userAndTempIDXml, AZip, reportType, ref stmStringOut, ref sbError);

				string repStr = stmStringOut.ToString();
				PORepStr = repStr;
				errMsg = sbError.ToString();
				if (string.IsNullOrEmpty(errMsg))
				{
					result = true;
				}
			}
			catch (System.Exception ex)
			{
				sbError = new System.Text.StringBuilder();
				sbError.Append(ex.Message);
				PORepStr = "";
				errMsg = sbError.ToString();
			}

			return result;
		}

		public bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType, out string PORepStr, out string errMsg)
		{
			bool result = false;

			System.Text.StringBuilder sbError = new System.Text.StringBuilder();
			System.Text.StringBuilder stmStringOut = new System.Text.StringBuilder();

			try
			{
				// AFixWFID is passed through unchanged, and the result is handled as in the other
				// report methods.
				MinoLix.GarneTro.EMReportHelper.OpenBSFixedWFRep(userAndTempIDXml, AFixWFID, AZip, reportType, ref stmStringOut, ref sbError);

				string repStr = stmStringOut.ToString();
				PORepStr = repStr;
				errMsg = sbError.ToString();
				if (string.IsNullOrEmpty(errMsg))
				{
					result = true;
				}
			}
			catch (System.Exception ex)
			{
				sbError = new System.Text.StringBuilder();
				sbError.Append(ex.Message);
				PORepStr = "";
				errMsg = sbError.ToString();
			}

			return result;
		}
	}
}
