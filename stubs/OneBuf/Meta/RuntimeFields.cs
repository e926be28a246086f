// Stand-in for the OneBuf runtime's reflection-driven type model: a message type with no generated
// Read/Write is encoded from its public instance fields in declaration order, in the format of
// ProtoWriter/ProtoReader. Lists carry a 16-bit count; a nested message goes back through the model.
// A null string, byte block or list goes out empty, a null nested message as a fresh instance.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace OneBuf.Meta
{
    internal static class RuntimeFields
    {
        // Each type's fields, looked up once (the client and the server stand-in encode on their own threads).
        private static readonly ConcurrentDictionary<Type, FieldInfo[]> fields = new ConcurrentDictionary<Type, FieldInfo[]>();

        private static FieldInfo[] Fields(Type type)
        {
            return fields.GetOrAdd(type, t => t.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray());
        }

        public static void Write(Type type, object value, ProtoWriter dest)
        {
            if (value.GetType() != type)
            {
                TypeModel.ThrowUnexpectedSubtype(type, value.GetType());
            }
            foreach (FieldInfo field in Fields(type))
            {
                WriteValue(field.FieldType, field.GetValue(value), dest);
            }
        }

        public static object Read(Type type, object value, ProtoReader source)
        {
            if (value == null)
            {
                value = Activator.CreateInstance(type);
                ProtoReader.NoteObject(value, source);
            }
            foreach (FieldInfo field in Fields(type))
            {
                field.SetValue(value, ReadValue(field.FieldType, field.GetValue(value), source));
            }
            return value;
        }

        private static void WriteValue(Type type, object value, ProtoWriter dest)
        {
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
                value = Convert.ChangeType(value, type);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: ProtoWriter.WriteBoolean((bool)value, dest); return;
                case TypeCode.Byte: ProtoWriter.WriteByte((byte)value, dest); return;
                case TypeCode.SByte: ProtoWriter.WriteByte((byte)(sbyte)value, dest); return;
                case TypeCode.UInt16: ProtoWriter.WriteUInt16((ushort)value, dest); return;
                case TypeCode.Int16: ProtoWriter.WriteInt16((short)value, dest); return;
                case TypeCode.UInt32: ProtoWriter.WriteUInt32((uint)value, dest); return;
                case TypeCode.Int32: ProtoWriter.WriteInt32((int)value, dest); return;
                case TypeCode.UInt64: ProtoWriter.WriteUInt64((ulong)value, dest); return;
                case TypeCode.Int64: ProtoWriter.WriteInt64((long)value, dest); return;
                case TypeCode.String: ProtoWriter.WriteString((string)value ?? "", dest); return;
            }
            if (type == typeof(byte[]))
            {
                ProtoWriter.WriteBytes((byte[])value ?? new byte[0], dest);
                return;
            }
            Type item = ListItemType(type);
            if (item != null)
            {
                IList list = (IList)value;
                int count = list == null ? 0 : list.Count;
                ProtoWriter.WriteUInt16((ushort)count, dest);
                for (int i = 0; i < count; i++)
                {
                    WriteValue(item, list[i], dest);
                }
                return;
            }
            if (type.IsClass)
            {
                dest.Model.Write(type, value ?? Activator.CreateInstance(type), dest);
                return;
            }
            throw new NotSupportedException("No wire form for field type " + type);
        }

        private static object ReadValue(Type type, object current, ProtoReader source)
        {
            if (type.IsEnum)
            {
                return Enum.ToObject(type, ReadValue(Enum.GetUnderlyingType(type), null, source));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return source.ReadBoolean();
                case TypeCode.Byte: return source.ReadByte();
                case TypeCode.SByte: return (sbyte)source.ReadByte();
                case TypeCode.UInt16: return source.ReadUInt16();
                case TypeCode.Int16: return source.ReadInt16();
                case TypeCode.UInt32: return source.ReadUInt32();
                case TypeCode.Int32: return source.ReadInt32();
                case TypeCode.UInt64: return source.ReadUInt64();
                case TypeCode.Int64: return source.ReadInt64();
                case TypeCode.String: return source.ReadString();
            }
            if (type == typeof(byte[]))
            {
                return ProtoReader.AppendBytes((byte[])current, source);
            }
            Type item = ListItemType(type);
            if (item != null)
            {
                IList list = (IList)current ?? (IList)Activator.CreateInstance(type);
                for (ushort count = source.ReadUInt16(); count != 0; count--)
                {
                    list.Add(ReadValue(item, null, source));
                }
                return list;
            }
            if (type.IsClass)
            {
                return source.Model.Read(type, current, source);
            }
            throw new NotSupportedException("No wire form for field type " + type);
        }

        private static Type ListItemType(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }
    }
}
