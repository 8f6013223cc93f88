// Stand-in for the RemObjects SDK: the binary serializer that messages and complex types read and write through.
using System;
using System.IO;
using System.Text;
using RemObjects.SDK.Types;

namespace RemObjects.SDK
{
    /// <summary>
    /// Reads and writes values in order on one stream; names are carried by position, as in a binary message.
    /// </summary>
    public class Serializer
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private Stream fStream;
        private BinaryWriter fWriter;
        private BinaryReader fReader;

        public Serializer() { SetStream(new MemoryStream()); }

        /// <summary>Fields of complex types go in declaration order.</summary>
        public bool RecordStrictOrder { get { return true; } }

        internal Stream Stream { get { return fStream; } }

        internal void SetStream(Stream aStream)
        {
            fStream = aStream;
            fWriter = new BinaryWriter(aStream, Utf8, true);
            fReader = new BinaryReader(aStream, Utf8, true);
        }

        private bool WriteNullFlag(object aValue)
        {
            fWriter.Write(aValue != null);
            return aValue != null;
        }

        private void WriteStr(string aValue) { if (WriteNullFlag(aValue)) fWriter.Write(aValue); }
        private string ReadStr() { return fReader.ReadBoolean() ? fReader.ReadString() : null; }

        public void WriteAnsiString(string aName, string aValue) { WriteStr(aValue); }
        public string ReadAnsiString(string aName) { return ReadStr(); }
        public void WriteWideString(string aName, string aValue) { WriteStr(aValue); }
        public string ReadWideString(string aName) { return ReadStr(); }
        public void WriteUtf8String(string aName, string aValue) { WriteStr(aValue); }
        public string ReadUtf8String(string aName) { return ReadStr(); }

        public void WriteInt32(string aName, int aValue) { fWriter.Write(aValue); }
        public int ReadInt32(string aName) { return fReader.ReadInt32(); }
        public void WriteBoolean(string aName, bool aValue) { fWriter.Write(aValue); }
        public bool ReadBoolean(string aName) { return fReader.ReadBoolean(); }
        public void WriteDouble(string aName, double aValue) { fWriter.Write(aValue); }
        public double ReadDouble(string aName) { return fReader.ReadDouble(); }
        public void WriteDecimal(string aName, decimal aValue) { fWriter.Write(aValue); }
        public decimal ReadDecimal(string aName) { return fReader.ReadDecimal(); }
        public void WriteDateTime(string aName, DateTime aValue) { fWriter.Write(aValue.ToBinary()); }
        public DateTime ReadDateTime(string aName) { return DateTime.FromBinary(fReader.ReadInt64()); }

        public void WriteBinary(string aName, Binary aValue)
        {
            if (!WriteNullFlag(aValue)) return;
            byte[] bytes = aValue.ToArray();
            fWriter.Write(bytes.Length);
            fWriter.Write(bytes);
        }

        public Binary ReadBinary(string aName)
        {
            if (!fReader.ReadBoolean()) return null;
            Binary result = new Binary(fReader.ReadBytes(fReader.ReadInt32()));
            return result;
        }

        // Variant tags: the simple types a variant may hold.
        private static readonly Type[] VariantTypes =
        {
            typeof(string), typeof(int), typeof(long), typeof(bool), typeof(double), typeof(decimal),
            typeof(DateTime), typeof(short), typeof(byte), typeof(float), typeof(Guid), typeof(byte[])
        };

        public void WriteVariant(string aName, object aValue)
        {
            if (aValue == null || aValue is DBNull)
            {
                fWriter.Write((byte)0);
                return;
            }
            int tag = Array.IndexOf(VariantTypes, aValue.GetType());
            if (tag < 0) throw new NotSupportedException("A variant cannot hold " + aValue.GetType().FullName);
            fWriter.Write((byte)(tag + 1));
            WriteValue(aValue, VariantTypes[tag]);
        }

        public object ReadVariant(string aName)
        {
            int tag = fReader.ReadByte();
            return tag == 0 ? null : ReadValue(VariantTypes[tag - 1]);
        }

        /// <summary>Writes a value of the given type: simple types, enums, Binary, complex types and arrays of them.</summary>
        public void Write(string aName, object aValue, Type aType, StreamingFormat aFormat)
        {
            WriteValue(aValue, aType);
        }

        public void Write(string aName, object aValue, Type aType)
        {
            WriteValue(aValue, aType);
        }

        public object Read(string aName, Type aType, StreamingFormat aFormat)
        {
            return ReadValue(aType);
        }

        private void WriteValue(object aValue, Type aType)
        {
            if (aType.IsEnum) { fWriter.Write(Convert.ToInt32(aValue)); return; }
            if (aType == typeof(string)) { WriteStr((string)aValue); return; }
            if (aType == typeof(int)) { fWriter.Write((int)aValue); return; }
            if (aType == typeof(long)) { fWriter.Write((long)aValue); return; }
            if (aType == typeof(short)) { fWriter.Write((short)aValue); return; }
            if (aType == typeof(byte)) { fWriter.Write((byte)aValue); return; }
            if (aType == typeof(bool)) { fWriter.Write((bool)aValue); return; }
            if (aType == typeof(double)) { fWriter.Write((double)aValue); return; }
            if (aType == typeof(float)) { fWriter.Write((float)aValue); return; }
            if (aType == typeof(decimal)) { fWriter.Write((decimal)aValue); return; }
            if (aType == typeof(DateTime)) { fWriter.Write(((DateTime)aValue).ToBinary()); return; }
            if (aType == typeof(Guid)) { fWriter.Write(((Guid)aValue).ToByteArray()); return; }
            if (aType == typeof(byte[]))
            {
                if (WriteNullFlag(aValue)) { fWriter.Write(((byte[])aValue).Length); fWriter.Write((byte[])aValue); }
                return;
            }
            if (typeof(Binary).IsAssignableFrom(aType)) { WriteBinary(null, (Binary)aValue); return; }
            if (typeof(ComplexType).IsAssignableFrom(aType))
            {
                if (WriteNullFlag(aValue)) ((ComplexType)aValue).WriteComplex(this);
                return;
            }
            if (aType.IsArray)
            {
                if (!WriteNullFlag(aValue)) return;
                Array items = (Array)aValue;
                fWriter.Write(items.Length);
                foreach (object item in items) WriteValue(item, aType.GetElementType());
                return;
            }
            throw new NotSupportedException("Cannot stream " + aType.FullName);
        }

        private object ReadValue(Type aType)
        {
            if (aType.IsEnum) return Enum.ToObject(aType, fReader.ReadInt32());
            if (aType == typeof(string)) return ReadStr();
            if (aType == typeof(int)) return fReader.ReadInt32();
            if (aType == typeof(long)) return fReader.ReadInt64();
            if (aType == typeof(short)) return fReader.ReadInt16();
            if (aType == typeof(byte)) return fReader.ReadByte();
            if (aType == typeof(bool)) return fReader.ReadBoolean();
            if (aType == typeof(double)) return fReader.ReadDouble();
            if (aType == typeof(float)) return fReader.ReadSingle();
            if (aType == typeof(decimal)) return fReader.ReadDecimal();
            if (aType == typeof(DateTime)) return DateTime.FromBinary(fReader.ReadInt64());
            if (aType == typeof(Guid)) return new Guid(fReader.ReadBytes(16));
            if (aType == typeof(byte[])) return fReader.ReadBoolean() ? fReader.ReadBytes(fReader.ReadInt32()) : null;
            if (typeof(Binary).IsAssignableFrom(aType)) return ReadBinary(null);
            if (typeof(ComplexType).IsAssignableFrom(aType))
            {
                if (!fReader.ReadBoolean()) return null;
                ComplexType item = (ComplexType)TypeActivator.CreateInstanceOf(aType);
                item.ReadComplex(this);
                return item;
            }
            if (aType.IsArray)
            {
                if (!fReader.ReadBoolean()) return null;
                Array items = Array.CreateInstance(aType.GetElementType(), fReader.ReadInt32());
                for (int i = 0; i < items.Length; i++) items.SetValue(ReadValue(aType.GetElementType()), i);
                return items;
            }
            throw new NotSupportedException("Cannot stream " + aType.FullName);
        }
    }

    /// <summary>Makes instances of a remotable type when it is read from a message.</summary>
    public abstract class TypeActivator
    {
        public abstract object CreateInstance();

        internal static object CreateInstanceOf(Type aType)
        {
            object[] marks = aType.GetCustomAttributes(typeof(RemotableAttribute), false);
            Type activator = marks.Length > 0 ? ((RemotableAttribute)marks[0]).ActivatorClass : null;
            if (activator != null)
                return ((TypeActivator)System.Activator.CreateInstance(activator)).CreateInstance();
            return System.Activator.CreateInstance(aType);
        }
    }
}

namespace RemObjects.SDK.Types
{
    /// <summary>A block of bytes sent as one value.</summary>
    public class Binary : MemoryStream
    {
        public Binary() { }
        public Binary(byte[] aBuffer) { Write(aBuffer, 0, aBuffer.Length); Position = 0; }
        /// <summary>Writes the first aCount bytes of aBuffer at the current position.</summary>
        public void Write(byte[] aBuffer, int aCount) { Write(aBuffer, 0, aCount); }
        /// <summary>Writes all the bytes held to aStream, whatever the position.</summary>
        public void SaveToStream(Stream aStream) { WriteTo(aStream); }
        /// <summary>Replaces the bytes held with the rest of aStream, from its position on.</summary>
        public void LoadFromStream(Stream aStream) { SetLength(0); aStream.CopyTo(this); Position = 0; }
    }

    /// <summary>A structure sent field by field.</summary>
    public abstract class ComplexType
    {
        public abstract void ReadComplex(Serializer aSerializer);
        public abstract void WriteComplex(Serializer aSerializer);
    }

    /// <summary>The error a call raised on the server, raised again on the client.</summary>
    [Serializable]
    public class ServerException : Exception
    {
        public ServerException() { }
        public ServerException(string aMessage) : base(aMessage) { }
        /// <summary>aFromServer: the error was raised on the server and carried back in the answer.</summary>
        public ServerException(string aMessage, bool aFromServer) : base(aMessage) { FromServer = aFromServer; }
        public bool FromServer { get; private set; }
        /// <summary>Class name of the exception the server raised.</summary>
        public string ServerClassName { get; internal set; }
    }
}
