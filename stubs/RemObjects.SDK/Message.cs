// Stand-in for the RemObjects SDK: messages carrying one call (request, response or error) as bytes.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace RemObjects.SDK
{
    public interface IChannel { }

    /// <summary>One call's content, written and read in order.</summary>
    public interface IMessage
    {
        string InterfaceName { get; }
        string MessageName { get; }
        void InitializeRequestMessage(IChannel aChannel, string aLibraryName, string anInterfaceName, string aMessageName);
        void InitializeResponseMessage(IChannel aChannelInfo, string aLibraryName, string anInterfaceName, string aMessageName);
        void InitializeExceptionMessage(Exception anException);
        void FinalizeMessage();
        void Clear();
        /// <summary>A fresh message of the same kind and settings, for one call on the server.</summary>
        IMessage Clone();
        byte[] WriteToArray();
        /// <summary>Loads a received message; an error message is raised here as ServerException.</summary>
        void ReadFromArray(byte[] aData);

        void WriteAnsiString(string aName, string aValue);
        string ReadAnsiString(string aName);
        void WriteWideString(string aName, string aValue);
        string ReadWideString(string aName);
        void WriteUtf8String(string aName, string aValue);
        string ReadUtf8String(string aName);
        void WriteInt32(string aName, int aValue);
        int ReadInt32(string aName);
        void WriteBoolean(string aName, bool aValue);
        bool ReadBoolean(string aName);
        void WriteDouble(string aName, double aValue);
        double ReadDouble(string aName);
        void WriteDecimal(string aName, decimal aValue);
        decimal ReadDecimal(string aName);
        void WriteDateTime(string aName, DateTime aValue);
        DateTime ReadDateTime(string aName);
        void WriteVariant(string aName, object aValue);
        object ReadVariant(string aName);
        void Write(string aName, object aValue, Type aType, StreamingFormat aFormat);
        void Write(string aName, object aValue, Type aType);
        object Read(string aName, Type aType, StreamingFormat aFormat);
    }

    /// <summary>
    /// The binary message: a header (kind, interface, method) and the values, deflated when UseCompression is on;
    /// a message over MaxMessageSize bytes is refused.
    /// </summary>
    public class BinMessage : Serializer, IMessage
    {
        private const byte KindRequest = 0, KindResponse = 1, KindException = 2;

        public BinMessage()
        {
            MaxMessageSize = 0;
            MinSizeForCompression = 0;
        }

        public bool UseCompression { get; set; }
        /// <summary>Largest message in bytes, as sent; 0 is no limit.</summary>
        public int MaxMessageSize { get; set; }
        /// <summary>Largest message in bytes once decompressed; 0 is no limit.</summary>
        public int MaxDecompressedMessageSize { get; set; }
        /// <summary>Messages smaller than this are sent uncompressed.</summary>
        public int MinSizeForCompression { get; set; }
        public string ContentType { get; set; }
        public object SerializerInstance { get; set; }

        public string InterfaceName { get; private set; }
        public string MessageName { get; private set; }

        private void Begin(byte aKind, string anInterfaceName, string aMessageName)
        {
            InterfaceName = anInterfaceName;
            MessageName = aMessageName;
            SetStream(new MemoryStream());
            Stream.WriteByte(aKind);
            WriteUtf8String("Interface", anInterfaceName);
            WriteUtf8String("Message", aMessageName);
        }

        public void InitializeRequestMessage(IChannel aChannel, string aLibraryName, string anInterfaceName, string aMessageName)
        {
            Begin(KindRequest, anInterfaceName, aMessageName);
        }

        public void InitializeResponseMessage(IChannel aChannelInfo, string aLibraryName, string anInterfaceName, string aMessageName)
        {
            Begin(KindResponse, anInterfaceName, aMessageName);
        }

        public void InitializeExceptionMessage(Exception anException)
        {
            Begin(KindException, InterfaceName, MessageName);
            WriteUtf8String("ClassName", anException.GetType().Name);
            WriteUtf8String("Message", anException.Message);
        }

        public void FinalizeMessage() { }

        public void Clear()
        {
            SetStream(new MemoryStream());
        }

        public IMessage Clone()
        {
            BinMessage copy = new BinMessage();
            copy.UseCompression = UseCompression;
            copy.MaxMessageSize = MaxMessageSize;
            copy.MaxDecompressedMessageSize = MaxDecompressedMessageSize;
            copy.MinSizeForCompression = MinSizeForCompression;
            copy.ContentType = ContentType;
            return copy;
        }

        /// <summary>
        /// The layout written here is this stub's own: a compression flag byte, then a kind byte
        /// and the interface and method names. It is not the RemObjects SDK binary message format,
        /// so these bytes are only understood by the stub's own ReadFromArray.
        /// </summary>
        public byte[] WriteToArray()
        {
            byte[] body = ((MemoryStream)Stream).ToArray();
            byte[] result;
            if (UseCompression && body.Length >= MinSizeForCompression)
            {
                MemoryStream packed = new MemoryStream();
                packed.WriteByte(1);
                using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress, true))
                    deflate.Write(body, 0, body.Length);
                result = packed.ToArray();
            }
            else
            {
                result = new byte[body.Length + 1];
                Buffer.BlockCopy(body, 0, result, 1, body.Length);
            }
            CheckSize(result.Length, MaxMessageSize);
            return result;
        }

        public void ReadFromArray(byte[] aData)
        {
            CheckSize(aData.Length, MaxMessageSize);
            MemoryStream body;
            if (aData[0] == 1)
            {
                body = new MemoryStream();
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(aData, 1, aData.Length - 1), CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[81920];
                    int read;
                    while ((read = inflate.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        body.Write(buffer, 0, read);
                        CheckSize(body.Length, MaxDecompressedMessageSize);
                    }
                }
                body.Position = 0;
            }
            else
            {
                body = new MemoryStream(aData, 1, aData.Length - 1);
            }
            SetStream(body);
            int kind = body.ReadByte();
            InterfaceName = ReadUtf8String("Interface");
            MessageName = ReadUtf8String("Message");
            if (kind == KindException)
            {
                string className = ReadUtf8String("ClassName");
                ServerException error = new ServerException(ReadUtf8String("Message"), true);
                error.ServerClassName = className;
                throw error;
            }
        }

        private static void CheckSize(long aSize, int aLimit)
        {
            if (aLimit > 0 && aSize > aLimit)
                throw new InvalidDataException("Message of " + aSize + " bytes exceeds the limit of " + aLimit + " bytes");
        }
    }
}
