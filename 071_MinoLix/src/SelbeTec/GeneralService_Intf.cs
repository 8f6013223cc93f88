/*
 * Defines the user-info record exchanged with the remote GeneralService over RemObjects SDK, and
 * the activator the SDK uses to construct it. The record holds eight strings, an ID and a name for
 * each of user, post, department and organization, all streamed as ANSI strings. ReadComplex and
 * WriteComplex must visit the fields in the same order for each serializer mode, because a
 * strict-order serializer matches fields by position.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.SelbeTec
{
    /// <summary>
    /// The Remotable attribute points the SDK at GenUserInfoStruct_Activator, which supplies new
    /// instances when a message containing this type is read.
    /// </summary>
    [Remotable(ActivatorClass = typeof(GenUserInfoStruct_Activator))]
    public class GenUserInfoStruct : ComplexType
    {
        /// <summary>
        /// Backing fields stay null until they are set or read from a message.
        /// </summary>
        private string __userID;
        private string __userName;
        private string __postID;
        private string __postName;
        private string __depID;
        private string __depName;
        private string __orgID;
        private string __orgName;

        /// <summary>
        /// StreamAs declares the ANSI string format, matching the ReadAnsiString and
        /// WriteAnsiString calls in the two methods below.
        /// </summary>
        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string userID
        {
            get { return __userID; }
            set { __userID = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string userName
        {
            get { return __userName; }
            set { __userName = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string postID
        {
            get { return __postID; }
            set { __postID = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string postName
        {
            get { return __postName; }
            set { __postName = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string depID
        {
            get { return __depID; }
            set { __depID = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string depName
        {
            get { return __depName; }
            set { __depName = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string orgID
        {
            get { return __orgID; }
            set { __orgID = value; }
        }

        [StreamAs(StreamingFormat.AnsiString)]
        public virtual string orgName
        {
            get { return __orgName; }
            set { __orgName = value; }
        }

        /// <summary>
        /// Fills the properties from the incoming message by field name. When the serializer
        /// records strict order, the order of these calls is also significant.
        /// </summary>
        public override void ReadComplex(Serializer aSerializer)
        {
            // With RecordStrictOrder set, fields are read in declaration order, user through
            // organization. The other branch reads department, organization, post, then user.
            // WriteComplex uses the same two orders, so a record written in one mode reads back
            // correctly in that mode.
            if (aSerializer.RecordStrictOrder)
            {
                userID = aSerializer.ReadAnsiString("userID");
                userName = aSerializer.ReadAnsiString("userName");
                postID = aSerializer.ReadAnsiString("postID");
                postName = aSerializer.ReadAnsiString("postName");
                depID = aSerializer.ReadAnsiString("depID");
                depName = aSerializer.ReadAnsiString("depName");
                orgID = aSerializer.ReadAnsiString("orgID");
                orgName = aSerializer.ReadAnsiString("orgName");
            }
            else
            {
                // Non-strict order: this must stay identical to the else branch of WriteComplex.
                depID = aSerializer.ReadAnsiString("depID");
                depName = aSerializer.ReadAnsiString("depName");
                orgID = aSerializer.ReadAnsiString("orgID");
                orgName = aSerializer.ReadAnsiString("orgName");
                postID = aSerializer.ReadAnsiString("postID");
                postName = aSerializer.ReadAnsiString("postName");
                userID = aSerializer.ReadAnsiString("userID");
                userName = aSerializer.ReadAnsiString("userName");
            }
        }

        /// <summary>
        /// Must stay paired with ReadComplex, using the same field names and the same order within
        /// each branch.
        /// </summary>
        public override void WriteComplex(Serializer aSerializer)
        {
            if (aSerializer.RecordStrictOrder)
            {
                aSerializer.WriteAnsiString("userID", userID);
                aSerializer.WriteAnsiString("userName", userName);
                aSerializer.WriteAnsiString("postID", postID);
                aSerializer.WriteAnsiString("postName", postName);
                aSerializer.WriteAnsiString("depID", depID);
                aSerializer.WriteAnsiString("depName", depName);
                aSerializer.WriteAnsiString("orgID", orgID);
                aSerializer.WriteAnsiString("orgName", orgName);
            }
            else
            {
                // Non-strict order, kept identical to the else branch of ReadComplex.
                aSerializer.WriteAnsiString("depID", depID);
                aSerializer.WriteAnsiString("depName", depName);
                aSerializer.WriteAnsiString("orgID", orgID);
                aSerializer.WriteAnsiString("orgName", orgName);
                aSerializer.WriteAnsiString("postID", postID);
                aSerializer.WriteAnsiString("postName", postName);
                aSerializer.WriteAnsiString("userID", userID);
                aSerializer.WriteAnsiString("userName", userName);
            }
        }
    }

    /// <summary>
    /// The Activator attribute registers this class with the SDK. CreateInstance returns an empty
    /// GenUserInfoStruct whose fields are then filled through ReadComplex.
    /// </summary>
    [Activator]
    public class GenUserInfoStruct_Activator : TypeActivator
    {
        public override object CreateInstance()
        {
            return new GenUserInfoStruct();
        }
    }
}
