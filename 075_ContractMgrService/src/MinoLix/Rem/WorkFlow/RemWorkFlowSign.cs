/*
 * Defines a remotable record carrying workflow sign data, and the activator that creates empty
 * instances of it. Seven values are held in private fields behind virtual properties. ReadComplex
 * and WriteComplex move them to and from a RemObjects Serializer: in declaration order when
 * RecordStrictOrder is set, and in alphabetical name order otherwise. The activator is named in
 * the Remotable attribute and produces the instance that ReadComplex then fills.
 */
namespace MinoLix.Rem.WorkFlow {
  #region using;
  using System;

  using RemObjects.SDK;
  #endregion

  /// <summary>
  /// 工作流Sign操作（Remoting）
  /// </summary>
  [RemObjects.SDK.Remotable(ActivatorClass = typeof(RemWorkFlowSign_Activator))]
  public class RemWorkFlowSign: RemObjects.SDK.Types.ComplexType {

    /// <summary>
    /// Plain backing fields: the properties add no checks, so any value, including a null string,
    /// is stored and streamed as given.
    /// </summary>
    private int __Gnid;

    private string __UserID;

    private string __KeyFieldValue;

    private string __Principal;

    private string __PostId;

    private bool __AheadFinishWF;

    private string __BizAdminUserID;

    public virtual int Gnid {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__Gnid;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__Gnid = value;
      }
    }

    /// <summary>
    /// StreamAs AnsiString marks this string for ANSI streaming, in line with the ReadAnsiString
    /// and WriteAnsiString calls below. Gnid and AheadFinishWF carry no such attribute because they
    /// are not strings.
    /// </summary>
    [RemObjects.SDK.StreamAs(RemObjects.SDK.StreamingFormat.AnsiString)]
    public virtual string UserID {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__UserID;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__UserID = value;
      }
    }

    [RemObjects.SDK.StreamAs(RemObjects.SDK.StreamingFormat.AnsiString)]
    public virtual string KeyFieldValue {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__KeyFieldValue;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__KeyFieldValue = value;
      }
    }

    [RemObjects.SDK.StreamAs(RemObjects.SDK.StreamingFormat.AnsiString)]
    public virtual string Principal {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__Principal;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__Principal = value;
      }
    }

    [RemObjects.SDK.StreamAs(RemObjects.SDK.StreamingFormat.AnsiString)]
    public virtual string PostId {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__PostId;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__PostId = value;
      }
    }

    public virtual bool AheadFinishWF {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__AheadFinishWF;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__AheadFinishWF = value;
      }
    }

    [RemObjects.SDK.StreamAs(RemObjects.SDK.StreamingFormat.AnsiString)]
    public virtual string BizAdminUserID {
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      get {
        return this.__BizAdminUserID;
      }
      [System.Diagnostics.DebuggerNonUserCode()]
      [System.Diagnostics.DebuggerStepThrough()]
      set {
        this.__BizAdminUserID = value;
      }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerStepThrough()]
    public override void ReadComplex(RemObjects.SDK.Serializer aSerializer) {
      // With strict order the fields are read in declaration order. This order has to match the
      // one WriteComplex used under the same setting, or values end up in the wrong properties.
      if ((aSerializer.RecordStrictOrder == true)) {
        this.Gnid = aSerializer.ReadInt32("Gnid");
        this.UserID = aSerializer.ReadAnsiString("UserID");
        this.KeyFieldValue = aSerializer.ReadAnsiString("KeyFieldValue");
        this.Principal = aSerializer.ReadAnsiString("Principal");
        this.PostId = aSerializer.ReadAnsiString("PostId");
        this.AheadFinishWF = aSerializer.ReadBoolean("AheadFinishWF");
        this.BizAdminUserID = aSerializer.ReadAnsiString("BizAdminUserID");
      }
      else {
        // Without strict order the fields go in alphabetical order of their names: AheadFinishWF,
        // BizAdminUserID, Gnid, KeyFieldValue, PostId, Principal, UserID. A new field has to be
        // added to both branches here and to both branches of WriteComplex at the matching place.
        this.AheadFinishWF = aSerializer.ReadBoolean("AheadFinishWF");
        this.BizAdminUserID = aSerializer.ReadAnsiString("BizAdminUserID");
        this.Gnid = aSerializer.ReadInt32("Gnid");
        this.KeyFieldValue = aSerializer.ReadAnsiString("KeyFieldValue");
        this.PostId = aSerializer.ReadAnsiString("PostId");
        this.Principal = aSerializer.ReadAnsiString("Principal");
        this.UserID = aSerializer.ReadAnsiString("UserID");
      }
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.Diagnostics.DebuggerStepThrough()]
    public override void WriteComplex(RemObjects.SDK.Serializer aSerializer) {
      // Mirrors ReadComplex branch for branch. The strict branch writes in declaration order,
      // starting with Gnid and ending with BizAdminUserID.
      if ((aSerializer.RecordStrictOrder == true)) {
        aSerializer.WriteInt32("Gnid", this.Gnid);
        aSerializer.WriteAnsiString("UserID", this.UserID);
        aSerializer.WriteAnsiString("KeyFieldValue", this.KeyFieldValue);
        aSerializer.WriteAnsiString("Principal", this.Principal);
        aSerializer.WriteAnsiString("PostId", this.PostId);
        aSerializer.WriteBoolean("AheadFinishWF", this.AheadFinishWF);
        aSerializer.WriteAnsiString("BizAdminUserID", this.BizAdminUserID);
      }
      else {
        // Alphabetical order, the same as the non-strict branch of ReadComplex.
        aSerializer.WriteBoolean("AheadFinishWF", this.AheadFinishWF);
        aSerializer.WriteAnsiString("BizAdminUserID", this.BizAdminUserID);
        aSerializer.WriteInt32("Gnid", this.Gnid);
        aSerializer.WriteAnsiString("KeyFieldValue", this.KeyFieldValue);
        aSerializer.WriteAnsiString("PostId", this.PostId);
        aSerializer.WriteAnsiString("Principal", this.Principal);
        aSerializer.WriteAnsiString("UserID", this.UserID);
      }
    }
  }

  /// <summary>
  /// 工作流Sign对象创建器
  /// </summary>
  [RemObjects.SDK.Activator()]
  public class RemWorkFlowSign_Activator: RemObjects.SDK.TypeActivator {

    public RemWorkFlowSign_Activator() {
    }

    /// <summary>
    /// Returns a new instance with every field at its default (0, false or null) for the serializer
    /// to fill through ReadComplex.
    /// </summary>
    public override object CreateInstance() {
      return new RemWorkFlowSign();
    }
  }
}
