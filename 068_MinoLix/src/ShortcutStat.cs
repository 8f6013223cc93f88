/*
 * Fetches a user's saved grouping schemes and cross-collect project lists from remote services and
 * converts each XML reply into a DataSet. Both methods create their own AccessROServer and read
 * the reply through out parameters. When the service reports failure, they throw an Exception
 * carrying the service's message.
 */
using System;
using System.Xml;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using DevExpress.Data;
using DevExpress.XtraPivotGrid;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.DataBaseClient;

    /// <summary>
    /// 快捷统计
    /// </summary>
    public class ShortcutStat
    {
        public System.Data.DataSet getGroupingSchemeDS(string UserId, string ViewName)
        {
            System.Data.DataSet resultDS = new System.Data.DataSet();
            string resultXML;
            string message = "";
            bool success = false;
            AccessROServer aroServer = new AccessROServer();
            // The user id comes first and the view name second. The reply XML and message arrive
            // through out parameters.
            success = aroServer.GetGroupSummaryService().GetGroupMethodForUserId(UserId, ViewName, out resultXML, out message);
            if (!success)
            {
                throw new Exception(message);

            }

            // The XML is converted only after success is confirmed, because a failed call has
            // already thrown.
            resultDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(resultXML);

            return resultDS;
        }

        public System.Data.DataSet getAcrossSchemeDS(string funCode, string UserID)
        {
            System.Data.DataSet resultDS = new System.Data.DataSet();
            string resultXML;
            string message = "";
            AccessROServer aroServer = new AccessROServer();

            // Here funCode comes before UserID, the reverse of getGroupingSchemeDS's parameter
            // order.
            if (aroServer.GetAcrossCollectRem().GetAcrossCollectProjectList(funCode, UserID, 
                out resultXML, out message))
            {
                resultDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(resultXML);
            }
            else
            {
                throw new Exception(message);
            }

            return resultDS;
        }
    }
