/*
 * Carries seven values across RemObjects SDK remoting: Gnid, UserID, KeyFieldValue, Principal,
 * PostId, the AheadFinishWF flag and BizAdminUserID. The Remotable attribute ties the type to
 * RemWorkFlowSign_Activator, which creates empty instances for ReadComplex to fill. ReadComplex
 * and WriteComplex must stay in step with each other. Under strict order, both handle the fields
 * in declaration order, and otherwise in alphabetical order of their names. Adding a field means
 * adding it to both branches of both methods at matching positions.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.Rem.WorkFlow
{
    [Remotable(ActivatorClass = typeof(RemWorkFlowSign_Activator))]
    public class RemWorkFlowSign : ComplexType
    {
        private int __Gnid;
        private string __UserID;
        private string __KeyFieldValue;
        private string __Principal;
        private string __PostId;
        private bool __AheadFinishWF;
        private string __BizAdminUserID;

        public virtual int Gnid
        {
            get { return __Gnid; }
            set { __Gnid = value; }
        }

        /// <summary>
        /// Streaming as AnsiString must match the ReadAnsiString and WriteAnsiString calls used for
        /// this property, so a change to one needs the same change to the other.
        /// </summary>
        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string UserID
        {
            get { return __UserID; }
            set { __UserID = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string KeyFieldValue
        {
            get { return __KeyFieldValue; }
            set { __KeyFieldValue = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string Principal
        {
            get { return __Principal; }
            set { __Principal = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string PostId
        {
            get { return __PostId; }
            set { __PostId = value; }
        }

        public virtual bool AheadFinishWF
        {
            get { return __AheadFinishWF; }
            set { __AheadFinishWF = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string BizAdminUserID
        {
            get { return __BizAdminUserID; }
            set { __BizAdminUserID = value; }
        }

        public override void ReadComplex(Serializer aSerializer)
        {
            // In strict order the sequence is positional, so it must match the strict branch of
            // WriteComplex exactly, or values land in the wrong properties.
            if (aSerializer.RecordStrictOrder)
            {
                Gnid = aSerializer.ReadInt32("Gnid");
                UserID = aSerializer.ReadAnsiString("UserID");
                KeyFieldValue = aSerializer.ReadAnsiString("KeyFieldValue");
                Principal = aSerializer.ReadAnsiString("Principal");
                PostId = aSerializer.ReadAnsiString("PostId");
                AheadFinishWF = aSerializer.ReadBoolean("AheadFinishWF");
                BizAdminUserID = aSerializer.ReadAnsiString("BizAdminUserID");
            }
            else
            {
                // Without strict order the names run alphabetically, AheadFinishWF,
                // BizAdminUserID, Gnid, KeyFieldValue, PostId, Principal, UserID, mirroring the
                // else branch of WriteComplex.
                AheadFinishWF = aSerializer.ReadBoolean("AheadFinishWF");
                BizAdminUserID = aSerializer.ReadAnsiString("BizAdminUserID");
                Gnid = aSerializer.ReadInt32("Gnid");
                KeyFieldValue = aSerializer.ReadAnsiString("KeyFieldValue");
                PostId = aSerializer.ReadAnsiString("PostId");
                Principal = aSerializer.ReadAnsiString("Principal");
                UserID = aSerializer.ReadAnsiString("UserID");
            }
        }

        public override void WriteComplex(Serializer aSerializer)
        {
            if (aSerializer.RecordStrictOrder)
            {
                aSerializer.WriteInt32("Gnid", Gnid);
                aSerializer.WriteAnsiString("UserID", UserID);
                aSerializer.WriteAnsiString("KeyFieldValue", KeyFieldValue);
                aSerializer.WriteAnsiString("Principal", Principal);
                aSerializer.WriteAnsiString("PostId", PostId);
                aSerializer.WriteBoolean("AheadFinishWF", AheadFinishWF);
                aSerializer.WriteAnsiString("BizAdminUserID", BizAdminUserID);
            }
            else
            {
                aSerializer.WriteBoolean("AheadFinishWF", AheadFinishWF);
                aSerializer.WriteAnsiString("BizAdminUserID", BizAdminUserID);
                aSerializer.WriteInt32("Gnid", Gnid);
                aSerializer.WriteAnsiString("KeyFieldValue", KeyFieldValue);
                aSerializer.WriteAnsiString("PostId", PostId);
                aSerializer.WriteAnsiString("Principal", Principal);
                aSerializer.WriteAnsiString("UserID", UserID);
            }
        }

        public RemWorkFlowSign()
        {
        }
    }

    [Activator]
    public class RemWorkFlowSign_Activator : TypeActivator
    {
        public RemWorkFlowSign_Activator()
        {
        }

        /// <summary>
        /// The new instance has default values (Gnid 0, AheadFinishWF false and null strings) until
        /// ReadComplex assigns each property.
        /// </summary>
        public override object CreateInstance()
        {
            return new RemWorkFlowSign();
        }
    }
}
