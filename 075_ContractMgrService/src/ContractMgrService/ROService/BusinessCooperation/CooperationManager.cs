/*
 * Chooses one cooperation handler from an execution mode and forwards every operation to it. The
 * constructor stores the XML and parses it once, so malformed XML throws before any handler
 * exists. It then maps the upper-cased mode to one of eight BusinessBase subclasses, each built
 * from the same XML string. Every public method delegates to that handler, and
 * ObtainCooperationHistory also converts the handler's DataSet into XML.
 */
namespace ContractMgrService.ROService.BusinessCooperation
{
    using System;
    using System.Xml;
    using System.Data;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;
    using System.Data.SqlClient;
    using MinoLix.Util.Xml;
    using MinoLix.Common.EmException;
    using RemObjects.SDK.Types;

    public class CooperationManager
    {
        ///<summary>
        ///收到的xml，用于操作集合
        /// </summary>
        private string receivedXML;

        /// <summary>
        /// Set only in the constructor. If execMode matches no case it stays null, and each
        /// delegating method then throws NullReferenceException.
        /// </summary>
        private BusinessBase bussinessBase;

        public string ReceivedXML
        {
            get { return receivedXML; }
            set { receivedXML = value; }
        }

        public CooperationManager(string receivedXML, string execMode)
        {
            this.receivedXML = receivedXML;
            XmlDocument doc = new XmlDocument();
            // The parsed document is thrown away; loading it only checks the XML, which throws an
            // XmlException if the input is malformed.
            doc.LoadXml(receivedXML);
            // Matching ignores case through upper-casing, so "share" or "Share" both select
            // BusinessShare. A null execMode throws here.
            switch (execMode.ToUpper())
            {
                case "SHARE":
                    {
                        this.bussinessBase = new BusinessShare(this.receivedXML);
                        break;
                    }

                case "FEEDBACK":
                    {
                        this.bussinessBase = new BusinessFeedBack(this.receivedXML);
                        break;
                    }

                case "CHECK":
                    {
                        this.bussinessBase = new BusinessCheck(this.receivedXML);
                        break;
                    }

                case "HANDOVER":
                    {
                        this.bussinessBase = new BusinessHandOver(this.receivedXML);
                        break;
                    }

                case "HASTEN":
                    {
                        this.bussinessBase = new BusinessHasten(this.receivedXML);
                        break;
                    }

                case "TRANSFERREAD":
                    {
                        this.bussinessBase = new BusinessTransferRead(this.receivedXML);
                        break;
                    }

                case "ASSISTANCE":
                    {
                        this.bussinessBase = new BusinessAssistance(this.receivedXML);
                        break;
                    }

                case "FANAUDIT":
                    {
                        this.bussinessBase = new BusinessFanAudit(this.receivedXML);
                        break;
                    }
            }
        }

        /// <summary>
        /// 向数据库插入协同信息
        /// </summary>
        /// <returns></returns>
        public bool ApplyForCooperation()
        {
            return this.bussinessBase.ApplyForCooperation();
        }

        /// <summary>
        /// 有关回复信息的操作
        /// </summary>
        /// <returns></returns>
        public bool ResponseCooperation()
        {
            return this.bussinessBase.ResponseCooperation();
        }

        /// <summary>
        /// 获取处于待操作状态的责任人接口，流程中调用获取下一节点责任人
        /// </summary>
        /// <returns></returns>
        public string GetPrincipal()
        {
            // The handler's principal string is returned unchanged.
            string principal = this.bussinessBase.GetPrincipal();
            return principal;
        }

        /// <summary>
        /// 返回按钮xml字符串
        /// </summary>
        /// <returns></returns>
        public string GenerateButton()
        {
            string buttonXML = this.bussinessBase.GenerateButton();
            return buttonXML;
        }

        /// <summary>
        /// 删除协同信息，离开页面时自动删除
        /// </summary>
        /// <returns></returns>
        public bool DeleteCooperation()
        {
            bool bResult = false;
            // The initial false is always overwritten by the handler's result.
            bResult = this.bussinessBase.DeleteCooperationRecord();
            return bResult;
        }

        /// <summary>
        /// 点击催办图片时异步判断是否可操作
        /// </summary>
        /// <returns></returns>
        public int PopedomToClick()
        {
            int popedom = 0;
            // The initial 0 is always overwritten, and the handler's value is returned as is.
            popedom = this.bussinessBase.PeopdomToClick();
            return popedom;
        }

        /// <summary>
        /// 流程发起页面读取协同节点信息记录
        /// </summary>
        /// <returns></returns>
        public string ObtainCooperationHistory()
        {
            // The handler's DataSet is turned into an XML string by DSXmlConvertor, so callers get
            // XML rather than a DataSet.
            string xmlString = DSXmlConvertor.GetXmlFromDS(this.bussinessBase.GetCooperationRecord());
            return xmlString;
        }
    }
}
