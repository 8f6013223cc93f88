/*
 * Receives an XML request body and reads its operatorType element. It passes the parsed document
 * to the matching Post method: add, edit, delete, checkPost, addCheck, or RefreshSel, which takes
 * no document. The string that method returns is written back as the response.
 */
using System.Web;
using System.Web.UI;
using System.Web.Caching;
using System.IO;
using System.Xml;
using MinoLix.Util.Str;
using MinoLix.Util;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Handler;
using MinoLix.ToDoList;


  /// <summary>
   /// 功能记录配置，更新接收器
   /// </summary>
public class EMPostHandler : HandlerBaseClass
{
    /// <summary>
    /// Holds the reply. An operatorType that matches no case writes this field's current value,
    /// which is empty unless an earlier call on this instance set it.
    /// </summary>
    private string returnValue;
    public EMPostHandler()
    {

        returnValue = "";

     
    }
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;
        HttpApplicationState application = context.Application;
        Cache cache = context.Cache;

        CreateEMGrid EMGrid = new CreateEMGrid();

        // Reads the whole body at once and closes the reader before parsing.
        StreamReader sr = new StreamReader(request.InputStream);
        //从HTTP请求中解析数据
        string str_postData = sr.ReadToEnd();
        sr.Close();
        //将串转换成body中的data
        XmlDocument xmlDom = XmlOperator.Load(str_postData);
        //操作类型
        string operatorType = XmlOperator.GetInnerText(xmlDom, "operatorType");
        MinoLix.Post.Post posts = new MinoLix.Post.Post();
        switch (operatorType)
        {
            case "add":
                returnValue = posts.GetAdd(xmlDom);
                break;
            case "edit":
                returnValue = posts.GetEdit(xmlDom);
                break;
            case "delete":
                returnValue = posts.GetDelete(xmlDom);
                break;
            case "checkPost": 
                returnValue = posts.GetCheckPost(xmlDom);
                break;
            case "addCheck":
                returnValue = posts.GetAddCheck(xmlDom);
                break;
            case "RefreshSel":
                returnValue = posts.RefreshSel();
                break;
        }
        response.Write(returnValue);
    }

   
}
