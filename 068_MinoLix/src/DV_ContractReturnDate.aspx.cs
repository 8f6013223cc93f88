using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EM_DC.EMInnerControls.Util;
using MinoLix.DataVindicationServer;
using MinoLix.EMData;
using EM_DC.EMInnerControls.Util.EMMessageBox;
using EM_DC.EMInnerControls;
using EMWorkFlowManage.EMWFFactory;
using EM_DC.EMInnerControls.Util.EMWorkFlowUtil;
using EMWorkFlowManage;
using EM_DC.EMInnerControls.Util.Entity.EMWorkFlow;
using EM_DC.EMInnerControls.Util.Entity;
using EMWorkFlowManage.EMWFEntityClassHandle;
using Mirono.DEO.Typed;
using EM_DC.EMInnerControls.Util.ParameterResolver;
using NLog;
using EM_DC.EMInnerControls.Util.EMNoSubmitControl;
using MinoLix.Javascript;
using EM_DC.EMInnerControls.Util.GridView;
using DevExpress.Web;
using EM_DC.EMInnerControls.Util.PopupGrid.Builder;
using EM_DC.EMInnerControls.Util.PopUpGrid;
using EM_DC.EMInnerControls.Util.Entity.Popup.Grid;
using EM_DC.EMInnerControls.Util.EMRelatedCM;
using EM_DC.EMInnerControls.Util.ContractInfomationAdapter;
using EM_DC.EMInnerControls.Util.Navigator;
using EMWorkFlowManage.EMWFEntityClassHandle.EntityObjectLockHandle;
using MinoLix.BelteZo.AutoCodeRule;
using System.Runtime.CompilerServices;
using EM_DC.EMInnerControls.Util.EMEntityField;
using Newtonsoft.Json;
using System.Xml.XPath;
using EM_DC.EMInnerControls.Util.ContractDMAdapter;
using EM_DC.EMInnerControls.Util.Formatter;

/// <summary>
/// 未归档日期修改
/// </summary>
public partial class WebPage_DVindication_DV_ContractReturnDate : EMSessionPage
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void UpdateContractReturnDate(object sender, EventArgs e)
    {
        string strKeyfiledValue = XmlParam.GetParamValue("KeyFieldVal");
        string strReturndate = txtreturndate.Value;
        JavaScriptAdapter jsAd = JavaScriptAdapter.UniqueInstance;
        jsAd.Initiator = Response;

        if (string.IsNullOrEmpty(strReturndate))
        {
            jsAd.Alert("归档日期不能为空,请填写!");
            return;
        }
        string strServerMsg;
        bool isUpdate = new EMDataVindicatorSer().UpdateContractReturnDate(strKeyfiledValue, strReturndate, out strServerMsg);
        if (isUpdate==false)
        {
            jsAd.Alert(strServerMsg);
            return;
        }
        Response.Write("<script>alert('保存成功！');parent.HideYM();</script>");
    }
}
