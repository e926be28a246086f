/*
 * Protobuf-net contract for a record of required integers ID, Forgetype and ForgetypePara, a
 * required string Explan and a repeated IDCount list Material1. The list is readonly and created
 * with the object, so reading data appends into it and callers edit its contents rather than
 * replace it.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;

namespace SanGuo.DB {
  [ProtoContract(Name=@"Forge")]
  [Serializable]
  public class Forge : IExtensible {
    private int _ID;
    private string _Explan;
    private int _Forgetype;
    private int _ForgetypePara;
    private readonly List<global::SanGuo.DB.IDCount> _Material1 = new List<global::SanGuo.DB.IDCount>();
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
    [ProtoMember(2, IsRequired = true, Name=@"Explan", DataFormat = DataFormat.Default)]
    public string Explan {
      get {
        return _Explan;
      }
      set {
        _Explan = value;
      }
    }
    /// <summary>
    /// Forgetype here is a single required int, while Drawing has a Forgetype list of IDCount; the
    /// two share only a name.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"Forgetype", DataFormat = DataFormat.TwosComplement)]
    public int Forgetype {
      get {
        return _Forgetype;
      }
      set {
        _Forgetype = value;
      }
    }
    [ProtoMember(4, IsRequired = true, Name=@"ForgetypePara", DataFormat = DataFormat.TwosComplement)]
    public int ForgetypePara {
      get {
        return _ForgetypePara;
      }
      set {
        _ForgetypePara = value;
      }
    }
    [ProtoMember(5, Name=@"Material1", DataFormat = DataFormat.Default)]
    public List<global::SanGuo.DB.IDCount> Material1 {
      get {
        return _Material1;
      }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
