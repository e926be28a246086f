// Stand-in for the OneBuf runtime's OneBuf.Meta.TypeModel: the Serialize/Deserialize entry points,
// the type key lookup and dispatch that a generated model (ProtocolSerializer) fills in, and
// ThrowUnexpectedSubtype. A type the model has no generated method for is encoded from its field
// declarations by RuntimeFields, in the same format.
using System;
using System.IO;

namespace OneBuf.Meta
{
    public abstract class TypeModel
    {
        /// <summary>Writes value to dest as its type's message.</summary>
        public void Serialize(Stream dest, object value)
        {
            if (value == null) throw new ArgumentNullException("value");
            ProtoWriter writer = new ProtoWriter(dest, this);
            Write(value.GetType(), value, writer);
            dest.Flush();
        }

        /// <summary>Reads a message of the given type from source into value (a new instance when value is null) and returns it.</summary>
        public object Deserialize(Stream source, object value, Type type)
        {
            if (type == null)
            {
                if (value == null) throw new ArgumentNullException("type");
                type = value.GetType();
            }
            ProtoReader reader = new ProtoReader(source, this);
            return Read(type, value, reader);
        }

        /// <summary>Writes value as a message of the declared type; a known base type takes its subclasses' values.</summary>
        internal void Write(Type type, object value, ProtoWriter dest)
        {
            int key = GetKey(ref type);
            if (key < 0 || !Serialize(key, value, dest))
            {
                RuntimeFields.Write(type, value, dest);
            }
        }

        internal object Read(Type type, object value, ProtoReader source)
        {
            int key = GetKey(ref type);
            if (key >= 0 && Deserialize(key, ref value, source))
            {
                return value;
            }
            return RuntimeFields.Read(type, value, source);
        }

        /// <summary>The key of type or of its nearest known base type (type then names that type), or -1.</summary>
        private int GetKey(ref Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                int key = GetKeyImpl(t);
                if (key >= 0)
                {
                    type = t;
                    return key;
                }
            }
            return -1;
        }

        /// <summary>The model's key for exactly this type, or -1 when the model does not know it.</summary>
        protected abstract int GetKeyImpl(Type type);

        /// <summary>Writes value with the generated writer for key; false when the model has none.</summary>
        protected abstract bool Serialize(int key, object value, ProtoWriter dest);

        /// <summary>Reads into value with the generated reader for key; false when the model has none.</summary>
        protected abstract bool Deserialize(int key, ref object value, ProtoReader source);

        public static void ThrowUnexpectedSubtype(Type expected, object actual)
        {
            throw new InvalidOperationException("Unexpected sub-type: " + actual + " (expected " + expected + ")");
        }
    }
}
