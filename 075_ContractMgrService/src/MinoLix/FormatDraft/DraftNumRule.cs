 /*
  * Serves draft numbering rules over RemObjects SDK. Clients can create, edit, delete and list
  * rules, attach a rule to a draft or remove it, and read a preview and the rules tied to a
  * template. One DraftNumRuleBL created in the constructor handles every call. Each method
  * forwards its arguments unchanged and returns that object's bool, with errMsg and any XML or
  * HTML string filled by it.
  */
 namespace MinoLix.FormatDraft
 {
     using MinoLix.Biz.FormatContractDraft;
     using RemObjects.SDK;
     using RemObjects.SDK.Server;
     using RemObjects.SDK.Server.ClassFactories;
     using System.ComponentModel;
     using System.Runtime.CompilerServices;
     using System.Security;
     using System.Security.Cryptography;
     

     /// <summary>
     /// Published under the name DraftNumRule. StandardClassFactory gives each request a new
     /// instance, so DNRB holds no state across calls.
     /// </summary>
     [StandardClassFactory, Service(Name="DraftNumRule", ActivatorClass=typeof(DraftNumRule_Activator), InvokerClass=typeof(DraftNumRule_Invoker))]
     public class DraftNumRule : RemObjects.SDK.Server.Service, IDraftNumRule, IROService
     {
         private IContainer components;
         private MinoLix.Biz.FormatContractDraft.DraftNumRuleBL DNRB;

         [MethodImpl(MethodImplOptions.NoInlining)]
         public DraftNumRule()
         {
             // DNRB must exist before any method runs, because none of them checks it for null.
             this.DNRB = new MinoLix.Biz.FormatContractDraft.DraftNumRuleBL();
             this.InitializeComponent();
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         private void InitializeComponent()
         {
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         protected override void Dispose(bool aDisposing)
         {
             // Components are released only on explicit disposal, and base.Dispose always runs.
             if (aDisposing && (this.components != null))
             {
                 this.components.Dispose();
             }
             base.Dispose(aDisposing);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
         {
             // Takes the same NumRuleID and DraftID pair as AddDraftChooseNumRule.
             return this.DNRB.UpdataDraftChooseNumRule(NumRuleID, DraftID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg)
         {
             return this.DNRB.AddDraftChooseNumRule(NumRuleID, DraftID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DelDraftChooseNumRule(string DraftID, out string errMsg)
         {
             // Removal is keyed by DraftID alone, with no NumRuleID.
             return this.DNRB.DelDraftChooseNumRule(DraftID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetDraftNumRuleByNumRuleID(string NumRuleID, out string XmlDraftModel, out string errMsg)
         {
             // The rule comes back as XML in XmlDraftModel.
             return this.DNRB.GetDraftNumRuleByNumRuleID(NumRuleID, out XmlDraftModel, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
         {
             // NumRuleID is supplied by the caller rather than returned. IsIncrease is passed as
             // is.
             return this.DNRB.AddDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg)
         {
             // Takes the same six inputs as AddDraftNumRule, with NumRuleID selecting the rule to
             // edit.
             return this.DNRB.EditDraftNumRule(NumRuleID, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool DelDraftNumRule(string NumRuleID, out string errMsg)
         {
             return this.DNRB.DelDraftNumRule(NumRuleID, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetDraftNumRuleList(out string DataListXml, out string errMsg)
         {
             // Takes no filter and returns the whole list as XML in DataListXml.
             return this.DNRB.GetDraftNumRuleList(out DataListXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetDraftNumRulePreViewHtml(out string PreviewHtml, out string errMsg)
         {
             // Needs no input and returns HTML rather than XML.
             return this.DNRB.GetDraftNumRulePreViewHtml(out PreviewHtml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetTemplateDraftNumRule(string TemplateID, out string DataListXml, out string errMsg)
         {
             // Returns rules for TemplateID through DataListXml. GetTemplateUsingNumRule uses a
             // different business call and dataXml.
             return this.DNRB.GetTemplateDraftNumRule(TemplateID, out DataListXml, out errMsg);
         }

         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual bool GetTemplateUsingNumRule(string TemplateID, out string dataXml, out string errMsg)
         {
             return this.DNRB.GetTemplateUsingNumRule(TemplateID, out dataXml, out errMsg);
         }
     }
 }
