using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.EntityObject;
using MinoLix.EntityStore;
using MinoLix.DataAccessCenter;
using MinoLix.ObjectStoreDataAccess;


using FlexCel.Core;
using FastReport.Export.Html;
using EnitityClassCoop;

using Yenisei;
using MinoLix.DataBaseClient.UserLogic;
using MinoLix.EMDBDControl;
using MinoLix.Util.Xml;
using MinoLix.DataCacheControl.Logic;
using MinoLix.DataCacheControl.Client;
using MinoLix.DataBaseClient.ModuleDataLogic;
using MinoLix.Util.Collections;
using MinoLix.DataBaseClient.ModuleDataLogic.EventArgss;
using MinoLix.AutoCodeRuleGenerator.Model;
using MinoLix.WFDataModel;
using MinoLix.Util.System;
using MinoLix.Util;
using MinoLix.Util.FileTransfer;

public class EMAssistPage : EMBasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
    }
}
