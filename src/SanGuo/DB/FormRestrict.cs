/*
 * Describes a FormRestrict record for protobuf-net: a required ID and Langrage string, plus a
 * repeated list of IDCount entries under tag 3. That list has no required flag, so an empty list
 * writes no bytes at all.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"FormRestrict")]
  [Serializable]
  public class FormRestrict : IExtensible {
    private int _ID;
    private string _Langrage;
    /// <summary>
    /// The list is readonly and created with the object, so Restrict is never null. Deserializing
    /// adds items to this same list instead of replacing it.
    /// </summary>
    private readonly List<global::SanGuo.DB.IDCount> _Restrict = new List<global::SanGuo.DB.IDCount>();
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID {
      get {
        return _ID;
      }
      set {
        _ID = value;
      }
    }
    [ProtoMember(2, IsRequired = true, Name=@"Langrage", DataFormat = DataFormat.Default)]
    public string Langrage {
      get {
        return _Langrage;
      }
      set {
        _Langrage = value;
      }
    }
    [ProtoMember(3, Name=@"Restrict", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Restrict {
      get {
        return _Restrict;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
