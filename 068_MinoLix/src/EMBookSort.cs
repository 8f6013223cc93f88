/*
 * Saves a new display order for templates. The request body is XML listing TempID elements, and
 * each ID is passed to UpdateBookSort together with its position in that list. Nothing is written
 * to the response.
 */
using MinoLix.Biz.EMBookMarkTemplate;
using System.Web;
using System.Xml;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using MinoLix.DataBaseClient;
using MinoLix.Common.Util;
    public class EMBookSort : HandlerBaseClass
    {
        protected new void SetValue(HttpContext context)
        {
            base.SetValue(context);
        }
        public override void ProcessRequest(HttpContext context)
        {
            this.SetValue(context);

            //解析请求传过来的数据:文档的id列表
            System.IO.StreamReader reader = new System.IO.StreamReader(context.Request.InputStream);
            string strXml = reader.ReadToEnd();
            XmlDocument oDoc = XmlOperator.Load(strXml);
            XmlNodeList list = XmlOperator.GetNodeList(oDoc, "TempID");
            BMTemplateBLL dal = new BMTemplateBLL();
            // Positions start at 0 and follow document order, so the first TempID gets 0, the
            // second 1, and so on.
            int i = 0;
            foreach (XmlNode node in list)
            {
                dal.UpdateBookSort(node.InnerText,i);
                i++;
            }
        }
    }
