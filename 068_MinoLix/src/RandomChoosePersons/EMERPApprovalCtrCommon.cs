/*
 * Parses Word bookmark names into typed fields, forwards an approval lookup to a data-access
 * class, and calls a remote expert-selection service. EmBookMark splits a bookmark name on
 * underscores into field, view, type, format and number values. EMApprovalBLL passes its arguments
 * unchanged to EMCommonDAL. The RemObjects proxy builds a request on its message, dispatches it
 * over the client channel, reads a boolean result and two strings, then clears the message.
 * CoRandomChooseExpert creates such proxies and hands them back as IRandomChooseExpert.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using RandomChoosePersons;
using System.Xml.Serialization;

using datetime = System.DateTime;
using DevExpress.XtraCharts;

using Aspose.Words;

public class EmBookMark
{
    private string _FieldName;

    public string FieldName
    {
        get { return _FieldName; }
        set { _FieldName = value; }
    }

    private string _ViewName;

    public string ViewName
    {
        get { return _ViewName; }
        set { _ViewName = value; }
    }

    private int _BookmarkType;

    public int BookmarkType
    {
        get { return _BookmarkType; }
        set { _BookmarkType = value; }
    }

    private int _Num;

    public int Num
    {
        get { return _Num; }
        set { _Num = value; }
    }


    private bool readOnly;

    public bool ReadOnly
    {
        get { return readOnly; }
        set { readOnly = value; }
    }

    private int _formatType;

    public int FormatType
    {
        get { return _formatType; }
        set { _formatType = value; }
    }

    private Bookmark _bookMark;

    public Bookmark BookMark
    {
        get { return _bookMark; }
        set { _bookMark = value; }
    }

    /// <summary>
    /// For example, a bookmark named "Title_vwDoc_1_x_2_3" gives FieldName "Title", ViewName
    /// "vwDoc", BookmarkType 1, FormatType 2 and Num 3.
    /// </summary>
    public EmBookMark(Bookmark bookMark)
    {
        BookMark = bookMark;
        // Segment 3 is never read. A name with fewer than six segments throws
        // IndexOutOfRangeException, and a non-numeric segment 2, 4 or 5 throws FormatException.
        string[] b = bookMark.Name.Split('_');
        FieldName = b[0];
        ViewName = b[1];
        BookmarkType = int.Parse(b[2]);
        Num = int.Parse(b[5]);
        FormatType = int.Parse(b[4]);
    }

    /// <summary>
    /// Parses a bare name the same way as the Bookmark constructor, but leaves BookMark null.
    /// </summary>
    public EmBookMark(string Name)
    {
        string[] b = Name.Split('_');
        FieldName = b[0];
        ViewName = b[1];
        BookmarkType = int.Parse(b[2]);
        Num = int.Parse(b[5]);
        FormatType = int.Parse(b[4]);
    }
}

public class EMApprovalBLL
{
    public EMApprovalBLL()
    {
    }

    /// <summary>
    /// Creates a new EMCommonDAL on every call and returns its result unchanged.
    /// </summary>
    public int GetApporeData(int funid, string sourceID, string userid)
    {
        return new EMCommonDAL().GetApporeData(funid, sourceID, userid);
    }
}

namespace RandomChoosePersons
{
    public class RandomChooseExpert_Proxy : RemObjects.SDK.Proxy, IRandomChooseExpert, RemObjects.SDK.IROService
    {
        public RandomChooseExpert_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) :
            base(aMessage, aClientChannel)
        {
        }

        public RandomChooseExpert_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) :
            base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public RandomChooseExpert_Proxy(RemObjects.SDK.IRemoteService aRemoteService) :
            base(aRemoteService)
        {
        }

        public RandomChooseExpert_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) :
            base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            return "RandomChooseExpert";
        }

        public virtual bool GetExpertByGroup(out string dataXml, out string errMsg)
        {
            // The request names the service, the active interface and the method. It carries no
            // parameters, so FinalizeMessage follows directly, and Dispatch sends it before any
            // reply field is read.
            __Message.InitializeRequestMessage(__ClientChannel, "RandomChooseExpertService", __GetActiveInterfaceName(), "GetExpertByGroup");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear runs only after all three reply fields are read, so the message can be reused
            // for the next call.
            __Message.Clear();
            return __result;
        }

        public virtual bool GetExpertList(out string dataXml, out string errMsg)
        {
            // Follows the same request and reply sequence as GetExpertByGroup, differing only in
            // the method name sent.
            __Message.InitializeRequestMessage(__ClientChannel, "RandomChooseExpertService", __GetActiveInterfaceName(), "GetExpertList");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }

    public class CoRandomChooseExpert
    {
        /// <summary>
        /// Both overloads return the proxy typed as the interface, so callers depend only on
        /// IRandomChooseExpert.
        /// </summary>
        public static IRandomChooseExpert Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new RandomChooseExpert_Proxy(aMessage, aClientChannel);
        }

        public static IRandomChooseExpert Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new RandomChooseExpert_Proxy(aRemoteService);
        }
    }
}
