// Stand-in for the OneBuf runtime's ProtoWriter: the static WriteXxx(value, writer) calls that the
// generated ProtocolSerializer makes. Fields go out in order with no tags, at fixed widths, in
// little-endian byte order; strings (UTF-8) and byte blobs are framed with a 16-bit length.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;
using OneBuf.Meta;

namespace OneBuf
{
    public sealed class ProtoWriter
    {
        private readonly Stream dest;
        private readonly byte[] scratch = new byte[8];

        public ProtoWriter(Stream dest, TypeModel model)
        {
            if (dest == null) throw new ArgumentNullException("dest");
            this.dest = dest;
            Model = model;
        }

        public TypeModel Model { get; private set; }

        public static void WriteByte(byte value, ProtoWriter writer)
        {
            writer.dest.WriteByte(value);
        }

        public static void WriteBoolean(bool value, ProtoWriter writer)
        {
            writer.dest.WriteByte(value ? (byte)1 : (byte)0);
        }

        public static void WriteUInt16(ushort value, ProtoWriter writer)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(writer.scratch, value);
            writer.dest.Write(writer.scratch, 0, 2);
        }

        public static void WriteUInt32(uint value, ProtoWriter writer)
        {
            BinaryPrimitives.WriteUInt32LittleEndian(writer.scratch, value);
            writer.dest.Write(writer.scratch, 0, 4);
        }

        public static void WriteUInt64(ulong value, ProtoWriter writer)
        {
            BinaryPrimitives.WriteUInt64LittleEndian(writer.scratch, value);
            writer.dest.Write(writer.scratch, 0, 8);
        }

        public static void WriteInt16(short value, ProtoWriter writer)
        {
            WriteUInt16((ushort)value, writer);
        }

        public static void WriteInt32(int value, ProtoWriter writer)
        {
            WriteUInt32((uint)value, writer);
        }

        public static void WriteInt64(long value, ProtoWriter writer)
        {
            WriteUInt64((ulong)value, writer);
        }

        /// <summary>UTF-8 bytes behind their 16-bit byte count.</summary>
        public static void WriteString(string value, ProtoWriter writer)
        {
            if (value == null) throw new ArgumentNullException("value");
            WriteBytes(Encoding.UTF8.GetBytes(value), writer);
        }

        /// <summary>The bytes behind their 16-bit count.</summary>
        public static void WriteBytes(byte[] value, ProtoWriter writer)
        {
            if (value == null) throw new ArgumentNullException("value");
            if (value.Length > ushort.MaxValue)
            {
                throw new InvalidOperationException("A string or byte block of " + value.Length + " bytes does not fit its 16-bit length.");
            }
            WriteUInt16((ushort)value.Length, writer);
            writer.dest.Write(value, 0, value.Length);
        }
    }
}
