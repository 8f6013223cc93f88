 /*
  * Serves checks on contract draft URLs over RemObjects SDK, keyed by a GUID string. One
  * UrlValidateBiz object created in the constructor handles every call. Each method forwards its
  * input and returns that object's bool and errMsg.
  */
 namespace MinoLix.FormatDraft
 {
     using MinoLix.Biz.FormatDraft;
     using RemObjects.SDK;
     using RemObjects.SDK.Server;
     using RemObjects.SDK.Server.ClassFactories;
     using System.ComponentModel;
     using System.Runtime.CompilerServices;
     using System.Security;
     using System.Security.Cryptography;
     

     /// <summary>
     /// Published as DraftUrlCheckService, with a new instance per request.
     /// </summary>
     [StandardClassFactory, Service(Name="DraftUrlCheckService", ActivatorClass=typeof(DraftUrlCheckService_Activator), InvokerClass=typeof(DraftUrlCheckService_Invoker))]
     public class DraftUrlCheckService : RemObjects.SDK.Server.Service, IDraftUrlCheckService, IROService
     {
         private IContainer components;
         private MinoLix.Biz.FormatDraft.UrlValidateBiz DraftUrl;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public DraftUrlCheckService()
         {
             // DraftUrl has to be set here, because every method dereferences it directly.
             this.DraftUrl = new MinoLix.Biz.FormatDraft.UrlValidateBiz();
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             // Components are disposed only when aDisposing is true.
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool RecordContractDraftUrlSign(string strGUID, out string errMsg)
         {
             return this.DraftUrl.RecordContractDraftUrlSign(strGUID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetContractDraftUrlValidateInfo(string strGUID, out string dataXml, out string errMsg)
         {
             // Returns the stored information for strGUID as XML in dataXml.
             return this.DraftUrl.GetContractDraftUrlValidateInfo(strGUID, out dataXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool LogoutContractDraftSign(string strGUID, out string errMsg)
         {
             // Uses the same strGUID key as RecordContractDraftUrlSign.
             return this.DraftUrl.LogoutContractDraftSign(strGUID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DeleteExpireContractDraftValidateUrl(out string errMsg)
         {
             // Takes no key. Which entries count as expired is decided entirely by UrlValidateBiz.
             return this.DraftUrl.DeleteExpireContractDraftValidateUrl(out errMsg);
         }
     }
 }
