// Stand-in for the OneBuf runtime's ProtoReader: the reads that the generated ProtocolSerializer
// makes, mirroring ProtoWriter (no tags, fixed widths, little-endian, strings and byte blobs behind
// a 16-bit length). A read past the end of the data throws EndOfStreamException.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OneBuf.Meta;

namespace OneBuf
{
    public sealed class ProtoReader
    {
        private readonly Stream source;
        private readonly byte[] scratch = new byte[8];
        // The objects created while reading, in the order they were noted.
        private readonly List<object> objects = new List<object>();

        public ProtoReader(Stream source, TypeModel model)
        {
            if (source == null) throw new ArgumentNullException("source");
            this.source = source;
            Model = model;
        }

        public TypeModel Model { get; private set; }

        /// <summary>Registers an object that the reader has just created, before its fields are read.</summary>
        public static void NoteObject(object value, ProtoReader reader)
        {
            reader.objects.Add(value);
        }

        public byte ReadByte()
        {
            int b = source.ReadByte();
            if (b < 0) throw new EndOfStreamException();
            return (byte)b;
        }

        public bool ReadBoolean()
        {
            return ReadByte() != 0;
        }

        public ushort ReadUInt16()
        {
            Fill(scratch, 2);
            return BinaryPrimitives.ReadUInt16LittleEndian(scratch);
        }

        public uint ReadUInt32()
        {
            Fill(scratch, 4);
            return BinaryPrimitives.ReadUInt32LittleEndian(scratch);
        }

        public ulong ReadUInt64()
        {
            Fill(scratch, 8);
            return BinaryPrimitives.ReadUInt64LittleEndian(scratch);
        }

        public short ReadInt16()
        {
            return (short)ReadUInt16();
        }

        public int ReadInt32()
        {
            return (int)ReadUInt32();
        }

        public long ReadInt64()
        {
            return (long)ReadUInt64();
        }

        public string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBlock());
        }

        /// <summary>Reads one length-framed byte block and returns it appended to value (a new array when value is null).</summary>
        public static byte[] AppendBytes(byte[] value, ProtoReader reader)
        {
            byte[] block = reader.ReadBlock();
            if (value == null || value.Length == 0) return block;
            byte[] joined = new byte[value.Length + block.Length];
            Buffer.BlockCopy(value, 0, joined, 0, value.Length);
            Buffer.BlockCopy(block, 0, joined, value.Length, block.Length);
            return joined;
        }

        private byte[] ReadBlock()
        {
            byte[] block = new byte[ReadUInt16()];
            Fill(block, block.Length);
            return block;
        }

        private void Fill(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = source.Read(buffer, done, count - done);
                if (n <= 0) throw new EndOfStreamException();
                done += n;
            }
        }
    }
}
