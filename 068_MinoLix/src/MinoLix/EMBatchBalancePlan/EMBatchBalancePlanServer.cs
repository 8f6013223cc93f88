/*
 * Wraps the batch balance remote service for the web layer. The constructor gets an
 * IBatchBalanceService from AccessROServer once, and most methods call it, turning the returned
 * XML into a DataSet with DSXmlConvertor when the call reports success. GetContractData goes
 * through EMDataVindicatorSer instead. The error text is read but dropped everywhere except
 * AddBatchBalanceDetail, which hands it back to the caller.
 */
using System;
using System.Data;
using ContractMgrService.ROService.BatchBalanceServer;
using RemObjects.SDK;
using MinoLix.Util.Xml;
using ContractMgrService;

namespace MinoLix.EMBatchBalancePlan
{
    public class EMBatchBalancePlanServer
    {
        IBatchBalanceService IBS;

        public EMBatchBalancePlanServer()
        {
            AccessROServer accessROServer = new AccessROServer();
            this.IBS = accessROServer.GetBatchBalanceService();
            
        }

        /// <summary>
        /// 结算方向
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetCountMode()
        {
            DataSet ds = null;
            String xml;
            String errMesg;

            // On failure this returns null, not an empty DataSet, so callers must check for null.
            if (this.IBS.GetBalanceType(out xml, out errMesg)==true)
            {
                ds = DSXmlConvertor.GetDSFromXml(xml);
            }
            return ds;
        }

        /// <summary>
        /// 结算方式
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetCountKind()
        {
            // Unlike the other lookups, this starts with an empty DataSet, so a failed call
            // returns that instead of null.
            DataSet ds = new DataSet();
            String xml;
            String errMesg;
            if (this.IBS.GetBalanceCharacter(out xml, out errMesg))
            {
                ds=DSXmlConvertor.GetDSFromXml(xml);
            }
            return ds;
        }

        /// <summary>
        /// 结算方向
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetJieSuanFangXiang(String language)
        {
            DataSet ds = null;
            String xml;
            String errMesg;

            if (this.IBS.GetBalanceDir(language, 309, out xml, out errMesg) == true)
            {
                ds = DSXmlConvertor.GetDSFromXml(xml);
            }
            return ds;
        }

        public DataSet GetContractData(String contractID)
        {
            DataSet ds = null;
            
            MinoLix.DataVindicationServer.EMDataVindicatorSer dataVindicatorSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
            String xml;
            String errMesg;

            if (dataVindicatorSer.GetRelateConfigData(302, "合同编号", contractID, out xml, out errMesg))
            {
                ds = DSXmlConvertor.GetDSFromXml(xml);
            }
            return ds;
        }

        /// <summary>
        /// 返回指定合同所有结算历史中批量结算计划总金额
        /// </summary>
        /// <param name="CID"></param>
        /// <returns></returns>
        public double GetSumBalancePlan(String CID)
        {
            double sumBalancePlanJinE = 0;
            String sumBalancePlanJinE_Str;
            String errMesg;

            if (this.IBS.GetSumBalancePlan(CID, out sumBalancePlanJinE_Str, out errMesg) == true)
            {
                // An empty string maps to 0, and a failed call also leaves 0. Other text goes
                // through Double.Parse with the current culture, so "1500.5" yields 1500.5 and
                // non-numeric text throws.
                sumBalancePlanJinE = (sumBalancePlanJinE_Str == "") ? 0 : Double.Parse(sumBalancePlanJinE_Str);
            }

            return sumBalancePlanJinE;
        }

        /// <summary>
        /// 添加批量结算计划明细
        /// </summary>
        public Boolean AddBatchBalanceDetail(String detailBalanceXml,String contractInfoXml,out String errMsg)
        {            
            // The service takes the contract XML first and the detail XML second, the reverse of
            // this method's own parameter order.
            return this.IBS.AddBatchBalanceDetail(contractInfoXml, detailBalanceXml, out errMsg);            
        }


    }
}
